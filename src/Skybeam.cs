using UnityEngine;

public class Skybeam : MonoBehaviour
{
    bool awake;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Stays still until despertar, then moves right at 3 units per second.
        if(awake == true){
            transform.Translate(Vector3.right * Time.deltaTime * 3);
        }
        
    }
    public void despertar()
    {
        awake = true;
    }
}
