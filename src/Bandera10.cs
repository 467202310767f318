using UnityEngine;
using UnityEngine.SceneManagement;

public class Bandera10 : MonoBehaviour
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
            // This flag loads the enconstruccion scene instead of a numbered level.
            SceneManager.LoadScene("enconstruccion");
        }
        }
}
