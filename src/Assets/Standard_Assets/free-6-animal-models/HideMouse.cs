using UnityEngine;

public class HideMouse : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Kept across scene loads so Escape works from every scene.
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
void Update () {
		if (Application.loadedLevelName != "TitleScene" )
		{
			
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel ("TitleScene");
			}
		}

		// Set every frame rather than once.
		Cursor.visible = false;
	}
}
