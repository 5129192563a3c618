using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays a meow on each Action press. The scene change happens only when something calls
/// ChangeScene.
/// </summary>
public class AnimChangeScene : MonoBehaviour {
	public string TargetScene;
	public AudioClip sfx_meow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetButtonDown("Action") )
		{

			AudioSource.PlayClipAtPoint(sfx_meow, transform.position);
		}
	
	}


	public void ChangeScene()
	{
		// TargetScene is a scene name, and it must be in the build's scene list for the load to
		// work.
		Application.LoadLevel(TargetScene);
	}
}
