/*
 * Runs the level-up screen. On enable it halts sounds and avatar animations, plays a timed jingle
 * from a coroutine and blocks clicks for a few seconds. After that, tapping an unlock icon closes
 * the screen and opens the matching decor, dress-up or colouring screen. Each closing path goes
 * through SredePosleLevelUp, which sets posleLevelUp, re-enables level growth and returns to the
 * previous room. On disable it sends Reklame with LevelUp to Komunikacija and may show the adult
 * potion dialog.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour {

	public static LevelUpEkran levelUpEkran=null;

	public GameObject[] IkoniceLevelUp1;
	public GameObject[] IkoniceLevelUp2;
	public GameObject[] IkoniceLevelUp3;
	public TextMesh LevelUpEkranTekst1;
	public TextMesh LevelUpEkranTekst2;
	public TextMesh LevelUpEkranTekst3;
	public GameObject unlock1ButtonLevelUp;
	public GameObject unlock2ButtonLevelUp;
	public GameObject unlock3ButtonLevelUp;
	public TextMesh NovacTekst;
	public TextMesh LevelNumberLevelUpDesnoTxt;

	bool mozeKlik;

	/// <summary>
	/// Static flag set whenever either level-up screen closes.
	/// </summary>
	public static bool posleLevelUp;

	void OnEnable(){
		SoundController.soundController.ZaustaviSveZvuke();
		AnimationController.animationControler.UgasiSlushanje();
		AnimationController.animationControler.ZaustaviCekanje(1);
		LivingRoom2DController.livingRoom2DController.PrekiniMazenjeZbogLevelUp();
	
		mozeKlik=false;
		// RasteSad is cleared on read; when it was set, clicks wait 8 s and the jingle plays its
		// longer ending, otherwise clicks wait 4 s.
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

		ScreenFlowController.screenFlowController.PrikaziAdultPotionDialogPoPotrebi();
		SoundController.soundController.ZaustaviSveZvuke();


	}

	/// <summary>
	/// The main sequence takes 0.1+0.6+0.9+0.1+0.25+0.3+0.15+0.6+1.0 = 4.0 s, so its last sound
	/// lands as clicks unlock in the short case. drugiZvuk adds 9 s more, ending at 13 s, after the
	/// 8 s unlock. Sounds 67 and 83 are started with PustiLoop rather than PustiZvuk.
	/// </summary>
	IEnumerator PustiZvuk(bool drugiZvuk){
		yield return new WaitForSeconds(0.1f);
		SoundController.soundController.PustiZvuk(82);
		yield return new WaitForSeconds(0.6f);
		SoundController.soundController.PustiZvuk(70);
		yield return new WaitForSeconds(0.9f);
		SoundController.soundController.PustiZvuk(84);
		yield return new WaitForSeconds(0.1f);
		SoundController.soundController.PustiLoop(67);
		yield return new WaitForSeconds(0.25f);
		SoundController.soundController.PustiZvuk(85);
		yield return new WaitForSeconds(0.3f);
		SoundController.soundController.PustiLoop(83);
		yield return new WaitForSeconds(0.15f);
		SoundController.soundController.PustiZvuk(86);
		yield return new WaitForSeconds(0.6f);
		SoundController.soundController.PustiZvuk(66);
		yield return new WaitForSeconds(1.0f);
		SoundController.soundController.PustiZvuk(78); 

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

		// Escape closes the screen even before mozeKlik is set, unlike a tap.
		if(Input.GetKeyUp(KeyCode.Escape) && !Dialogs2DController.aktivanDijalog){
			
			SredePosleLevelUp();
			
		}

		//Kliktanje PC
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez2dKamHold=RaycastFunct2DCamera(Input.mousePosition);
			
			// Taps before OmoguciKlik runs are dropped, though the press animation still plays.
			if(rez2dKamera==rez2dKamHold && mozeKlik){
				KlikNa2DObjekat(rez2dKamHold);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	/// <summary>
	/// Clears the avatar's sleep flag and saves ne under OstavljenDaSpava in PlayerPrefs.
	/// </summary>
	void ProbudiPandu(){
		BedRoom2DController.spavaAvatar=false;
		PlayerPrefs.SetString("OstavljenDaSpava","ne");
	}

	void KlikNa2DObjekat(string imeObjekta){

		// Sound 0 plays here for every tap, and SredePosleLevelUp plays it again.
		SoundController.soundController.PustiZvuk(0);

		// Icon names are grouped per room. Each group wakes the avatar, closes the screen through
		// SredePosleLevelUp, then sets lastSelectedRoom and opens that room's decor screen, so
		// lastSelectedRoom changes after UpaliPrethodnuSobu has already run.
		if(imeObjekta=="1.Wall_LivingRoom" || imeObjekta=="2.GameConsoles_LivingRoom" || imeObjekta=="3.Easels_LivingRoom" || imeObjekta=="4.Floor_LivingRoom" || imeObjekta=="5.Carpet_LivingRoom" || imeObjekta=="21.LivingRoom_Set"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.lastSelectedRoom=ScreenFlowController.roomEnum.LivingRoom;
			ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
			
		}else if(imeObjekta=="6.Wall_KitchenRoom" || imeObjekta=="7.TableCloths_KitchenRoom" || imeObjekta=="8.Refrigirators_KitchenRoom" || imeObjekta=="9.Window_KitchenRoom" || imeObjekta=="10.KitchenDesks_KitchenRoom" || imeObjekta=="22.KitchenRoom_Set"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.lastSelectedRoom=ScreenFlowController.roomEnum.KitchenRoom;
			ScreenFlowController.screenFlowController.UpaliDecorSobuKuhinju();
			
		}else if(imeObjekta=="11.Wall_BathRoom" || imeObjekta=="12.Tiles_BathRoom" || imeObjekta=="13.Carpet_BathRoom" || imeObjekta=="14.Mirror_BathRoom" || imeObjekta=="15.Tub_BathRoom" || imeObjekta=="23.BathRoom_Set"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.lastSelectedRoom=ScreenFlowController.roomEnum.BathRoom;
			ScreenFlowController.screenFlowController.UpaliDecorSobuKupatilo();
			
		}else if(imeObjekta=="16.Wall_BedRoom" || imeObjekta=="17.Sheets_BedRoom" || imeObjekta=="18.Lamps_BedRoom" || imeObjekta=="19.Bed_BedRoom" || imeObjekta=="20.Decoration_BedRoom" || imeObjekta=="24.BedRoom_Set"){
			SredePosleLevelUp();
			ScreenFlowController.lastSelectedRoom=ScreenFlowController.roomEnum.BedRoom;
			ScreenFlowController.screenFlowController.UpaliDecorSobuSpavacu();
			
		}else if(imeObjekta=="25.Hats_DressUP" || imeObjekta=="26.Eyes_DressUP" || imeObjekta=="27.Glasses_DressUP" || imeObjekta=="28.Costumes_DressUP" || imeObjekta=="29.Mittens_DressUP" || imeObjekta=="30.Outfits_DressUP" || imeObjekta=="31.Beards_DressUP"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.lastSelectedRoom=ScreenFlowController.roomEnum.LivingRoom;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu();
			
		}else if(imeObjekta=="32.ColoringBook"){
			
			ProbudiPandu();
			SredePosleLevelUp();
			ScreenFlowController.screenFlowController.UpaliBojanke();
			
		}else if(!Dialogs2DController.aktivanDijalog){

			SredePosleLevelUp();
			
		}

	}

	/// <summary>
	/// Shared closing step: sets posleLevelUp, plays sound 0, lets LevelController raise the level
	/// again and returns to the previous room.
	/// </summary>
	void SredePosleLevelUp(){
		posleLevelUp=true;
		SoundController.soundController.PustiZvuk(0);
		LevelController.levelController.OmoguciPovecanjeLevela();
		ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
	}

	/// <summary>
	/// Release clears the bool on the object stored in pom at press time, even if the pointer ended
	/// elsewhere.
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
