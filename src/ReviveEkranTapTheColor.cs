/*
 * Runs the mini-game's revive or bonus screen. On enable it shows the doubled coin bonus when not
 * in revive mode and starts the HUD camera's frost effect. Taps are read by raycasting from the
 * HUD camera. Objects whose names contain "Dugme" animate while pressed. The No button, the bonus
 * button and Escape all go through DaLiJeKraj: they either end the game through the controller or
 * swap to the missing-bonus screen. Yes sends the Komunikacija object PustiVideoReklame with
 * "minigames".
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ReviveEkranTapTheColor : MonoBehaviour {
	[Header("Prvi Ekran")]
	public bool daLiJeReviev;
	public GameObject missingBonus;
	public TextMesh brojKoina;
	[Header("Drugi Ekran")]
	public TextMesh brojKoinaBonus;
	[Header("Zajednicko")]
	public Camera HudCamera;
	public TapTheColorKontroler kontrola;

	private string rez2dKamera = string.Empty;
	private string pom = string.Empty;

	void OnEnable () {

		if(!daLiJeReviev){	
			// The bonus offered is twice the coins won, so 7 coins shows "+14".
			int aad = brojOsvojenihnovcica * 2;
			brojKoinaBonus.text = "+" + aad.ToString();
		}else{
		}
		HudCamera.GetComponent<FrostAnimation> ().PrikaziFrost ();
	}

	static public int brojOsvojenihnovcica = 0;

	void OnDisable() {
		
	}
	
	/// <summary>
	/// Returns false only in revive mode with at least 15 coins and a mini-game round counter that
	/// is a multiple of 10. With 20 coins that gives false at round 30 and true at round 31.
	/// </summary>
	private bool DaLiJeKraj(){

		if(!daLiJeReviev){
			return true;
		}

		if(brojOsvojenihnovcica >= 15){

			if(EnergyController.brojacPartijaMiniGames % 10 == 0){
				return false;
			}else{
				return true;
			}

		}else{
			return true;
		}
	}

	void Update(){
		 
		if (Input.GetKeyUp(KeyCode.Escape)){
			
				if(Komunikacija.Chartboost){
					if(GameObject.Find ("Komunikacija") != null){
						GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
					}
				}else if(DaLiJeKraj()){
					kontrola.PoginuoSigurno();
				}else{
					missingBonus.SetActive(true);
					gameObject.SetActive(false);

				}
        }

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}

		if (Input.GetMouseButtonUp (0)) {
			string rezAR = RaycastFunct2DCamera (Input.mousePosition);
			if(rez2dKamera.Contains("Dugme")){
				AnimacijaDugmeta(rez2dKamera,1);
			}

			// A click counts only when the press and the release hit the same object name, so
			// dragging off a button cancels it; two empty misses match but select nothing.
			if(rez2dKamera == rezAR){
				KlikNa2DObjekat(rezAR);
			}

		}
	}

	void KlikNa2DObjekat(string imeObjekta){
			if(imeObjekta == "NoDugme"){

					if(DaLiJeKraj()){
						kontrola.PoginuoSigurno();
					}else{
							missingBonus.SetActive(true);
							gameObject.SetActive(false);
					}

			}else if(imeObjekta == "XBonusDugme"){

				if(DaLiJeKraj()){
						 kontrola.PoginuoSigurno();
					}else{
							missingBonus.SetActive(true);
							gameObject.SetActive(false);
					}
			}else if(imeObjekta == "YesDugme"){
				if(GameObject.Find ("Komunikacija") != null){
					GameObject.Find ("Komunikacija").SendMessage("PustiVideoReklame","minigames");	
				}
			}
	}

	void AnimacijaDugmeta(string arg, int on){
		
		if (on == 0) {
						// Stores the pressed name so the release call clears the same button's
						// animator flag.
						pom = arg;
						if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
								GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
						}
				} else {
						if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
								GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
						}
				}
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		// Casts at most 30 units and returns the hit object's name, or an empty string that the
		// callers' name checks treat as no button.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {				
				return hit.transform.name;
		}
		return string.Empty;
	}
}
