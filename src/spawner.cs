using UnityEngine;

public class spawner : MonoBehaviour
{
    public GameObject prefab;
    public bool awake;
    public AudioClip granadesfx;
    private AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("LaunchProjectile", 2, 0.5f);
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void LaunchProjectile(){
        if (awake == true)
        {
            // Every half second once awake, drops the prefab at a random x in -10..10 at height 5,
            // using the spawner's rotation.
            Instantiate(prefab, new Vector3(Random.Range(-10, 10.0f), 5.0f, 0.0f), transform.rotation);
            source.PlayOneShot (granadesfx, 1f);
        }
    }

    public void despertar()
    {
        awake = true;
    }
}
