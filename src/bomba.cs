using UnityEngine;

public class bomba : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Falls straight down at three units per second from where it spawns.
        transform.Translate(Vector3.down * Time.deltaTime * 3);
    }
}
