/*
 * Runs the first rating dialog: enabling it plays sound 68 and raises
 * Dialogs2DController.aktivanDijalog, and disabling it lowers the flag. Pointer press and release
 * are raycast from the HUD camera, and a click fires only when both hit the same object name. The
 * close, SadDugme and NormalDugme buttons close the dialogs, while HappyDugme calls
 * ScreenFlowController.UpaliRate2Dijalog instead. Escape closes the dialogs unless
 * Komunikacija.Chartboost is set, in which case it sends SkloniChartboost to the Komunikacija
 * object.
 */
using UnityEngine;

public class Rate1Dijalog : MonoBehaviour {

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
		}else if(imeObjekta == "SadDugme"){
			
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "NormalDugme"){
			
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "HappyDugme"){
			
			// Unlike the other buttons, this branch makes no UgasiDijaloge call of its own.
			ScreenFlowController.screenFlowController.UpaliRate2Dijalog();

			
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
		// The ray starts from the pointer position with 4.71 added to its z and is limited to 30
		// units. The nearest collider's name is returned, or an empty string when nothing is hit.
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
