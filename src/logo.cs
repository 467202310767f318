using UnityEngine;
using UnityEngine.SceneManagement;

public class logo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Returns to the title scene 4 seconds after start.
        InvokeRepeating("LaunchProjectile",  4, 4);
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
