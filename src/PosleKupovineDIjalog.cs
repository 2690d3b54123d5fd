/*
 * Runs a simple acknowledgement dialog that raises Dialogs2DController.aktivanDijalog while
 * enabled and lowers it when disabled. Its close and OK buttons, and Escape when
 * Komunikacija.Chartboost is false, all close the dialogs through UgasiDijaloge. Buttons are found
 * by a HUD-camera raycast on press and on release, and a click counts only when both hit the same
 * object name.
 */
using UnityEngine;

public class PosleKupovineDIjalog : MonoBehaviour {

	string rez2dKamera;

	string pom=string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		// The flag is a shared static, so whichever of these dialogs last runs OnEnable or
		// OnDisable decides its value.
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
			// A press and a release over nothing both give an empty string, which matches and
			// calls the click handler with no button name.
			if (rez2dKamera == jdugme) {
				KlikNa2DObjekat(jdugme);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	//funkcija za rukovanje klikom na 2d objekte
	void KlikNa2DObjekat(string imeObjekta){
		SoundController.soundController.PustiZvuk(0);
		if (imeObjekta == "xDugmePosleKupovine") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "OKDugme"){
			
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		
	}
	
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
