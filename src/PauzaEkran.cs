/*
 * Shows the snake game's pause dialog through the HUD camera. On enable it frosts the HUD camera
 * and hides the whole HUD and the loop music. On disable it restores them and sends
 * UgasioSeDijalog to its parent, so a KontrolaDijalogaZmija parent can rescan its dialogs. Back
 * and the resume buttons continue through kontrolaExpert.NastaviIzPauze before this object
 * deactivates. Clicks are matched by press and release through RaycastFunct2DCamera and dispatched
 * in KlikNa2DObjekat.
 */
using UnityEngine;

public class PauzaEkran : MonoBehaviour {

	string rez2dKamera;

	public KontrolaMatriceExpert kontrolaExpert;

	public GameObject ceoHUD;
	
	public GameObject loader;
	public Camera HudCamera;
	
	public GameObject loopMuzika;
	
	string pom=string.Empty;


	void OnEnable()
	{
		
		HudCamera.GetComponent<FrostAnimation>().PrikaziFrost();


		
		

		ceoHUD.SetActive(false);	
		
		if(loopMuzika != null){
			loopMuzika.SetActive(false);
		}
		
		
		
	}
	
	void OnDisable()
	{

		HudCamera.GetComponent<FrostAnimation>().SkloniFrost();

		
		
		ceoHUD.SetActive(true);		
		
		if(loopMuzika != null){
			loopMuzika.SetActive(true);
		}
		
		
		// The message is sent only when a parent exists.
		if(transform.parent != null)
		{
		
			
			transform.parent.SendMessage("UgasioSeDijalog");
			
		}
		
		
	}
		
		void Update () 
	{
		
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
			// While Chartboost is flagged, Back only dismisses it and the game stays paused.
			if(!Komunikacija.Chartboost)
			{
				
				kontrolaExpert.NastaviIzPauze();
				
			
				gameObject.SetActive(false);				
				
			}
			else
			{
				if(GameObject.Find ("Komunikacija")!=null)
				{
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
					
				}
				
				
			}
		}
		
		
		
		if (Input.GetMouseButtonDown (0)) {
			
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			// Unlike the other screens, this path animates even when nothing was hit.
			AnimacijaDugmeta (rez2dKamera,0);
			

		} else if (Input.GetMouseButtonUp (0)) {


			string mc2d = RaycastFunct2DCamera (Input.mousePosition);
			
			
			AnimacijaDugmeta(rez2dKamera,1);

			// An empty press and an empty release compare equal, but an empty name matches no
			// branch in KlikNa2DObjekat, so nothing happens.
			if (rez2dKamera == mc2d) 
			{
				
				
				KlikNa2DObjekat(mc2d);
				
			}

			
			
		}

		
	}
	
	
void AnimateButton(string ime, bool pritisnuto){
	
		Debug.Log(ime);
	
		if(ime != string.Empty && ime != null && ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null){
		
					GameObject.Find(ime).GetComponent<Animator>().SetBool ("Kliknuo", pritisnuto);

					
			}
	}
			
	void KlikNa2DObjekat(string imeObjekta)
	{

	
			
			// Two button names lead to the same resume path. Time.timeScale is not set here;
			// resuming is left to NastaviIzPauze.
			if(imeObjekta=="ResumeDugme1" || imeObjekta=="Resume2Dugme")
			{
				
				
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
				
				
				kontrolaExpert.NastaviIzPauze();
				
				
				gameObject.SetActive(false);
				
			}
			else if(imeObjekta=="ExitDugme")
			{
				
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
				
				
				Time.timeScale = 1f;
				
				loader.SetActive(true);  
				
			}
			else if(imeObjekta=="RestartDugme")
			{

				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
				
				
				
				// Static, so the false value survives the scene reload that follows.
				KontrolaProtokaKrozEkraneZmija.upaliPocetni = false;
				
				
				// Time is restored before reloading so the new scene does not start paused.
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);

				
			}
			else if(imeObjekta=="SoundOnOffDugme")
			{
				
				
				// The sound toggles only when the MiniGamesSoundButton instance and its component
				// both exist.
				if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null)
				{
					MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();						
				}
				
				GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk",1);
				
				
				
			}
			
		
		
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		
		
		if (on == 0) {
			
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

	/// <summary>
	/// Casts from HudCamera instead of the main camera, so it hits the objects seen by the HUD
	/// camera within 30 units. It returns an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit objekat;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out objekat, 30f)) {
			
			return objekat.transform.name;
			
			
		}
		
		
		return string.Empty;
		
		
	}
	
}
