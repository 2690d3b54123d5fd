/*
 * Runs a pause menu for the mini games. On enable it plays the frost sound and shows frost on the
 * main camera. On disable it tells the controller of the current scene to unpause and removes the
 * frost. Update handles Back and the buttons through a press-and-release raycast. The resume paths
 * restore Time.timeScale, re-enable the HUD and deactivate this object, which runs OnDisable.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public AudioSource KlikZvuk;
	string rez;

	string pom=string.Empty;
	
	public GameObject HUD;
	public GameObject sveMaster;
	public GameObject sveMasterTut;
	public GameObject loader;
	
	public AudioSource mraz;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnEnable()
	{
		

		if(mraz!=null)
		{
			mraz.Play();
		}
		
		Camera.main.GetComponent<FrostAnimation>().PrikaziFrost();
	}
	
	void OnDisable()
	{
		
		// Only scenes with build index 3 or 26 get an Odpauziraj message, each sent to its own
		// named object; other scenes get none.
		if(Application.loadedLevel == 3)
		{
			
			GameObject.Find("Kontrola").SendMessage("Odpauziraj");
			
		}
		else if(Application.loadedLevel == 26)
		{
			
			GameObject.Find ("HolderTapTheColor").SendMessage("Odpauziraj");
			
		}
		
		Camera.main.GetComponent<FrostAnimation>().SkloniFrost();
		
	}


	// Update is called once per frame
	void Update () {

		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{

			// While Chartboost is flagged, Back only asks Komunikacija to dismiss it and leaves
			// the menu open.
			if(!Komunikacija.Chartboost)
			{
			
				// Back reopens the HUD and hides this menu, resetting Time.timeScale like the
				// Resume buttons.
				Time.timeScale = 1f;
				HUD.SetActive(true);			
				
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
			rez = RaycastFunct (Input.mousePosition);

			if (rez != string.Empty) 
			{
				AnimacijaDugmeta(rez,0);

			}



			
		} else if (Input.GetMouseButtonUp (0)) {


			if(rez!=string.Empty)
			{

				string mc = RaycastFunct (Input.mousePosition);

				// A button acts only when the release hits the same object as the press.
				if (rez == mc) 
				{

				

					// Restart resets Time.timeScale before reloading the scene.
					if (mc == "RestartDugme") {
						
						KlikZvuk.Play();
						
						Time.timeScale = 1f;
						Application.LoadLevel(Application.loadedLevel);
					} else if (mc == "ExitDugme") {	
						// Time is restored before the loader is shown, so the next scene does not
						// start paused.
						KlikZvuk.Play();
						Time.timeScale = 1f;
						
						
						loader.SetActive(true);
						
					} else if (mc == "ResumeDugme") {	
						
						KlikZvuk.Play();
						
						Time.timeScale = 1f;
						
						
						HUD.SetActive(true);			
						
						gameObject.SetActive(false);
						
					} else if (mc == "ResumeDugme1") {	
						
						// Behaves the same as ResumeDugme.
						KlikZvuk.Play();
						
						Time.timeScale =1f;
						
						HUD.SetActive(true);			
						
						gameObject.SetActive(false);
						
						
					} else if (mc == "HowToDugme") {	
						
						// Swaps the menu contents for the tutorial without closing the pause menu.
						KlikZvuk.Play();
						
						sveMasterTut.SetActive(true);
						sveMaster.SetActive(false);
					}

					else if (mc == "SoundOnOffDugme")  {
						
						// The sound toggles only when the MiniGamesSoundButton instance and its
						// component both exist, but the click sound plays either way.
						if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null)
						{
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();						
						}
						
						KlikZvuk.Play();
						
					}
				
				}
				
				
			}

					// Runs on each release after a non-empty press, whether or not a button action
					// fired.
					AnimacijaDugmeta(rez, 1);

				
				
				
			}
		
	
	}
	

	
	/// <summary>
	/// With on == 0, stores the name in pom and sets dugmePritisnuto; any other value clears it on
	/// the stored name, not on arg. A missing object or Animator is skipped.
	/// </summary>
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
	/// Casts from the main camera and returns the name of the first object hit within 30 units, or
	/// an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit objekat;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out objekat, 30f)) {

			
			return objekat.transform.name;
			
			
		}
		
		
		return string.Empty;
		
		
	}
	
	
}
