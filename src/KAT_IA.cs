using UnityEngine;

public class KAT_IA : MonoBehaviour
{
    public bool despertara;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once woken, it slides left at 5 units per second while spinning fast.
        if(despertara == true){
            transform.Translate(Vector3.left * Time.deltaTime * 5, Space.World);
            transform.Rotate(0,0,Time.deltaTime * 1000);
        }
    }

    public void despertar()
    {
        despertara = true;
    }
}
