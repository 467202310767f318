using UnityEngine;

public class meteor : MonoBehaviour
{
    public bool awake;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Falls one unit per second, but only after despertar is called.
        if(awake == true){
            transform.Translate(Vector3.down * Time.deltaTime * 1);
        }
    }
    public void despertar()
    {
        awake = true;
    }
}
