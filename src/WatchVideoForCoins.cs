/*
 * Offers coins for watching a video. Each enable shows Komunikacija.dobitakVideo with a leading
 * plus and sets Dialogs2DController.aktivanDijalog; each disable restores timeScale to 1 and
 * clears the flag. Escape either sends SkloniChartboost to the Komunikacija object, when
 * Komunikacija.Chartboost is set, or closes the dialogs. WatchDugme sends PustiVideoReklame with
 * "ostalo" and closes, and the close button just closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoForCoins : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	public TextMesh dobitakVideoTXT;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {	
		// Read again on each enable; for example, a value of 25 shows as "+25".
		dobitakVideoTXT.text = "+" + Komunikacija.dobitakVideo.ToString();
		Dialogs2DController.aktivanDijalog = true;
	}
	
	void OnDisable() {
		Time.timeScale = 1.0f;
		Dialogs2DController.aktivanDijalog = false;
	}

	private void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				// Sent only when the object exists; otherwise Escape does nothing here.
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
		if (imeObjekta == "xDugmeWatchVideoForCoins") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge ();
		}
		else if (imeObjekta == "WatchDugme") {
			// The dialog closes right after sending, whether or not the object exists or a video
			// plays.
			if(GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "ostalo");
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
