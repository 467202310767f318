using UnityEngine;

public class Shuriken1 : MonoBehaviour
{
    public bool despertar;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins from the start but only moves left, at 5 units per second, after activar.
        transform.Rotate(0,0,Time.deltaTime * 500);
        if(despertar == true){
            transform.Translate(Vector3.left * Time.deltaTime * 5, Space.World);
        }
    }

    public void activar()
    {
        despertar = true;
    }
}
