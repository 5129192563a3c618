/*
 * When the object named Player enters this trigger, Scene8 loads immediately. The food count,
 * icons and particle fields are declared but not used on that path.
 */
using UnityEngine;

public class CollectFoodScriptTRAP : MonoBehaviour {

	public static int foodCollectedCount=0;
	public GameObject[] foodIcons;
	public GameObject[] fullFoodIcons;
	public GameObject kittenIcon;
	public GameObject nextSceneTrigger;

	public static bool kittenAvailable=false;


	public ParticleSystem ps;

	public GameObject foodGO;

	public AudioClip sfx_eat;
	private bool triggered=false;
	
	void OnTriggerEnter( Collider c  )
	{
		if ( c.name != "Player" ) return;if ( triggered ) return;


		Application.LoadLevel("Scene8");

	}
	/// <summary>
	/// These statics belong to this class, not to CollectFoodScript, so resetting them here leaves
	/// the other tally unchanged.
	/// </summary>
	void Start () {
		foodCollectedCount=0;
		kittenAvailable=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
