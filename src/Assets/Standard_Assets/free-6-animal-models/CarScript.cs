/*
 * The arrow axes aim the object by adding clamped yaw and pitch offsets to its starting rotation.
 * Jump plays the hand animations, and Action records up to three meows. After the third meow and a
 * pause, Scene10 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarScript : MonoBehaviour {

	public GameObject[] meows;
	public GameObject[] meowsdone;
	int meowcount;

	public Animation cathands;
	public float xmin = -50;
	public float xmax = +50;
	public float ymin = -50;
	public float ymax = +50;
	public float speed =30;
	/// <summary>
	/// Starts far in the past so the first meow isn't blocked by the 1.5 second cooldown.
	/// </summary>
	float lastmeow = -100;

	float x;
	float y;
	
	Vector3 initrot;	
	public AudioClip sfx_meow;

	// Use this for initialization
	void Start () {
		initrot = transform.localEulerAngles;

	}
	
	// Update is called once per frame
	void Update () {

		foreach ( AnimationState a in cathands )
		{
			// Speed 0 freezes each clip in place, so the hands move only while Jump is held.
			a.speed = Input.GetButton("Jump") ? 1 : 0;
		}

		float horizontal = Input.GetAxis("Horizontal");
		float vertical = Input.GetAxis("Vertical");

		x += horizontal * Time.deltaTime * speed;
		y += vertical * Time.deltaTime * speed;

		x = Mathf.Clamp(x, xmin, xmax );
		y = Mathf.Clamp(y, ymin, ymax );

		// Positive vertical input lowers the x angle, because Vector3.left is negative x.
		Vector3 r = initrot + Vector3.up * x  + Vector3.left * y;

		transform.localEulerAngles = r;

	    if ( meowcount == 3 )
		{
			// For example, if the third meow happens at time 10, the scene loads on the first
			// frame after time 13.
			if ( Time.time - lastmeow  > 3 )
			{
				Application.LoadLevel("Scene10");
			}
			return;
		}		

		if ( Input.GetButtonDown("Action") && (Time.time-lastmeow) > 1.5f)
		{
			lastmeow = Time.time;
			AudioSource.PlayClipAtPoint(sfx_meow, Camera.main.transform.position);
			// The meows arrays are indexed by meow order and need at least three entries each.
			meows[meowcount].SetActive(false);
			meowsdone[meowcount].SetActive(true);

			meowcount++;

		}

	}
}
