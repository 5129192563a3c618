/*
 * A character controller that turns with the horizontal axis and moves forward or back with the
 * vertical axis. Jumping works by temporarily reducing gravity. Action opens the jaw with a meow.
 * Once dead is set, the character only plays the sleep animation.
 */
using UnityEngine;
using System.Collections;

public class ThirdPersonController : MonoBehaviour 
{
	public float turnSpeed = 1.0f;
	public float moveSpeed = 1.0f;
	public float gravity = 1.0f;
	public float animationSpeedModifier = 1.0f;
	public float jumpForce = 1.0f;
	public float jumpDecay = 1.0f;
	public float meowtime = 0.4f;
	public float meowsize = 0.6f;
	public GameObject jaw;
	public float pushPower = 1.0f;

	Vector3 jawpos;

	private CharacterController cc;
	public Animation a;
	/// <summary>
	/// This value is subtracted from gravity, so while it exceeds gravity the character rises.
	/// </summary>
	private float jumpAmount = 0.0f;
	public AudioClip sfx_jump;
	public AudioClip sfx_meow;

	public bool dead; 
    
	void Start() 
	{
		// The jaw must be assigned, and the object must have a CharacterController.
		jawpos = jaw.transform.localEulerAngles;
		cc = GetComponent<CharacterController>();
	}

	public IEnumerator Meow()
	{
		AudioSource.PlayClipAtPoint(sfx_meow,jaw.transform.position,1.0f);
		float t = 0;
		jaw.transform.localEulerAngles = jawpos;
		while ( t < meowtime / 2.0f )
		{
			// Uses the same jaw math as in SuckleScript: the opening peaks at meowsize when half
			// of meowtime has passed.
			jaw.transform.localEulerAngles = jawpos - Vector3.right * (t / (meowtime/2.0f)*meowsize);
			yield return null;
			t += Time.deltaTime;
		}
		
		t = meowtime / 2.0f;
		while ( t > 0 )
		{
			jaw.transform.localEulerAngles = jawpos - Vector3.right * (t / (meowtime/2.0f)*meowsize);
			yield return null;
			t -= Time.deltaTime;
		}
		t =0 ;
		jaw.transform.localEulerAngles = jawpos;
	} 

	void Update() 
	{
		if ( dead ) 
		{
			a.Play("sleep");
			return;
		}



		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis("Vertical");

		// Lift decays linearly, and once below 1 it snaps to zero. For example, jumpForce 5 and
		// jumpDecay 4 give a rise of about one second.
		jumpAmount = jumpAmount - Time.deltaTime * jumpDecay;
		if ( jumpAmount  < 1.0 )
			jumpAmount=0.0f;

		if ( Input.GetButtonDown("Action"))
		{
			// Stopping first restarts the jaw animation from closed on each press, instead of
			// running two copies at once.
			StopCoroutine("Meow");
			StartCoroutine("Meow");
		}


		// Jumping requires the last Move to report only a collision below, so touching a wall at
		// the same time blocks it.
		if ( Input.GetButtonDown("Jump") && cc.collisionFlags == CollisionFlags.CollidedBelow && jumpForce > 0 )
		{
			AudioSource.PlayClipAtPoint(sfx_jump, transform.position,0.5f);
			jumpAmount = jumpForce;
		}

		transform.RotateAround(Vector3.up, horizontal * turnSpeed * Time.deltaTime);		

		cc.Move(transform.forward * vertical * moveSpeed * Time.deltaTime);
		// Net vertical speed is gravity minus jumpAmount. With gravity 1 and jumpAmount 5, the
		// character moves up 4 units per second.
		cc.Move(Vector3.down * Time.deltaTime * (gravity-jumpAmount));
		// Vertical input is clamped to the range -1 to 1, so walking backwards gives a negative
		// playback speed.
		float animationSpeed  = animationSpeedModifier * Mathf.Max(Mathf.Min(vertical,1.0f),-1.0f);

		// The grounded test uses the flags from the second Move, the gravity step, so it reflects
		// vertical contact.
		if ( cc.collisionFlags != CollisionFlags.CollidedBelow )
		{
			animationSpeed = 0.0f;
			if ( jumpForce> 0)
	            a.Play("jump");	
		}
		else
			a.Play ("run");
			
		
		a["run"].speed = animationSpeed;
	}
	
	/// <summary>
	/// Rigidbodies the character walks into get a horizontal velocity along its move direction,
	/// scaled by pushPower.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		Rigidbody body = hit.collider.attachedRigidbody;

		// no rigidbody
		if (body == null || body.isKinematic)
			return;
		
		// We dont want to push objects below us
		if (hit.moveDirection.y < -0.3f) 
			return;
		
		// Calculate push direction from move direction,
		// we only push objects to the sides never up and down
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		
		// Apply the push
		body.velocity = pushDir * pushPower;
	}
}
