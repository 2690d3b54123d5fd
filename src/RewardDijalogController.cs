/*
 * Runs a reward dialog that can hand over to a share or follow offer when it is dismissed.
 * Enabling plays sound 68, calls PustiZvukSaKasnjenjemFunkcija(37, 1f) and raises
 * Dialogs2DController.aktivanDijalog; disabling resets Time.timeScale to 1 and lowers the flag.
 * Close, OK and Escape (with Komunikacija.Chartboost false) all follow the same dismiss rule. If
 * either static offer flag is set, both are cleared and the share offer wins over the follow
 * offer; otherwise the dialogs close. Button hits come from a HUD-camera raycast on press and
 * release.
 */
using UnityEngine;

public class RewardDijalogController : MonoBehaviour {
	public TextMesh RewardTextMesh;
	public GameObject[] rewardObjekti;
	string rez2dKamera;
	/// <summary>
	/// Public and static; both offer flags are cleared on each dismiss that finds either one set.
	/// </summary>
	public static bool upaliFollowPonudePosle=false;
	public static bool upaliSharePonudePosle=false;
	string pom=string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		SoundController.soundController.PustiZvuk(68);
		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(37,1f);
		Dialogs2DController.aktivanDijalog = true;
	}

	void OnDisable(){
		// This restores normal game time whenever the dialog is disabled, whatever path disables
		// it.
		Time.timeScale = 1;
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
				if(upaliSharePonudePosle||upaliFollowPonudePosle){
					// Both flags are copied and cleared before the call, so the offer opens with
					// them already false. If both were set, only UpaliSharePonude runs and the
					// follow request is dropped. No UgasiDijaloge call is made on this path.
					bool smp=upaliSharePonudePosle;
					bool fmp=upaliFollowPonudePosle;
					upaliSharePonudePosle=false;
					upaliFollowPonudePosle=false;
					if(smp){
						ScreenFlowController.screenFlowController.UpaliSharePonude();
					}else if(fmp){
						ScreenFlowController.screenFlowController.UpaliFollowPonude();
					}
				}else{
					Dialogs2DController.dialogs2DController.UgasiDijaloge();
				}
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
		if (imeObjekta == "xDugmeRewardDijalog") {
			if(upaliSharePonudePosle||upaliFollowPonudePosle){
				bool smp=upaliSharePonudePosle;
				bool fmp=upaliFollowPonudePosle;
				upaliSharePonudePosle=false;
				upaliFollowPonudePosle=false;
				if(smp){
					ScreenFlowController.screenFlowController.UpaliSharePonude();
				}else if(fmp){
					ScreenFlowController.screenFlowController.UpaliFollowPonude();
				}
			}else{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}else if(imeObjekta == "OKDugme"){
			if(upaliSharePonudePosle||upaliFollowPonudePosle){
				bool smp=upaliSharePonudePosle;
				bool fmp=upaliFollowPonudePosle;
				upaliSharePonudePosle=false;
				upaliFollowPonudePosle=false;
				if(smp){
					ScreenFlowController.screenFlowController.UpaliSharePonude();
				}else if(fmp){
					ScreenFlowController.screenFlowController.UpaliFollowPonude();
				}
			}else{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}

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
