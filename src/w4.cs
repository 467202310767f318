using UnityEngine;

/// <summary>
/// Empty component. Its lifecycle methods do nothing.
/// </summary>
public class w4 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
