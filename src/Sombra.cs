using UnityEngine;

public class Sombra : MonoBehaviour
{
    public GameObject prefab;
    public bool awake;
    // Start is called before the first frame update
    void Start()
    {
        // Once explotar is called, spawns the prefab five times a second at the prefab's own
        // position.
        InvokeRepeating("LaunchProjectile", 0.2f, 0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void LaunchProjectile(){
        if (awake == true)
        {
            Instantiate(prefab);
        }
    }
    public void explotar()
    {
        awake = true;
    }
}
