/*
 * Runs the second rating dialog: on enable it plays sound 68 and raises
 * Dialogs2DController.aktivanDijalog, and on disable it lowers the flag. Buttons are chosen by a
 * HUD-camera raycast on press and release, and a click is handled only when both hit the same
 * name. YesDugme sends RazneFunkcije with the argument "RateUS" to the Komunikacija object if one
 * exists, then closes the dialogs. The close and NoDugme buttons, and Escape with
 * Komunikacija.Chartboost false, just close them.
 */
using UnityEngine;

public class Rate2Dijalog : MonoBehaviour {

	string rez2dKamera;

	string pom=string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){

		SoundController.soundController.PustiZvuk(68);
		Dialogs2DController.aktivanDijalog = true;
	}
	
	void OnDisable(){
		Dialogs2DController.aktivanDijalog = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		
		//detekcija taca za 2d scenu
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp (0)) {
			string jdugme = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == jdugme) {
				KlikNa2DObjekat(jdugme);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	//funkcija za rukovanje klikom na 2d objekte
	void KlikNa2DObjekat(string imeObjekta){
		SoundController.soundController.PustiZvuk(0);
		if (imeObjekta == "xDugme") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "YesDugme"){
			// A missing Komunikacija object only skips the message; the dialogs still close.
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","RateUS");
			}
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "NoDugme"){
			
			Dialogs2DController.dialogs2DController.UgasiDijaloge();

		}
		
		
		
		
	}
	
	/// <summary>
	/// With on equal to 0, arg is stored in pom and dugmePritisnuto is set true on that object if
	/// it exists and has an Animator. Any other value clears the flag on the object named by pom.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	
	
	
	
	
	//funkcija za raycast
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
