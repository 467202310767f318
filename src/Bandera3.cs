using UnityEngine;
using UnityEngine.SceneManagement;

public class Bandera3 : MonoBehaviour
{
    bool moved;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // After moverbandera, the flag is held at x -6 every frame, keeping its y and z.
        if(moved == true){
            transform.position = new Vector3(-6,transform.position.y,transform.position.z);
        }
        
    }

    void OnTriggerEnter2D(Collider2D col)
        {
        // Touching it as the hero loads the fourth level.
        if(col.gameObject.tag == "Player")
        {
            print("Cambio Nivel");
            SceneManager.LoadScene("nivel4");
        }
        }
    public void moverbandera()
    {
        moved = true;
    }
}
