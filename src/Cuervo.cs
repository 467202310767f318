using UnityEngine;

public class Cuervo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Flies left at 3 units per second and is removed two seconds after appearing.
        transform.Translate(Vector3.left * Time.deltaTime * 3);
        Destroy(gameObject, 2.0f);
    }
}
