using UnityEngine;

public class sHURIKEN3 : MonoBehaviour
{
    bool movingDown = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0,0,Time.deltaTime * 500);
        // Bounces between y -0.5 and 2 at 3 units per second.
        if(transform.position.y >= -0.5 && movingDown == true){
            transform.Translate(Vector3.down * Time.deltaTime * 3, Space.World);
        }else{
            movingDown = false;
        }
        
        if(transform.position.y <= 2 && movingDown == false){
            transform.Translate(Vector3.up * Time.deltaTime * 3, Space.World);
        }else{
            movingDown = true;
        }
        
    }
}
