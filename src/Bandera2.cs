using UnityEngine;
using UnityEngine.SceneManagement;

public class Bandera2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
        {
        if(col.gameObject.tag == "Player")
        {
            print("Cambio Nivel");
            // The scene name must match one in the build settings, or loading fails.
            SceneManager.LoadScene("nivel3");
        }
        }
}
