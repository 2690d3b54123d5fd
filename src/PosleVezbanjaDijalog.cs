/*
 * Shows a dialog whose PlayGamesDugme button calls ScreenFlowController.UpaliMiniGames and then
 * closes the dialogs. Its close button, and Escape with Komunikacija.Chartboost false, only close
 * them. A HUD-camera raycast finds the button by name on press and on release, and a click is
 * handled only when both names agree. Enabling and disabling the component set and clear the
 * shared Dialogs2DController.aktivanDijalog flag.
 */
using UnityEngine;

public class PosleVezbanjaDijalog : MonoBehaviour {

	string rez2dKamera;

	string pom=string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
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
		if (imeObjekta == "xDugmePosleVezbanja") {
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}else if(imeObjekta == "PlayGamesDugme"){
			
			// UpaliMiniGames is called before UgasiDijaloge, so this dialog is still open when the
			// next screen is requested.
			ScreenFlowController.screenFlowController.UpaliMiniGames();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();

		}
		
	}
	
	/// <summary>
	/// The release call ignores arg and clears the flag on the object named by pom, which is the
	/// name saved on press.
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
