using UnityEngine;
using UnityEngine.SceneManagement;

public class redireccion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loads the title scene 10 seconds after start.
        InvokeRepeating("LaunchProjectile", 10, 4);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LaunchProjectile()
    {
        SceneManager.LoadScene("portada");
    }
}
