/*
 * Offers an energy potion when the player is too tired. Each enable loads the four-slot
 * kolicinaNamirnicaPotions array from PlayerPrefsX and shows slot 2 as the potion count; each
 * disable writes the whole array back and plays a sound if a potion was drunk. When the player has
 * a potion, the potion button spends one, logs an event, restores energy, may restart a mini game
 * and closes; with none, it opens UpaliFrizider instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToTiredDijalog : MonoBehaviour {

	public static bool zaMiniGames = false;
	
	private string rez2dKamera;
	private string pom = string.Empty;
	public TextMesh brojPotionaText;
	public static bool izHowToPlay;

	/// <summary>
	/// Reset on every enable and set when a potion is drunk; OnDisable reads it to play the sound
	/// after the dialog closes.
	/// </summary>
	private bool popionPotion;

	private Komunikacija kom;

	/// <summary>
	/// Only slot 2 is read or changed here; the whole array is saved so the other slots keep their
	/// values.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		SoundController.soundController.PustiZvuk (68);
		popionPotion = false;

		Dialogs2DController.aktivanDijalog = true;

		// Reloaded on each enable, so counts changed elsewhere while the dialog was hidden are
		// current.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		brojPotionaText.text = kolicinaNamirnicaPotions[2].ToString ();
	}

	void OnDisable() {
		Dialogs2DController.aktivanDijalog = false;
		// The decrement reaches PlayerPrefs only here, on disable, which the potion branch
		// triggers right after drinking.
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

		if(popionPotion){
			SoundController.soundController.PustiZvuk(78);	
		}
	}
	
	private void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				Dialogs2DController.dialogs2DController.UgasiDijaloge ();
			}
		}
		
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string op = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == op) {
				KlikNa2DObjekat(op);
			}
			
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
    	if (imeObjekta == "xDugmeToTired") {
			SoundController.soundController.PustiZvuk (0);
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
		} else if (imeObjekta == "PotionDugme") {
			Debug.Log("popij potion");

			// Example: a count of 3 becomes 2 and the dialog closes; a count of 0 opens the fridge
			// screen instead.
			if(kolicinaNamirnicaPotions[2] > 0){
				popionPotion = true;
				
				if (GameObject.Find ("Komunikacija") != null) {
					kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				}
				// kom is looked up again on each drink and the event is skipped when it can't be
				// found.
				if(kom != null) kom.LogujFlurryDogadjaj("PopioPotionEnergyIzDijaloga");
				Debug.Log("popij");
				
				kolicinaNamirnicaPotions[2]--;
				
				EnergyController.energyController.PopioPotionEnergijaSpavanje();

				// The flag is cleared before the restart, so one potion resumes one mini game.
				if(ScreenFlowController.toTiredIzMiniGames){
					ScreenFlowController.toTiredIzMiniGames = false;
					MiniGamesScreenController.miniGamesScreenController.UpaliMiniIgruPoslePotion();
				}

				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}else{
				SoundController.soundController.PustiZvuk(0);
				ScreenFlowController.screenFlowController.UpaliFrizider();
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		if (on == 0) {
			// Remembered so the release clears the same object that was pressed.
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", true);
			}		
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
			}			
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		
		// Returns the name of the first collider within 30 units, or an empty string.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
