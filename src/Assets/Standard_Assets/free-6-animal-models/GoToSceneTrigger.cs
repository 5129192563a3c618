using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToSceneTrigger : MonoBehaviour {

	public string targetScene;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter ( Collider c   )
	{
		// Matches by object name, not by tag.
		if ( c.name == "Player"  )
		{
			SceneManager.LoadScene(targetScene);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
