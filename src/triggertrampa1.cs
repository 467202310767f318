using UnityEngine;
using UnityEngine.Events;

public class triggertrampa1 : MonoBehaviour
{
    public UnityEvent evento;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     /// <summary>
     /// Fires the inspector event each time the hero enters. Other tags are ignored.
     /// </summary>
     void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player"){
			evento.Invoke();
		}
	}
}
