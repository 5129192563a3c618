/*
 * The character slowly runs out of speed. Each frame, the controller's move speed drops linearly
 * toward zero, and the animation speed is scaled by the same ratio. At zero, the controller is
 * marked dead and the ending UI appears.
 */
using UnityEngine;

public class DyingKitten : MonoBehaviour {

	private ThirdPersonController tpc;
	public float speeddecay;
	private float origspeed;
	private float origanimspeed;
	public GameObject ftb;
	public GameObject TheEndText;
	public GameObject foodText;
	// Use this for initialization
	void Start () {
		tpc = GetComponent<ThirdPersonController>();
		origspeed=tpc.moveSpeed;
		origanimspeed=tpc.animationSpeedModifier;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, with a starting speed of 4 and a speeddecay of 1, the kitten stops after 4
		// seconds.
		tpc.moveSpeed = Mathf.Max( 0.0f, tpc.moveSpeed - speeddecay * Time.deltaTime); 

		// Half the original speed gives half the original animation modifier.
		tpc.animationSpeedModifier = origanimspeed * tpc.moveSpeed /origspeed;

		if ( tpc.moveSpeed <= 0.0f )
		{
			// This stays true on every later frame, so the UI objects are set active again each
			// frame.
			tpc.dead = true;
			TheEndText.SetActive(true);
			ftb.SetActive(true);
			foodText.SetActive(false);
		}
	}
}
