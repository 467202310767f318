using UnityEngine;

public class MrKat : MonoBehaviour
{
	private AudioSource source;
    private bool awake;
    public AudioClip hit;
    // Start is called before the first frame update
    void Start()
    {
		source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(awake == true){
            transform.Translate(Vector3.up * Time.deltaTime * 10);
            transform.Translate(Vector3.right * Time.deltaTime * 10);
        }
        
    }

    /// <summary>
    /// On touching the hero, it plays the hit sound and then flies up and right at 10 units per
    /// second on each axis.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player"){
            awake = true;
			source.PlayOneShot (hit, 1f);
		}
	}
}
