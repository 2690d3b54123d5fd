/*
 * Drives an overwrite dialog whose buttons are found by a HUD-camera raycast on press and on
 * release, with a click counted only when both hit the same object name. Only YesDugme calls
 * SaveGameEkranController.saveGameEkranController.OverWrajtuj. Every recognised button, and Escape
 * when Komunikacija.Chartboost is false, then closes the dialogs through Dialogs2DController.
 */
using UnityEngine;

public class OverWriteDijalog : MonoBehaviour {

	string rez2dKamera;

	string pom=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage ("SkloniChartboost");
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
			// OverWrajtuj runs before UgasiDijaloge, so the overwrite is requested while this
			// dialog is still active.
			SaveGameEkranController.saveGameEkranController.OverWrajtuj();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "NoDugme"){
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
		// After 4.71 is added to the point's z, the ray is cast at most 30 units. The nearest
		// hit's name is returned, or an empty string when nothing is hit.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
