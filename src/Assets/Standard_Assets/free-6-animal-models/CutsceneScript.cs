/*
 * Each press of Action or Jump plays a blip and steps through the text objects, showing one at a
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutsceneScript : MonoBehaviour {

	public GameObject[] texts;
	int index;
	public AudioClip sfx_blip;
	public string nextScene = "Scene7";

	// Use this for initialization
	void Start () 
	{
		texts[0].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetButtonDown("Action")  || Input.GetButtonDown("Jump")   )
		{
			AudioSource.PlayClipAtPoint(sfx_blip, Camera.main.transform.position);
			// After the last text is hidden, index equals the length. Neither branch runs then, so
			// it takes one more press, which makes index exceed the length, to load nextScene.
			if (index < texts.Length)
				texts[index].SetActive(false);
			index ++;
			if ( index < texts.Length)
				texts[index].SetActive(true);
			else
				if ( index != texts.Length )
			{
					SceneManager.LoadScene( nextScene );
			}

		}

	}
}
