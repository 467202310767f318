using UnityEngine;

public class katzer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("LaunchProjectile", 2, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void LaunchProjectile()
    {
        // After a 2 second wait, every 0.1 seconds it jumps to random x in -8..8 and y in 0..5,
        // keeping z.
        transform.position = new Vector3(Random.Range(-8.0f, 8.0f), Random.Range(0.0f, 5.0f), transform.position.z);
    }
}
