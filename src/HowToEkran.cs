/*
 * Handles input on the how-to-play screen. Each frame, Update checks Escape and the left mouse
 * button, and raycasts from the HUD camera to find the named object under the pointer. A button
 * action runs only when press and release hit the same object. The pressed name is kept between
 * frames in rez2dKamera and pom, so the press animation is switched off on release for the object
 * that was pressed.
 */
using UnityEngine;

public class HowToEkran : MonoBehaviour {

	string rez2dKamera;
	string pom=string.Empty;

	
	void Start () {

	
	}

	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			
				if(Komunikacija.Chartboost){
					if(GameObject.Find("Komunikacija")!=null){
						GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
					}
				}else if(GameObject.Find("2ToTiredDialog")==null){
					ScreenFlowController.screenFlowController.UpaliSettings();
				}
			
		}
		
		//Kliktanje PC
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez2dKamHold=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez2dKamHold){
				KlikNa2DObjekat(rez2dKamHold);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}



	void KlikNa2DObjekat(string imeObjekta){

		if(imeObjekta=="xDugmeHowToPlay"){

			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();

		}else if(imeObjekta=="TutorijalDugme"){
			
			Debug.Log("TutorijalDugme");
			SoundController.soundController.PustiZvuk(0);
			// Clears the notification flag before loading the scene at build index 11.
			Komunikacija.moguNotifikacije=false;
			Application.LoadLevel(11);

		}

	}

	void AnimacijaDugmeta(string arg, int on){

		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}

	}

	string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}else{
			return string.Empty;
		}

	}

}
