/*
 * Runs the level-up screen used after the maximum level. Like LevelUpEkran, it stops avatar
 * animations, plays a timed jingle, holds clicks for 4 or 8 s and closes through
 * SredePosleLevelUp. Unlike it, this screen does not stop other sounds on enable, uses its own
 * icon names and leaves lastSelectedRoom untouched. It sets the shared LevelUpEkran.posleLevelUp
 * flag, and on disable only sends Reklame with LevelUp to Komunikacija.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranPosleMaxLevela : MonoBehaviour {

	public static LevelUpEkranPosleMaxLevela levelUpEkranPosleMaxLevela;
	public TextMesh LevelUpNumberPosleNekogNiovaTXT;

	bool mozeKlik;

	void OnEnable(){

		AnimationController.animationControler.UgasiSlushanje();
		AnimationController.animationControler.ZaustaviCekanje(1);
		LivingRoom2DController.livingRoom2DController.PrekiniMazenjeZbogLevelUp();
		
		mozeKlik=false;
		// RasteSad is cleared on read; when it was set, clicks wait 8 s and the jingle plays its
		// longer ending.
		if(ScreenFlowController.RasteSad){
			ScreenFlowController.RasteSad=false;
			Invoke("OmoguciKlik",8.0f);
			StartCoroutine("PustiZvuk",true);
		}else{
			Invoke("OmoguciKlik",4.0f);
			StartCoroutine("PustiZvuk",false);
		}
	}

	void OnDisable(){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("Reklame","LevelUp");
				}
	}



	/// <summary>
	/// The main part lasts 0.1+0.8+1.45+0.3+0.3+0.3 = 3.25 s, ending before the 4 s unlock;
	/// drugiZvuk adds 9 s, ending near 12.25 s.
	/// </summary>
	IEnumerator PustiZvuk(bool drugiZvuk){
		yield return new WaitForSeconds(0.1f);
		SoundController.soundController.PustiZvuk(41);
		yield return new WaitForSeconds(0.8f);

		SoundController.soundController.PustiZvuk(93);
		yield return new WaitForSeconds(1.45f);

		SoundController.soundController.PustiZvuk(42);
		yield return new WaitForSeconds(0.3f);

		SoundController.soundController.PustiZvuk(43);
		yield return new WaitForSeconds(0.3f);

		SoundController.soundController.PustiZvuk(44);
		yield return new WaitForSeconds(0.3f);

		SoundController.soundController.PustiZvuk(37);
		
		if(drugiZvuk){
			
			
			yield return new WaitForSeconds(2.0f);
			SoundController.soundController.PustiZvuk(40);
			yield return new WaitForSeconds(4.0f);
			SoundController.soundController.PustiZvuk(36);
			yield return new WaitForSeconds(3.0f);
			SoundController.soundController.PustiZvuk(5);
		}
		

		
	}
	
	void OmoguciKlik(){
		Debug.Log("sad moze");
		mozeKlik=true;
	}

	string rez2dKamera;
	string pom=string.Empty;

	void Update () {
		
		// Escape closes the screen without checking for an open dialog or mozeKlik.
		if(Input.GetKeyUp(KeyCode.Escape)){
			
			SredePosleLevelUp();
			
		}

		//Kliktanje PC
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez2dKamHold=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez2dKamHold && mozeKlik){
				KlikNa2DObjekat(rez2dKamHold);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	/// <summary>
	/// Clears the avatar's sleep flag and saves ne under OstavljenDaSpava.
	/// </summary>
	void ProbudiPandu(){
		BedRoom2DController.spavaAvatar=false;
		PlayerPrefs.SetString("OstavljenDaSpava","ne");
	}

	/// <summary>
	/// Each tap plays sound 0, and SredePosleLevelUp then plays it again.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		
		
		SoundController.soundController.PustiZvuk(0);

		// Icon groups map to the living room, kitchen, bathroom, bedroom, dress-up and colouring
		// screens; each group closes the screen first and then opens its target.
		if(imeObjekta=="0.ZidDnevna" || imeObjekta=="1.KonzolaGames" || imeObjekta=="2.Platna"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
			
		}else if(imeObjekta=="3.Prozor" || imeObjekta=="4.Frizider" || imeObjekta=="5.KuhinjskiElementi"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliDecorSobuKuhinju();
			
		}else if(imeObjekta=="6.WcSolje" || imeObjekta=="7.Ogledalo"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliDecorSobuKupatilo();
			
		}else if(imeObjekta=="8.Krevet" || imeObjekta=="9.Lampe" || imeObjekta=="18.ProzorSpavaca"){
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliDecorSobuSpavacu();
			
		}else if(imeObjekta=="10.Kape" || imeObjekta=="11.Naocare" || imeObjekta=="12.Skinovi" || imeObjekta=="13.Kostimi" || imeObjekta=="14.Oci" || imeObjekta=="15.Outfit" || imeObjekta=="16.BradeBrkovi"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliDressUpSobu();
			
		}else if(imeObjekta=="17.Bojankice"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliBojanke();
			
		}else{
			
			SredePosleLevelUp();
			
		}
		
	}
	
	/// <summary>
	/// Writes the flag on LevelUpEkran, so both screens share one posleLevelUp.
	/// </summary>
	void SredePosleLevelUp(){
		LevelUpEkran.posleLevelUp=true;
		SoundController.soundController.PustiZvuk(0);
		LevelController.levelController.OmoguciPovecanjeLevela();
		ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
	}

	/// <summary>
	/// Release resets the object named at press time.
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
