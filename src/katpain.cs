using UnityEngine;

public class katpain : MonoBehaviour
{
    public bool awake;
    public GameObject prefab;
    public AudioClip shinra;
    private AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("LaunchProjectile", 2, 5);
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void despertar()
    {
        awake = true;
    }
    /// <summary>
    /// Runs every 5 seconds after a 2 second wait. The prefab spawns only once awake, while the
    /// sound plays on every tick.
    /// </summary>
    void LaunchProjectile()
    {
        if (awake == true)
        {
            Instantiate(prefab);
        }
        source.PlayOneShot (shinra, 1f);
    }
}
