/*
 * On the first Action press, the title plays a sound, blinks the text, and loads Scene1. Escape
 * quits, but only until Action is pressed.
 */
using UnityEngine;
using System.Collections;

public class TitleScene : MonoBehaviour {

	public AudioClip ac;
	public GameObject text;
	bool acted;
	// Use this for initialization
	void Start () {
	}

	public IEnumerator Exit() 
	{
		
		AudioSource.PlayClipAtPoint(ac, Camera.main.transform.position);
		for ( int i = 0 ; i < 5 ; i ++ )
		{
			// The loop hides the text when i is even and shows it when i is odd. Five steps of 0.1
			// seconds end with it hidden, half a second in total.
			text.SetActive(i%2==0 ? false : true );
			yield return new WaitForSeconds(0.1f);
		}
		Application.LoadLevel("Scene1");
		
		
	}

	void Update () 
	{
		// This flag stops a second press from starting another Exit, and it also disables Escape.
		if ( acted )
			return;



		if ( Input.GetButtonDown("Action") )
		{
			acted = true;
			StartCoroutine("Exit");
		}


		if ( Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
}
