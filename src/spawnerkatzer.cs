using UnityEngine;

public class spawnerkatzer : MonoBehaviour
{
    public GameObject prefab;
    public bool awake;
    public AudioClip lasersfx;
    private AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("LaunchProjectile", 4, 4);
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Ticks every 4 seconds from start, but spawns and plays the laser sound only after despertar.
    /// Spawns use the prefab's own position.
    /// </summary>
    void LaunchProjectile(){
        if (awake == true)
        {
            Instantiate(prefab);
            source.PlayOneShot (lasersfx, 1f);
        }
    }

    public void despertar()
    {
        awake = true;
    }
    
}
