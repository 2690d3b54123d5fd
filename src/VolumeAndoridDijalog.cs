/*
 * Shows a volume notice. Each enable plays a sound and sets Dialogs2DController.aktivanDijalog;
 * each disable restores timeScale to 1 and clears the flag. Escape either sends SkloniChartboost
 * to the Komunikacija object, when Komunikacija.Chartboost is set, or closes the dialogs. A click
 * on OkDugme, with press and release on the same name, closes them too.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeAndoridDijalog : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {		
		SoundController.soundController.PustiZvuk (68);
		Dialogs2DController.aktivanDijalog = true;
	}
	
	void OnDisable() {
		// Normal time speed comes back on close, whatever value it had before.
		Time.timeScale = 1.0f;
		Dialogs2DController.aktivanDijalog = false;
	}

	private void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				// Called by method name, and only when the object exists; otherwise Escape does
				// nothing here.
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
    	// Plays for any matching click, before the button name is checked.
    	SoundController.soundController.PustiZvuk (0);
		// The comparison is case-sensitive, so the scene object must be named exactly OkDugme.
		if (imeObjekta == "OkDugme") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		if (on == 0) {
			// Kept so the release clears the object that was pressed.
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
