/*
 * Closes the dialogs on Escape or on a click of xDugmeTryThese. A click counts only when the HUD
 * raycasts on press and release hit the same object name. There are no enable or disable hooks, so
 * aktivanDijalog and timeScale are left as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class TryTheseDijalog : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0)) {
			// The name is compared with the one from the press; an empty string on both sides
			// matches no button.
			string op = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == op) {
				KlikNa2DObjekat(op);
			}
			
			AnimacijaDugmeta (rez2dKamera, 1);
		}

		// Checked after the mouse handling in the same frame, so a release and Escape in one frame
		// can both act.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
	}

	private void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugmeTryThese") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
	}

	private void AnimacijaDugmeta(string arg, int on) {				
		if (on == 0) {
			// Kept for the release branch, which ignores its own arg.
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
