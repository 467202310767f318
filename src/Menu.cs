using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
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
    /// Shows this canvas. Start must have cached it before this is called.
    /// </summary>
    public void despertar()
    {
        canvas.enabled = true;
    }

    public void reiniciar()
    {
        // Restarting always begins again from the first level.
        SceneManager.LoadScene("nivel1");
    }

    public void portada()
    {
        SceneManager.LoadScene("portada");
    }
}
