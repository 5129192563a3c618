/*
 * Each press of Action or Jump plays a meow and enables the next Animator in the array, in order.
 * Once the last one is enabled, the Leave coroutine loads the next scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class BirthScript : MonoBehaviour {

	public Animator[] animations;
	
	int index;
	public AudioClip sfx_meow;
	// Use this for initialization
	void Start () {
	}

	IEnumerator Leave() {
		yield return new WaitForSeconds (1.0f);
		SceneManager.LoadScene ("Scene3");
	}
	
	// Update is called once per frame
	void Update () {
		// After every Animator has been enabled, later presses are ignored, so Leave is started
		// only once.
		if (index >= animations.Length )
		{
			return;
		}

		if ( Input.GetButtonDown("Action")  || Input.GetButtonDown("Jump"))
		{
			AudioSource.PlayClipAtPoint(sfx_meow, transform.localPosition);
			animations[index].enabled=true;
			index++;

			if ( index == animations.Length  )
			{
				// With three animators, the third press starts the one-second wait before Scene3
				// loads.
				StartCoroutine("Leave");
			}
			


		}
		
	}
}
