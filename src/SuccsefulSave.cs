/*
 * Closes the dialogs when xDugme or OKDugme is clicked, and plays a sound each time it is enabled.
 * A click counts only when the HUD raycasts on press and release hit the same object name. There
 * is no Escape handling, and Dialogs2DController.aktivanDijalog isn't set here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccsefulSave : MonoBehaviour {
	private string rez2dKamera;
	private string pom = string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {		
		SoundController.soundController.PustiZvuk (68);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			string op = RaycastFunct2DCamera(Input.mousePosition);
			// An empty name on both press and release still matches, but it selects neither
			// button.
			if (rez2dKamera == op) {
				KlikNa2DObjekat(op);
			}
			
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		// The sound plays before the name check, so it also sounds for other objects.
		SoundController.soundController.PustiZvuk (0);
		if (imeObjekta == "xDugme") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
		} else if (imeObjekta == "OKDugme") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		if (on == 0) {
			// The release branch reads this saved name instead of its own argument.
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
		
		// Gives the name of the first collider within 30 units, or an empty string.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
