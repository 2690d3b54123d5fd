/*
 * Runs a subscribe dialog. Each enable plays a sound, sets Dialogs2DController.aktivanDijalog, and
 * stores "ss" under emailSubscribe; each disable resets timeScale to 1 and clears the flag. Escape
 * either sends SkloniChartboost to the Komunikacija object, when Komunikacija.Chartboost is set,
 * or closes the dialogs and opens the coin shop. The close button and the OK button lead to the
 * same place.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubscribeDijalog : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		SoundController.soundController.PustiZvuk (87);
		Dialogs2DController.aktivanDijalog = true;

		// Written on every enable, so the key is set once the dialog has been shown, whatever the
		// player presses.
		PlayerPrefs.SetString("emailSubscribe", "ss");
	}

	void OnDisable() {
		// Restores normal time speed on close, whatever value it had while the dialog was open.
		Time.timeScale = 1.0f;
		Dialogs2DController.aktivanDijalog = false;
	}

	private void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				// Sent by method name; if the object is missing, nothing happens and the dialog
				// stays open.
				if(GameObject.Find("Komunikacija")!=null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
				ScreenFlowController.screenFlowController.UpaliShopZaCoins();
			}
		}
		
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string op = RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the press and the release to hit the same name, so dragging off a
			// button cancels it.
			if (rez2dKamera == op) {
				KlikNa2DObjekat(op);
			}
			
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		// The click sound plays for any matching press and release, even one that hits no button.
		SoundController.soundController.PustiZvuk (0);
    	if (imeObjekta == "xDugmeSubscribeDijalog") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}
		else if (imeObjekta == "OKDugme") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		if (on == 0) {
			// Saved so the release, which passes its own arg, still clears the object that was
			// pressed.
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
		
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
