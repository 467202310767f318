using UnityEngine;

public class trampa1 : MonoBehaviour
{
    public bool aparecer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rises one unit per second after triggerup and stops once y reaches -1.7.
        if(aparecer == true && transform.position.y < -1.7){
            transform.Translate(Vector3.up * Time.deltaTime);
        }
        
    }

    public void triggerup(){
        aparecer = true;
    }
}
