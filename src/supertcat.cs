using UnityEngine;

public class supertcat : MonoBehaviour
{
    public bool awake;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rises at 10 units per second once despertar has been called.
        if(awake == true){
            transform.Translate(Vector3.up * Time.deltaTime * 10);
        }
        
    }
    public void despertar()
    {
        awake = true;
    }
}
