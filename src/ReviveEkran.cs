/*
 * Runs a revive dialog screen. On enable it shows the doubled coin bonus (second screen only),
 * frosts the HUD camera and hides the HUD. Each frame it handles Escape and left clicks. It
 * raycasts from the HUD camera to get the touched object's name, animates objects whose name
 * contains Dugme, and acts when the release lands on the pressed object.
 */
using UnityEngine;

public class ReviveEkran : MonoBehaviour {

	[Header("Prvi Ekran")]
	public bool prviEkran;
	public GameObject missingBonus;

	[Header("Drugi Ekran")]
	public TextMesh brojKoinaBonus;

	[Header("Zajednicko")]
	public Camera HudCamera;
	public GameObject ceoHUD;

	/// <summary>
	/// Name hit on mouse press, compared on release so that a click only counts when press and
	/// release hit the same object.
	/// </summary>
	string rez2dKamera = string.Empty;
	
	void OnEnable () {
		if (prviEkran == false) {
			// Example: 15 coins earned shows "+30".
			brojKoinaBonus.text = "+" + (ReviveDialog.brojOsvojenihnovcica*2).ToString();
		}

		HudCamera.GetComponent<FrostAnimation> ().PrikaziFrost ();
		ceoHUD.SetActive (false);
		KontrolaDijalogaZmija.DijalogPrikazan = true;
	}

	void OnDisable () {

	}

	void Update () {
		// Escape first dismisses Chartboost when flagged; otherwise it behaves like the No button.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (KomunikacijaZmija.Chartboost) {
				if (GameObject.Find ("KomunikacijaZmija") != null) {
					GameObject.Find ("KomunikacijaZmija").SendMessage ("SkloniChartboost");
				}
			} else if (ReviveDialog.DaLiJeKraj(prviEkran)) {
				if (GameObject.Find ("KontrolaProtokaKrozEkraneZmija") != null) {
					GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliKrajEkran");
				}
			} else {
				missingBonus.SetActive (true);
				gameObject.SetActive (false);
			}
		}

		//Proveravanje 2D komponente
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera.Contains("Dugme")) {
				//Animacija dugmeta na pritisak
				AnimateButton (rez2dKamera, true);
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			//Prvo obrati paznju da li je uopste kliknuo na objekat na 2d kameri u hijerarhiji
			string ime2Dobjekta = RaycastFunct2DCamera(Input.mousePosition);

			//Ukoliko jeste onda posalji taj objekat u reakciju na klik
			if (rez2dKamera.Contains("Dugme")) {
				AnimateButton (rez2dKamera, false);
			}

			// Pressing and releasing over empty space also matches, passing an empty name that
			// KlikNa2DObjekat ignores.
			if (rez2dKamera == ime2Dobjekta) { KlikNa2DObjekat (ime2Dobjekta); }
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "NoDugme") {
			if (GameObject.Find ("ZvuciSveZmija") != null)
				GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
			if (ReviveDialog.DaLiJeKraj(prviEkran)) {
				if (GameObject.Find ("KontrolaProtokaKrozEkraneZmija") != null) {
					GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("UpaliKrajEkran");
				}
			} else {
				missingBonus.SetActive (true);
				gameObject.SetActive (false);
			}
		} else if (imeObjekta == "YesDugme") {
			if (GameObject.Find ("ZvuciSveZmija") != null)
				GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
			if (GameObject.Find ("Komunikacija") != null) {
				// The dialog stays active here, since only the No path hides it.
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
			}
		}
	}

	void AnimateButton(string ime, bool pritisnuto) {
		if (ime.Contains("Dugme")) {
			if (GameObject.Find(ime).GetComponent<Animator>() != null)
				GameObject.Find(ime).GetComponent<Animator>().SetBool ("Kliknuo", pritisnuto);
		}
	}

	string RaycastFunct2DCamera (Vector3 tach){ 
		RaycastHit hit;
		// The screen position is offset by 4.71 in z before conversion, and hits are sought up to
		// 30 units along the ray.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward*4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
