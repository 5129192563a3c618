/*
 * Picks four of six kittens with the number keys 1 to 6, after a one-second delay. The first
 * eligible frame shows the selection panel and the first cursor. Each pick swaps a selection text
 * for a suckling kitten, hides the next selectable kitten and shows the next cursor. The fourth
 * pick plays the jaw meow animation, hides the panel, and loads nextScene two seconds later.
 */
using UnityEngine;
using System.Collections;

public class SuckleScript : MonoBehaviour {

	public GameObject[] selectionTexts;
	public GameObject[] sucklingKittens;
	public GameObject[] selectableKittens;
	public GameObject[] kittenCursors;

	public string nextScene;

	public AudioClip sfx_suckle;
	public AudioClip sfx_meow;
	public AudioClip sfx_meep;
	
	
	/// <summary>
	/// Each flag marks one of the six keys as used, so a kitten can't be picked twice.
	/// </summary>
	bool[] selected = new bool[6];
	/// <summary>
	/// Counts the picks, from 0 to 4. It indexes selectableKittens and kittenCursors by pick order,
	/// so those arrays need at least four entries.
	/// </summary>
	int selectedCount = 0;
	public float meowtime = 0.4f;
	public float meowsize = 0.6f;

	public GameObject jaw;
	
	/// <summary>
	/// The jaw's resting rotation. Meow offsets from this value and returns to it.
	/// </summary>
	Vector3 jawpos;
	
	bool started=false;
	bool done=false;

	// Use this for initialization
	void Start () {
		jawpos = jaw.transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored for the first second after the scene loads.
		if ( Time.timeSinceLevelLoad < 1.0f )
		{
		
			return;
		}

		
		if ( done )return;
		if ( !started )
		{
			started=true;
			// The selection texts share a parent, so showing the parent reveals the whole panel.
			selectionTexts[0].transform.parent.gameObject.SetActive(true);
			kittenCursors[selectedCount].SetActive(true);
			return;
		}
		
		bool activate = false;
		// The six blocks below differ only in the key and in the index i. Several keys can pass in
		// one frame, but the count check stops picks once four are made.
		if ( Input.GetKeyDown(KeyCode.Alpha1) && !selected[0] && selectedCount < 4)
		{
			int i = 0;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			// This hides the selectable kitten for this pick's position, not the one matching key
			// i.
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
				
		}
		
		if ( Input.GetKeyDown(KeyCode.Alpha2) && !selected[1] && selectedCount < 4)
		{
			int i = 1;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
		}
		
		if ( Input.GetKeyDown(KeyCode.Alpha3) && !selected[2] && selectedCount < 4)
		{
			int i = 2;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
		}
		
		if ( Input.GetKeyDown(KeyCode.Alpha4) && !selected[3] && selectedCount < 4)
		{
			int i = 3;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
		}			
		if ( Input.GetKeyDown(KeyCode.Alpha5) && !selected[4] && selectedCount < 4)
		{
			int i = 4;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
		}
		
		if ( Input.GetKeyDown(KeyCode.Alpha6) && !selected[5] && selectedCount < 4)
		{
			int i = 5;
			activate = true;
			selected[i]=true;
			selectionTexts[i].SetActive(false);
			sucklingKittens[i].SetActive(true);
			selectableKittens[selectedCount].SetActive(false);
			
			selectedCount++;
		}
		
		// Action only plays a sound here and never changes the selection.
		if (   Input.GetButtonDown("Action"))
		{
			
			AudioSource.PlayClipAtPoint(sfx_meep,Camera.main.transform.position);
		}
		
		
		if ( activate )
		{
			// Up to the third pick, a suckle sound plays and the cursor for the next pick appears.
			// The fourth pick ends the selection.
			if ( selectedCount < 4 )
			{
				AudioSource.PlayClipAtPoint(sfx_suckle,Camera.main.transform.position);
				kittenCursors[selectedCount].SetActive(true);
			}
			else
			{
				StartCoroutine("Meow");		
				selectionTexts[0].transform.parent.gameObject.SetActive(false);
				StartCoroutine("Quit");
			}
		}
		
	}
	
	/// <summary>
	/// Rotates the jaw open for half of meowtime, then closed for the other half. The angle is
	/// jawpos minus meowsize times the fraction of the half elapsed, along x.
	/// </summary>
	public IEnumerator Meow()
	{
		AudioSource.PlayClipAtPoint(sfx_meow,jaw.transform.position,1.0f);
		float t = 0;
		jaw.transform.localEulerAngles = jawpos;
		while ( t < meowtime / 2.0f )
		{
			// With meowtime 0.4 and meowsize 0.6, the x angle drops by up to 0.6 over 0.2 seconds.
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
		// Snaps the jaw back exactly, since the last step can stop slightly away from zero.
		jaw.transform.localEulerAngles = jawpos;
	} 
	
	/// <summary>
	/// The delay lets the meow and the final selection stay visible before the scene changes.
	/// </summary>
	IEnumerator Quit() {
		yield return new WaitForSeconds (2.0f);
		
		Application.LoadLevel(nextScene);
	}
	
}
