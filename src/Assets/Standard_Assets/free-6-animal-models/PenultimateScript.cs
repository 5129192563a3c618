using UnityEngine;

public class PenultimateScript : MonoBehaviour {

	/// <summary>
	/// Has no caller in this class. It runs only if invoked by name.
	/// </summary>
	void Activate( )
	{
		Application.LoadLevel("Scene11");
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
