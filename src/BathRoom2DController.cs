/*
 * Runs one room screen of the game. OnEnable places the shared 3D model and camera for this room,
 * loads a four-slot integer array from PlayerPrefsX, refreshes badges and tutorial hands from
 * static EnergyController flags, and picks an entry animation. OnDisable saves that array and puts
 * VrataWcParrent back where Awake found it. Update turns mouse input into actions: a press
 * raycasts through the HUD camera and then the main camera, and a release on the same object
 * dispatches to KlikNa2DObjekat or KlikNa3DObjekat. Delayed coroutines read drziPristisnuto, which
 * press sets and release clears, to tell a hold from a swipe or a tap.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class BathRoom2DController : MonoBehaviour{ 
	public static BathRoom2DController bathRoom2DController = null;

	//UI
	private float granica = 0.5f;

	/// <summary>
	/// Tutorial hands and a button; the PaliGasi methods switch the hands on and off from the
	/// static EnergyController flags.
	/// </summary>
	public GameObject rukaTutwcSign,rukaTutPranjeZuba,skipSleepDugme;
	public TextMesh potionDugmeText;

	[HideInInspector]public GameObject[] dugmiciZaGasenjePriscreenShootu;

	/// <summary>
	/// Four counters persisted under the "kolicinaNamirnicaPotions" key; this class only reads and
	/// changes slot 2, which is shown on potionDugmeText and spent by SkipSleepDugme.
	/// </summary>
	private int[] kolicinaNamirnicaPotions=new int[4];
	/// <summary>
	/// Names of the objects hit on the last press; string.Empty means no hit. Release compares them
	/// with the names hit at release, so a click counts only if press and release land on the same
	/// object.
	/// </summary>
	private string rez2dKamera,rez3dKamera;
	/// <summary>
	/// drziPristisnuto is true from press to release; the swipe coroutines read it after their
	/// delay to tell whether the pointer is still held.
	/// </summary>
	private bool PoceoSwipePrazno=false,OnemoguciKlik=false,drziPristisnuto=false;
	/// <summary>
	/// While pisaTrenutno or kakiTrenutno is set, door grabbing, empty-area holds and 2D clicks are
	/// blocked, and leg clicks take another branch; both are cleared on every enable and disable.
	/// </summary>
	private bool PoceoStomak=false,pisaTrenutno=false, kakiTrenutno=false;
	/// <summary>
	/// Set when a press hits "Vrata"; while true, Update drags VrataWcParrent along x after the
	/// pointer. The next release clears it.
	/// </summary>
	private bool uhvacenaVrata=false;
	/// <summary>
	/// Request that Update slide VrataWcParrent toward krajnjaPozVrata or back to pocPozVrata. Each
	/// is cleared once its target is reached.
	/// </summary>
	private bool spustiZavesu=false,podigniZavesu=false;
	/// <summary>
	/// Press position and a later sample; their difference against Sirina / 5 decides whether a
	/// gesture is a swipe.
	/// </summary>
	private Vector3 PozicijaMisPocetna=new Vector3(),	PozicijaMisKrajnja=new Vector3(),PozicijaKlika=new Vector3();
	/// <summary>
	/// Screen width in pixels, captured in Start; one fifth of it is the swipe distance on both
	/// axes.
	/// </summary>
	private float Sirina;

	/// <summary>
	/// pocPozVrata is captured in Awake; krajnjaPozVrata is x = 6.9, which is also the upper clamp
	/// of the drag in Update.
	/// </summary>
	private Vector3 pocPozVrata=new Vector3(),krajnjaPozVrata=new Vector3();

	/// <summary>
	/// Set when a hold on empty space outlasts 0.3 seconds; the next release clears it and plays
	/// the "PratioGlavom" idle.
	/// </summary>
	private bool pratiGlavom=false;

	//povratak iz dress upa
	public static bool DressUpIzKupatilo=false;

	//idle anim trenutka
	private float brzinaKretanja=0;
	/// <summary>
	/// Not read or written by any method here.
	/// </summary>
	private bool prekoGranice=false;
	private int brojac=0;

	/// <summary>
	/// Moved per model in PodesiModel; Update measures the pointer offset from its world position
	/// to drive the head-follow parameters.
	/// </summary>
	public Transform pozicijaUsta;
	// Use this for initialization
	void OnEnable () {
		// Enable sequence: effects are cleared, flags reset, model and camera placed, then the
		// entry animation is chosen, so the animation starts on a model already in place.
		MainSetterController.PogasiEffectsPotionsParrent();

		DressUpIzKupatilo=false;
		pisaTrenutno = false;
		kakiTrenutno = false;
		spustiZavesu=false;
		podigniZavesu=false;
		RenderSettings.ambientLight=Color.white;

		PodesiModelIKameru();

		// Puts the door back at the position captured in Awake. Unity calls Awake before the first
		// OnEnable, so pocPozVrata is already set here.
		Scene3dController.scene3dController.VrataWcParrent.transform.position=pocPozVrata;
		krajnjaPozVrata=new Vector3(6.9f,0,0);

		MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKupatilo.SetActive(true);

		// The present checks come first, and && stops at the first one that returns true. If
		// either returns true, no entry animation is picked here.
		if(!MainSetterController.GiveUserChristmasPresentIfNedded()&&!MainSetterController.GiveUserNewYearPresentIfNedded()){
			// posleLevelUp is reset as soon as it is read, so the level-up or present animation
			// plays on one entry only.
			if(!LevelUpEkran.posleLevelUp){
				PustiAnimacijuAkojeEnergijaSobePuna();
			}else{
				LevelUpEkran.posleLevelUp=false;
				if(AnimationController.animationControler.igraZaChristmas){
					AnimationController.animationControler.DrziPoklon();
				}else{
					AnimationController.animationControler.LevelUpAnim();
				}
			}
		}
		///// Notifikacije
		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorKupatilo();
///// Notifikacije

		if (!PlayerPrefs.HasKey("prviputkupatilo") && !pisaTrenutno & !kakiTrenutno) {//ako prvi put igra igricu
			PlayerPrefs.SetString("prviputkupatilo", "ss");
		}
		// Button setup runs as a coroutine 0.05 seconds after enabling, not inside OnEnable
		// itself.
		StartCoroutine("PodesiDugmice");
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		PodesiBrojPotiona();
		// The sign's "SignIsMoving" animation follows pishkiMuSe.
		BathRoomItemController.bathRoomItemController.WcSign.GetComponent<Animator>().SetBool("SignIsMoving",EnergyController.pishkiMuSe);
		SoundController.soundController.PustiZvuk(0);
		// PaliGasiRukuWcSign calls PaliGasiTusAnim, and both call PaliGasiRukuPranjeZuba, so this
		// one call already refreshes all three indicators. The two calls after it repeat that
		// work.
		PaliGasiRukuWcSign();
		PaliGasiTusAnim();
		PaliGasiRukuPranjeZuba();
	}
	IEnumerator PodesiDugmice(){//zabranaKlika
		yield return new WaitForSeconds(0.05f);
		MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();
	}
	/// <summary>
	/// The shower animation shows only when prljavJe is set and pishkiMuSe is not.
	/// </summary>
	public void PaliGasiTusAnim(){
		if(EnergyController.pishkiMuSe == false){
			BathRoomItemController.bathRoomItemController.AnimTusParrent.SetActive(EnergyController.prljavJe);
		}else{
			BathRoomItemController.bathRoomItemController.AnimTusParrent.SetActive(false);
		}
		PaliGasiRukuPranjeZuba();
	}
	public void PaliGasiRukuWcSign(){
		rukaTutwcSign.SetActive(EnergyController.pishkiMuSe);
		PaliGasiTusAnim();
		PaliGasiRukuPranjeZuba();
	}
	/// <summary>
	/// Only one tutorial hand is meant to show at a time: pishkiMuSe wins, then prljavJe, and the
	/// tooth-brushing hand appears only when both are false and prljaviZubi is true.
	/// </summary>
	public void PaliGasiRukuPranjeZuba(){
		if(EnergyController.pishkiMuSe == true || EnergyController.prljavJe==true){
			rukaTutPranjeZuba.SetActive(false);
		}else{
			rukaTutPranjeZuba.SetActive(EnergyController.prljaviZubi);
		}
	}

	/// <summary>
	/// Writes the counters back and calls PlayerPrefs.Save so the change reaches disk when the room
	/// closes.
	/// </summary>
	void OnDisable() {
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		pisaTrenutno = false;
		kakiTrenutno = false;
		PlayerPrefs.Save();

		if(MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKupatilo!=null && MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKupatilo.activeInHierarchy){
			MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaKupatilo.SetActive(false);
		}
		if(Scene3dController.scene3dController.VrataWcParrent.transform!=null){
			Scene3dController.scene3dController.VrataWcParrent.transform.position = pocPozVrata;
		}
		SoundController.soundController.ZaustaviSveZvuke();
	}
	/// <summary>
	/// Reloads from PlayerPrefsX, so the label shows the stored value. If the key is missing,
	/// GetIntArray returns four zeros; writing them back creates the key.
	/// </summary>
	void PodesiBrojPotiona(){
		kolicinaNamirnicaPotions=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		potionDugmeText.text=kolicinaNamirnicaPotions[2].ToString();
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}
	void PodesiModelIKameru(){
		PodesiModel ();
		PodesiKameruZaSobu();
	}
	/// <summary>
	/// Chooses position, scale and mouth offset by the loaded scene index; the baby and boy scenes
	/// share one position. If no index matches, the model keeps its old position and scale, but its
	/// rotation is still zeroed below.
	/// </summary>
	void PodesiModel(){
		MainModelController.mainModelController.gameObject.SetActive(true);
		int sceneIndex=Application.loadedLevel;

		if(sceneIndex==MainSetterController.babySanta_MainScene_Index){
			Scene3dController.scene3dController.mainModelPositionGO.transform.position=MainSetterController.PozMainModelKupatiloSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale=MainSetterController.ScaleBabyKupatiloSoba;
			pozicijaUsta.localPosition=MainSetterController.pozicijaUstaKupatiloSobaBaby;

		}else if(sceneIndex == MainSetterController.boySanta_MainScene_Index){
			Scene3dController.scene3dController.mainModelPositionGO.transform.position=MainSetterController.PozMainModelKupatiloSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale=MainSetterController.ScaleBoyKupatiloSoba;
			pozicijaUsta.localPosition=MainSetterController.pozicijaUstaKupatiloSobaBoy;

		}else if(sceneIndex == MainSetterController.manSanta_MainScene_Index){
			Scene3dController.scene3dController.mainModelPositionGO.transform.position=MainSetterController.PozMainModelKupatiloSobaMan;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale=MainSetterController.ScaleManKupatiloSoba;
			pozicijaUsta.localPosition=MainSetterController.pozicijaUstaKupatiloSobaMan;

		}else if(sceneIndex == MainSetterController.granpaSanta_MainScene_Index){
			Scene3dController.scene3dController.mainModelPositionGO.transform.position=MainSetterController.PozMainModelKupatiloSobaGranpa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale=MainSetterController.ScaleGranpaKupatiloSoba;
			pozicijaUsta.localPosition=MainSetterController.pozicijaUstaKupatiloSobaGranpa;
		}
		Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles=Vector3.zero;
	}
	/// <summary>
	/// Sets the camera's local position, field of view and world rotation from the room's stored
	/// values.
	/// </summary>
	void PodesiKameruZaSobu(){
		Scene3dController.scene3dController.mainCamera.transform.localPosition=MainSetterController.PozKamereKupatiloSoba;
		Scene3dController.scene3dController.mainCamera.fieldOfView=MainSetterController.fieldOfViewKamereKupatiloSoba;
		Scene3dController.scene3dController.mainCamera.transform.eulerAngles=MainSetterController.RotacijaKamereKupatiloSoba;
	}
	/// <summary>
	/// Captures the door's starting position once, before any OnEnable moves it.
	/// </summary>
	void Awake () {
		pocPozVrata=Scene3dController.scene3dController.VrataWcParrent.transform.position;
	}
	void Start () {
		Sirina = Screen.width;
	}
	
	/// <summary>
	/// Picks the entry animation in priority order: an outfit change, then a decor change, then
	/// full room energy (exactly 100), then the default idle. The two static flags are cleared when
	/// used, so each reaction plays once.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna(){
		if(AnimationController.PromenioOutfit==true){
			AnimationController.PromenioOutfit = false;
			AnimationController.animationControler.PromenioOutfitAnim();
		}else if(AnimationController.RadujeSeZbogPromeneDekora==true){
			AnimationController.RadujeSeZbogPromeneDekora = false;
			AnimationController.animationControler.RadujeSeZbogPromeneDekoraAnim();
		}else if(EnergyController.energyController.VratiEnergijuKupatilo()==100){
			AnimationController.animationControler.PustiIdle("promenaSobe");
		}else{
			AnimationController.animationControler.PustiIdle("KupatiloSoba - Idle");
		}		
	}
	
	// Update is called once per frame
	void Update () {
		#region KLIK ZA CHRISTMAS IGRU
		// While igraZaChristmas is on, a press that misses "Poklonce:Poklon" returns at once and
		// skips the rest of Update for that frame. A hit ends the mode, opens the reward dialog
		// and falls through, so the same press also goes through normal click handling below.
		if(Input.GetMouseButtonDown(0) && AnimationController.animationControler.igraZaChristmas){
			string rezObjekat=RaycastFunct3DCamera(Input.mousePosition);
			if(rezObjekat.Equals("Poklonce:Poklon")){
				AnimationController.animationControler.igraZaChristmas=false;
				ScreenFlowController.screenFlowController.UpaliRewardDijalog("IgraZaChristmasPoklon");
				AnimationController.animationControler.UkljuciDodatneStvariZaDnevnuIKupatiloSobuKadaZavrsiIgraZaChristmas();
			}else{
				return;
			}
		}
		#endregion
		#region POMERANJE ZAVESE ZA WC
		// Moves the door toward its target at 15 world units per second and keeps loop sound 9
		// playing while it moves.
		if(spustiZavesu && !podigniZavesu){
			Scene3dController.scene3dController.VrataWcParrent.transform.position=Vector3.MoveTowards(Scene3dController.scene3dController.VrataWcParrent.transform.position,krajnjaPozVrata,Time.deltaTime*15.0f);	
			SoundController.soundController.PustiLoop(9);
		}else if(!spustiZavesu && podigniZavesu){
			Scene3dController.scene3dController.VrataWcParrent.transform.position=Vector3.MoveTowards(Scene3dController.scene3dController.VrataWcParrent.transform.position,pocPozVrata,Time.deltaTime*15.0f);
			SoundController.soundController.PustiLoop(9);
		}
		// Within 0.01 units of a target the matching flag is cleared. Because of the else-if, only
		// spustiZavesu is cleared while the door sits at krajnjaPozVrata.
		if(Vector3.Distance(Scene3dController.scene3dController.VrataWcParrent.transform.position,krajnjaPozVrata)<0.01f){
			spustiZavesu=false;
		}else if(Vector3.Distance(Scene3dController.scene3dController.VrataWcParrent.transform.position,pocPozVrata)<0.01f){
			podigniZavesu=false;
		}
		#endregion
		#region POMERANJE VRATA ZA WC
		if (uhvacenaVrata) {
			// Maps the pointer's screen x to world x at depth 71.058 in front of the main camera.
			// The result is clamped to 0..6.9, so a pointer mapping to 8.2 leaves the door at 6.9;
			// y and z are forced to 0.
			Vector3 vrat =  Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,0,71.058f));
			float posref=vrat.x;
			Debug.Log("vrata su uhvacena pozicija x pre clampa je "+posref);
			posref=Mathf.Clamp(posref,0f,6.9f);
			Debug.Log("vrata su uhvacena pozicija x je "+posref);
			Scene3dController.scene3dController.VrataWcParrent.transform.position=new Vector3(posref,0,0);
		}
		#endregion
		// Escape first sends "SkloniChartboost" to the "Komunikacija" object when
		// Komunikacija.Chartboost is set. Otherwise, if no dialog is open, EnergyController saves
		// state through ZapamtiNaIzlazuIzIgre.
		if (Input.GetKeyUp (KeyCode.Escape))	{
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				if(!Dialogs2DController.aktivanDijalog){
					Debug.Log("ugasi igricu iz Kuhinje");
					EnergyController.energyController.ZapamtiNaIzlazuIzIgre();
				}
			}
		}

		//ZA GLEDANJE KLIKA
		if (Input.GetMouseButtonDown (0) && OnemoguciKlik == false) {
			AnimationController.animationControler.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			Debug.Log("---->GetMouseButtonDown");
			// HUD objects take priority: 3D targets are checked only when the HUD raycast hit
			// nothing. Otherwise the HUD button plays its pressed animation.
			if (rez2dKamera == string.Empty) {
				Debug.Log("---->rez2dKamera prazno");
				Debug.Log("---->rez3dKamera = "+rez3dKamera);
				// Stomach and head presses start their check coroutines only when bolestanJe is
				// false. Door grabbing is blocked by the two toilet flags.
				if (rez3dKamera == "StomakKol" && !EnergyController.bolestanJe) {
					StartCoroutine ("ProveriSwipeStomaka");
					drziPristisnuto = true;
				} else if (rez3dKamera == "GlavaKol" && !EnergyController.bolestanJe) {
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				} else if (rez3dKamera == "Vrata" && !pisaTrenutno && !kakiTrenutno) {
					Debug.Log("---->Vrata GetMouseButtonDown ");
					uhvacenaVrata = true;
				}else if (rez3dKamera == string.Empty || rez3dKamera=="Tepih") {
					if(!pisaTrenutno && !kakiTrenutno && !EnergyController.bolestanJe && !AnimationController.zabranaKlika){
						StartCoroutine ("ProveriSwipePrazno");
						drziPristisnuto = true;
					}
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp (0) && OnemoguciKlik == false) {		
			PozicijaMisKrajnja = Input.mousePosition; 
			string rez2dKameraOu=RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraOu=RaycastFunct3DCamera (Input.mousePosition);
			// Cleared before anything else, so a coroutine still waiting out its delay sees the
			// pointer as released and takes its tap branch.
			drziPristisnuto = false;
			// Uses the press-time result, so a press that began on the HUD never reaches the 3D
			// branches. The else-if chain lets only one outcome run: stomach, door release, empty
			// swipe, head follow, then a plain 3D click only if the same name was hit at both
			// ends.
			if (rez2dKamera == string.Empty) {
				if(PoceoStomak && !EnergyController.bolestanJe){	 
					ZavrsiStomakGolicanje ();
				}else if(uhvacenaVrata){
					uhvacenaVrata=false;
				}else if(PoceoSwipePrazno){
					ZavrshiSwipePrazno();
				}else if(pratiGlavom && !EnergyController.bolestanJe){
					pratiGlavom=false;
					AnimationController.animationControler.PustiIdle("PratioGlavom");
				//preskace klika ako je zavrsio PoceoSwipePrazno
				}else if (rez3dKamera == rez3dKameraOu) {
					KlikNa3DObjekat(rez3dKameraOu);
				}
			}else {
				// A 2D click needs the same button at press and release, but the button's release
				// animation runs either way.
				if(rez2dKamera==rez2dKameraOu && !pisaTrenutno && !kakiTrenutno){
					KlikNa2DObjekat(rez2dKameraOu);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
		//SALJE PODATKE O POZICIJI RUKU I GLAVE MODELU
		if(drziPristisnuto && !EnergyController.bolestanJe){
			//pozicija usta modela
			Vector2 pozUst=new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			//pozicija prsta u svetu
			Vector3 poz3d=Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
			// Offset of the finger from the mouth; it mixes the HUD camera's world space with
			// pozicijaUsta's world position.
			Vector2 pozHand=new Vector2(poz3d.x,poz3d.y);
			float xHand=pozHand.x-pozUst.x;
			float yHand=pozHand.y-pozUst.y;
			// Scaled by 1/1.5, and x is negated: a finger 3 units right and 1.5 up sets
			// PozicijaGlaveVodoravno to -2 and PozicijaGlaveUspravno to 1.
			MainModelController.mainModelController.GetComponent<Animator>().SetFloat("PozicijaGlaveVodoravno",xHand/-1.5f);
			MainModelController.mainModelController.GetComponent<Animator>().SetFloat("PozicijaGlaveUspravno",yHand/1.5f);
		}
	}
	
	/// <summary>
	/// Waits 0.3 seconds, then samples the pointer. A swipe goes to ZavrshiSwipePrazno; a pointer
	/// still held starts head following, with BrojAnimacije 11 if any of the four EnergyController
	/// state flags is set and 71 if none is.
	/// </summary>
	IEnumerator ProveriSwipePrazno() {		
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja=Input.mousePosition;
		if (IspitivanjeSvajpa() ) {
			ZavrshiSwipePrazno();
			
		} else {
			if (drziPristisnuto) {
				// glavom anim
				pratiGlavom=true;
				AnimationController.animationControler.ZaustaviCekanje(0);
				if(EnergyController.bolestanJe || EnergyController.smorenJe || EnergyController.gladanJe || EnergyController.umoranJe){
					MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije",11);
				}else{
					MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije",71);
				}
				Debug.Log ("Drzi Pritisnuto na Prazno");
			}
		}
		Debug.Log("ProveriSwipePrazno");
	}
	/// <summary>
	/// Checks only the horizontal distance; a vertical swipe passes IspitivanjeSvajpa but reaches
	/// neither branch here.
	/// </summary>
	void ZavrshiSwipePrazno() {
		PoceoSwipePrazno=false;
		PozicijaMisKrajnja=Input.mousePosition; 
		if (IspitivanjeSvajpa() ) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				Debug.Log ("Swipe Prazno LEVO");

			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
				Debug.Log ("Swipe Prazno DESNO");
			}
		}
	}
	#region PovucanjeStomaka
	/// <summary>
	/// After 0.3 seconds, a swipe does nothing and a pointer still held calls PoceoStomakGolicanje.
	/// A quick tap is handled on release by KlikNa3DObjekat, which sees drziPristisnuto false.
	/// </summary>
	IEnumerator ProveriSwipeStomaka() {
		yield return new WaitForSeconds (0.3f);
		PozicijaMisKrajnja=Input.mousePosition; 
		if (IspitivanjeSvajpa() ) {
		} else {
			if (drziPristisnuto) {
				PoceoStomakGolicanje();
			}
		}
	}
	#endregion
	#region PovucanjeGlave
	/// <summary>
	/// Uses a shorter 0.2 second delay. A horizontal swipe either way, or a release before the
	/// delay ends, calls KlikNaGlavu; a vertical swipe does nothing. "GlavaKol" has no branch in
	/// KlikNa3DObjekat, so the release does not trigger a second reaction.
	/// </summary>
	IEnumerator ProveriSwipeGlave() {
		yield return new WaitForSeconds (0.2f);
		PozicijaMisKrajnja=Input.mousePosition;
		if (IspitivanjeSvajpa() ) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				Debug.Log ("Swipe SAMAR LEVO");
				AnimationController.animationControler.KlikNaGlavu();
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
				Debug.Log ("Swipe SAMAR DESNO");
				AnimationController.animationControler.KlikNaGlavu();
			}
		}else{
			if(!drziPristisnuto){	
				AnimationController.animationControler.KlikNaGlavu();
			}else if (drziPristisnuto) {
				PoceoStomakGolicanje();
			}
		}
	}
	#endregion
	void PoceoStomakGolicanje(){

	}
	void ZavrsiStomakGolicanje () {

	}
	
	
	/// <summary>
	/// Opens the toilet room only while pishkiMuSe is set; otherwise it only logs.
	/// </summary>
	void SaljiGaNaPisanjeIliSranjeAkoMoze(){
		if(EnergyController.pishkiMuSe ){
			ScreenFlowController.screenFlowController.UpaliSobuKlonja();
		}else{
			Debug.Log("Ne moze u wc");
		}
	}
	/// <summary>
	/// "Wc_Znak" is checked before zabranaKlika and bolestanJe, so the sign works even when other
	/// clicks are blocked. With clicks allowed and bolestanJe set, any other name shows bubble 7;
	/// with zabranaKlika set, nothing happens.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta){
		if(imeObjekta == "Wc_Znak"){
			SaljiGaNaPisanjeIliSranjeAkoMoze();

		}else if(AnimationController.zabranaKlika==false && !EnergyController.bolestanJe){
			if(imeObjekta=="LeftHandColider" && !EnergyController.bolestanJe){
				AnimationController.animationControler.UdaracLevaRuka();

			}else if(imeObjekta=="RightHandColider" && !EnergyController.bolestanJe){
				AnimationController.animationControler.UdaracDesnaRuka();
			}else if(imeObjekta=="StomakKol"){
				// Runs only for a tap, since a hold has already gone through the coroutines. The
				// threshold defaults to the baby value when no scene index matches.
				if(!drziPristisnuto){
					int sceneIndex=Application.loadedLevel;
					float granicaZaStomak=MainSetterController.stomakGranicaKupatiloBaby;
					if(sceneIndex==MainSetterController.babySanta_MainScene_Index){
						granicaZaStomak=MainSetterController.stomakGranicaKupatiloBaby;
					}else if(sceneIndex == MainSetterController.boySanta_MainScene_Index){
						granicaZaStomak=MainSetterController.stomakGranicaKupatiloBoy;
					}else if(sceneIndex == MainSetterController.manSanta_MainScene_Index){
						granicaZaStomak=MainSetterController.stomakGranicaKupatiloMan;
					}else if(sceneIndex == MainSetterController.granpaSanta_MainScene_Index){
						granicaZaStomak=MainSetterController.stomakGranicaKupatiloGranpa;
					}
					// ProveriPozStomaka returns 1000 on a miss, so anything above 999 ends the
					// click. With a threshold of 1.2, a hit at y = 1.5 plays the tickle animation
					// and a hit at y = 0.8 calls KlikNaStomak.
					float pozY=ProveriPozStomaka(Input.mousePosition);
					if(pozY>999){
						return;
					}
					if(pozY>granicaZaStomak){
						AnimationController.animationControler.PustiAnimGolickanje();
					}else{
						AnimationController.animationControler.KlikNaStomak();
					}
				}

			}else if(imeObjekta=="UvoLevoKol"){
				AnimationController.animationControler.KlikNaLevoUvo();
			}else if(imeObjekta=="UvoDesnoKol"){
				AnimationController.animationControler.KlikNaDesnoUvo();
			}else if(imeObjekta=="NogaDesnaKol"){
				// Legs react normally when neither toilet flag is set. With only kakiTrenutno set,
				// the timed coroutine runs; with pisaTrenutno set, nothing happens.
				if(!pisaTrenutno && !kakiTrenutno){
					AnimationController.animationControler.KlikNaDesnuNogu();
				}else if(kakiTrenutno && !pisaTrenutno){ 
					StartCoroutine(DesnaNogaDokKaki());
				}
			}else if(imeObjekta=="NogaLevaKol"){
				if(!pisaTrenutno && !kakiTrenutno){ 
					AnimationController.animationControler.KlikNaLevuNogu();
				}else if(kakiTrenutno && !pisaTrenutno){ // ako je kaki a ne pisa
					StartCoroutine(LevaNogaDokKaki());
				}
			}else if(imeObjekta=="XMasSolja"){
			}else if(imeObjekta.Contains("Lavaboi")){
				ScreenFlowController.screenFlowController.PranjeZubaSoba();
			}else if(imeObjekta.Contains("_kada")){
				ScreenFlowController.screenFlowController.KupanjeSoba();
			}
		}else if(AnimationController.zabranaKlika==false && EnergyController.bolestanJe){
			Bubbles2DController.bubbles2DController.UpaliBubble(7);
		}
	}
	/// <summary>
	/// Plays the leg reaction, then calls Sranje 0.3 seconds later.
	/// </summary>
	IEnumerator DesnaNogaDokKaki(){
		AnimationController.animationControler.KlikNaDesnuNoguDokKaki();
		yield return new WaitForSeconds(0.3f);
		AnimationController.animationControler.Sranje();				
	}
	IEnumerator LevaNogaDokKaki(){
		AnimationController.animationControler.KlikNaLevuNoguDokKaki();
		yield return new WaitForSeconds(0.3f);
		AnimationController.animationControler.Sranje();				
	}
	/// <summary>
	/// Dispatches HUD button names. Names not listed are ignored.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "SkipSleepDugme"){
			// With slot 2 above zero, one unit is spent and saved at once, before the sleep effect
			// and animation. At zero, the shop entry type is set to BathRoom before UpaliFrizider
			// opens the shop.
			if(kolicinaNamirnicaPotions[2]>0){
				SoundController.soundController.PustiZvuk(78);//KlikNaHranu
				Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);	
				Scene2dController.scene2DController.pogasiSveDugmiceZaSkipSleep();
				EnergyController.energyController.PijeSleepNapitakIzAjncera();
				AnimationController.animationControler.KadPijeNapitak();
			}else{
				SoundController.soundController.PustiZvuk(0);//KlikNaDugme
				ScreenFlowController.potionShop_EntryType=ScreenFlowController.PotionShop_EntryType.BathRoom;
				ScreenFlowController.screenFlowController.UpaliFrizider();
				/*nema dovoljno potiona*/
			}
			// Runs after both branches, so the label follows the stored count, for example 3
			// becoming 2 after a drink.
			PodesiBrojPotiona();
		}else if(imeObjekta == "DnevnaSobaDugme"){
			ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
		}else if(imeObjekta == "KuhinjaSobaDugme"){
			ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
		}else if(imeObjekta == "KupatiloSobaDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
		}else if(imeObjekta == "SpavacaSobaDugme"){
			ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
		}else if(imeObjekta == "JelkicaSobaDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			ScreenFlowController.screenFlowController.UpaliJelkaScenu();
		}else if(imeObjekta == "LevelDugme"){
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}else if(imeObjekta == "ScreenshotDugme"){
			SoundController.soundController.PustiZvuk(3);//KlikNaPozadinskuMuziku i camera  pa KlikNa_Fotoaparat
			Debug.Log("klik na hud: ScreenshotDugme ");
			TakeScreenshot();				
		}else if(imeObjekta == "SlikajSeDugme"){
			ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu();
		}else if(imeObjekta == "CoinsHolderDugme"){
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}else if(imeObjekta == "SettingsDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}else if(imeObjekta == "MiniGamesDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			ScreenFlowController.screenFlowController.UpaliMiniGames();
		}else if(imeObjekta == "DressUpDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			// Set before the screen switch so the flag is already true when the dress-up screen
			// opens.
			DressUpIzKupatilo=true;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu();
		}else if(imeObjekta == "DecorDugme"){
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			ScreenFlowController.screenFlowController.UpaliDecorSobuKupatilo();
		}else if(imeObjekta == "WatchVideosDugme"){
			AnimationController.animationControler.UgasiSlushanje();
		}else if(imeObjekta == "RecordVideosDugme"){
			AnimationController.animationControler.UgasiSlushanje();
			AnimationController.animationControler.PustiIdle("everyPlayRecord");
			EveryPlayController.everyPlayController.SnimanjeDugme();
		}else if(imeObjekta == "BuyShopDugme"){
			ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		}else if(imeObjekta == "FreeShopDugme"){
			/*Free ShopDugme Dugme je povezano sa CoinsHolder Dugmetom */
			SoundController.soundController.PustiZvuk(0);//KlikNaDugme
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();			
		}else if(imeObjekta == "DiscountDugme"){
			ScreenFlowController.screenFlowController.UpaliSpecialOffer();
		}else if(imeObjekta == "TusAnimParrent"){
			ScreenFlowController.screenFlowController.KupanjeSoba();
		}else if(imeObjekta == "OptionsDugme"){
			// Toggles the options menu by passing the opposite of its current open state.
			if(GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState()){
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			}else{
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}

		}else if(imeObjekta == "GalleryDugme"){
			ScreenShotKontroler.screenShotKontroler.Galerija();
			/* Gallery Dugme je povezano sa SlikajSeDugme*/		
		}else if(imeObjekta == "MisijeDugme"){
			/* Otvara meni sa tabovima */
			ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		}
	}
	void TakeScreenshot() {
		ScreenShotKontroler.screenShotKontroler.Slikaj();
	}
	
	/// <summary>
	/// Shows the badge with the count in its child at index 1 when the count is positive, and hides
	/// it otherwise. VratiNoveStvariDressUp is called once for the test and again for the text.
	/// </summary>
	public void PodesiNotifikacijeNovihStvariDressUp(){
		if(MainSetterController.mainSetterController.VratiNoveStvariDressUp()>0){
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild(1).GetComponent<TextMesh>().text=MainSetterController.mainSetterController.VratiNoveStvariDressUp().ToString();
		}else{
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(false);
		}
	}
	void PodesiNotifikacijeNovihStvariDecorKupatilo(){
		if(MainSetterController.mainSetterController.VratiNoveStvariDecorKupatilo()>0){
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text=MainSetterController.mainSetterController.VratiNoveStvariDecorKupatilo().ToString();
		}else{
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(false);
		}
	}
	/// <summary>
	/// True when the pointer moved more than a fifth of the screen width on either axis; width is
	/// used for the vertical test too. With width 1000, the limit is 200: moving from (500,300) to
	/// (250,320) gives dx 250 and returns true, while exactly 200 returns false.
	/// </summary>
	bool IspitivanjeSvajpa() {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Name of the button last pressed, kept so release clears the pressed state on that same
	/// button even if the pointer moved off it.
	/// </summary>
	string pom=string.Empty;
	/// <summary>
	/// on == 0 sets "dugmePritisnuto" on the named object's Animator, and any other value clears it
	/// on the stored name. A missing object or Animator is skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",true);
			}
		} else {
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool ("dugmePritisnuto",false);
			}
		}
	}
	/// <summary>
	/// Raycasts from the HUD camera up to distance 30 and returns the hit object's name. Callers
	/// use string.Empty as the no-hit signal.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray, out hit,30) ) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
	/// <summary>
	/// Uses Camera.main with no distance limit and returns string.Empty on a miss.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		ray = Camera.main.ScreenPointToRay (tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray, out hit) ) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
	/// <summary>
	/// Returns the world y of the hit point from Scene3dController's camera, or 1000 as a miss
	/// value that KlikNa3DObjekat tests with &gt; 999.
	/// </summary>
	float ProveriPozStomaka(Vector3 tach){
		RaycastHit hit;
		Ray ray;
		ray = Scene3dController.scene3dController.mainCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray, out hit,30)) {
			return hit.point.y;
		} else {
			return 1000f;
		}
	}
}
