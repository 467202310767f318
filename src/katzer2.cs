using UnityEngine;

public class katzer2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is called each frame, but the object still goes about half a second after its first
        // frame.
        Destroy(gameObject, .5f);
    }
}
