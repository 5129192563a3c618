using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The attached UI Text cycles through the colors array forever. Each color is held for
/// changeduration seconds, then the cycle wraps to the first.
/// </summary>
public class ColourCycle : MonoBehaviour {

	public Color[] colors = {Color.red, Color.green, Color.blue, Color.cyan, Color.yellow, Color.magenta};
	public float changeduration=.5f;
	// Use this for initialization
	void Start () {
		StartCoroutine("Cycle");
	
	}

	IEnumerator Cycle() {
		while ( true  )
		{
			for ( int i = 0 ; i < colors.Length ; i ++ )
			{
				// The Text component is looked up again on every step, not cached.
				GetComponent<Text>().color = colors[i];
				yield return new WaitForSeconds( changeduration);
			}
		}
	}
}
