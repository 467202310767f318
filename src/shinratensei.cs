using UnityEngine;

public class shinratensei : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left at five units per second from its first frame.
        transform.Translate(Vector3.left * Time.deltaTime * 5);
    }
}
