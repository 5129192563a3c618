/*
 * The count is static, so every food pickup in the scene adds to one shared tally. The third
 * pickup shows the kitten icon, sets kittenAvailable and enables the next-scene trigger.
 */
using UnityEngine;

public class CollectFoodScript : MonoBehaviour {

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


		// This guard lets each food object count only once, even if Player enters it again.
		triggered=true;
		foodGO.SetActive(false);
		ps.Emit(100);
		// Icons are filled in the order food is eaten, not by which food was eaten.
		foodIcons[foodCollectedCount].SetActive(false);
		fullFoodIcons[foodCollectedCount].SetActive(true);
		foodCollectedCount++;
		
		if ( foodCollectedCount == 3 )
		{
			kittenIcon.SetActive(true);
			kittenAvailable=true;
			nextSceneTrigger.SetActive(true);
		}

		AudioSource.PlayClipAtPoint(sfx_eat,transform.position);

	}
	void Start () {
		// The shared state is reset when the scene starts, so a reload begins again from zero.
		foodCollectedCount=0;
		kittenAvailable=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
