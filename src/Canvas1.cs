using UnityEngine;

public class Canvas1 : MonoBehaviour
{
    private Canvas myLight;
    // Start is called before the first frame update
    void Start()
    {
        myLight = GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides this canvas. Start must have run first to cache it.
    /// </summary>
    public void despertar()
    {
        myLight.enabled = false;
    }
}
