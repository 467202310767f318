using UnityEngine;

public class Canvas1 : MonoBehaviour
{
    private Canvas canvas;
    // Start is called before the first frame update
    void Start()
    {
        canvas = GetComponent<Canvas>();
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
        canvas.enabled = false;
    }
}
