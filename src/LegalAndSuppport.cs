/*
 * Drives the legal and support screen. Update turns a press and release on the same named object
 * into a button action, and Escape either dismisses an open Chartboost view through the
 * Komunikacija object or returns to settings. The contact, privacy and credits buttons each send
 * RazneFunkcije with a string key to the Komunikacija object, while the FAQ button calls PozoviFaq
 * on its Komunikacija component; every button plays sound 0 first.
 */
using UnityEngine;

public class LegalAndSuppport : MonoBehaviour {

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
			
			}else{
				ScreenFlowController.screenFlowController.UpaliSettings();
			}
			
		}

		//Kliktanje PC
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez2dKamHold=RaycastFunct2DCamera(Input.mousePosition);
			
			// Comparing the release hit with the press hit cancels a click when the pointer slides
			// off the button; a release over nothing gives an empty name, which matches no button.
			if(rez2dKamera==rez2dKamHold){
				KlikNa2DObjekat(rez2dKamHold);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}


	void KlikNa2DObjekat(string imeObjekta){

		if(imeObjekta=="xDugmeLegalAndSupport"){

			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();

		}else if(imeObjekta=="ContactDugme"){

			SoundController.soundController.PustiZvuk(0);

			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","ContactUs");
			}

		}else if(imeObjekta=="PrivacyDugme"){

			SoundController.soundController.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PrivacyPolicy");
			}

		}else if(imeObjekta=="CreditsDugme"){

			SoundController.soundController.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","Credits");
			}

		} else if(imeObjekta=="FAQDugme"){
			SoundController.soundController.PustiZvuk(0);
			
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PozoviFaq();
			}
			
		}

	}

	/// <summary>
	/// When on is 0, the name is stored in pom and dugmePritisnuto is set; any other value clears
	/// it on the stored name and ignores arg.
	/// </summary>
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
	
	/// <summary>
	/// Casts a 3D physics ray from the HUD camera through the pointer, up to 30 units, and returns
	/// the hit object's name or an empty string.
	/// </summary>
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
