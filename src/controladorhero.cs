/*
 * Moves a 2D hero through a Rigidbody2D from on-screen button callbacks that set h and the jump
 * input. Update raycasts for ground and arms jump only while grounded, and FixedUpdate applies run
 * force, clamps speed, flips the sprite and consumes jump. A trigger tagged Muerte fires evento,
 * disables the box collider and plays the death clip.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class controladorhero : MonoBehaviour
{
	[HideInInspector]public bool jump;
	public LayerMask groundLayer;
	public Transform groundCheck;
	public float h;
	public UnityEvent evento;
	private bool grounded;
	private Animator anim;
	private Rigidbody2D rb2d;
	[HideInInspector]public bool facingRight = true;
	private bool jumpinput;
	public AudioClip Saltar;
	public AudioClip Morir;
	private AudioSource source;
	public float moveForce = 365f;
	public float maxSpeed = 5f;
	public float jumpForce = 1000f;
	private BoxCollider2D Herocollider;

	private void Awake(){
		anim = GetComponent<Animator>();
		rb2d = GetComponent<Rigidbody2D>();
		source = GetComponent<AudioSource>();
		Herocollider = GetComponent<BoxCollider2D>();
	}

	private void Update(){
		grounded = IsGrounded();
		
		if(jumpinput && grounded){
			jump = true;
		}
	}

	private void FixedUpdate ()
	{
        if(h*rb2d.velocity.x == 0){
            anim.SetBool ("correr", false);
        }else{
            anim.SetBool ("correr", true);
        }

		// h times velocity.x is the speed along the pressed direction. With h=1 and vx=3, force is
		// added because 3 < 5. With h=-1 and vx=3, the value is -3, so it still pushes left.
		if (h * rb2d.velocity.x < maxSpeed)
			rb2d.AddForce (Vector2.right * h * moveForce);

		// Caps horizontal speed from any source, so vx=-7 becomes -5 while y is kept.
		if (Mathf.Abs (rb2d.velocity.x) > maxSpeed)
			rb2d.velocity = new Vector2 (Mathf.Sign (rb2d.velocity.x) * maxSpeed, rb2d.velocity.y);

		if (h > 0 && !facingRight)
			Flip ();
		else if (h < 0 && facingRight)
			Flip ();

		if (jump)
		{
			rb2d.AddForce (new Vector2(0, jumpForce));
			// Cleared here so one armed jump adds jumpForce once. Update can arm it again next
			// frame while the button stays held and the hero is grounded.
			jump = false;
			source.PlayOneShot (Saltar, 1f);
		}
	}
	
	private void Flip ()
	{
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	//FUNCION QUE VERIFICA SI ESTA TOCANDO EL SUELO, RETORNA TRUE SI ESTA TOCANDO EL SUE LO
	private bool IsGrounded(){
		Vector2 position = transform.position;
		Vector2 direction = Vector2.down;
		// The ray starts at the transform's position, so ground counts only within 0.1 units below
		// it.
		float distance = .1f;

		RaycastHit2D hit = Physics2D.Raycast(position,direction,distance,groundLayer);
		if(hit.collider != null)
		{
			return true;
		}
		return false;
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Muerte"){
			evento.Invoke();
			Herocollider.enabled = false;
			source.PlayOneShot (Morir, 1f);
		}
	}
	// ********** METODOS PARA EL CONTROLADOR MOVIL ************
	public void left_down(){
		h = -1;
	}
	public void left_up(){
		h = 0;
	}
	public void right_down(){
		h = 1;
	}
	public void right_up(){
		h = 0;
	}
	public void jump_up(){
		jumpinput = false;
	}
	public void jump_down(){
		jumpinput = true;
	}
}
