/*
 * Holds inspector references to potion effect objects: a skip-sleep effect for each room, plus
 * kitchen hunger, shrinking and health effects, and a static field of its own type.
 */
using UnityEngine;

public class PotionsEffectController : MonoBehaviour {
	
	public static PotionsEffectController potionsEffectController;
	
	
	public GameObject SkipSleepEffectDnevna;
	public GameObject SkipSleepEffectKuhinja;
	public GameObject SkipSleepEffectKupatilo;
	public GameObject SkipSleepEffectSpavaca;
	
	public GameObject HungryEffectKuhinja;
	
	public GameObject SmanjivanjeEffectKuhinja;

	public GameObject HealthEffectKuhinja;
	
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
