using UnityEngine;

public class sHURIKEN3 : MonoBehaviour
{
    bool signal = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0,0,Time.deltaTime * 500);
        // Bounces between y -0.5 and 2 at 3 units per second. Signal true means moving down.
        if(transform.position.y >= -0.5 && signal == true){
            transform.Translate(Vector3.down * Time.deltaTime * 3, Space.World);
        }else{
            signal = false;
        }
        
        if(transform.position.y <= 2 && signal == false){
            transform.Translate(Vector3.up * Time.deltaTime * 3, Space.World);
        }else{
            signal = true;;
        }
        
    }
}
