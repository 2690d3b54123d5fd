/*
 * Runs the tutorial kitchen room. On enable it places the model and main camera from shared
 * settings, then each frame turns pointer input into actions. A press casts one ray through the
 * HUD camera and one through the main camera. A HUD hit whose name contains "Hrana" starts
 * dragging that food toward the mouth. Any other hit only counts as a click when the release hits
 * the same name. Dropping food close to the mouth plays sound and effects, adds energy over time
 * and applies potion effects, with fields such as rez2dKamera, pozMisaPocetna and poceoHrana
 * carrying press state into the drag and release frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class KitchenRoom2DControllerTutorial : MonoBehaviour {

	/// <summary>
	/// True while a food item follows the pointer. It is set on press and cleared on release, or in
	/// OnDisable, where the item is also put back.
	/// </summary>
	private bool poceoHrana; 
	/// <summary>
	/// Where the dragged item started. It is used to return the item after every drop and to place
	/// the eat effect.
	/// </summary>
	private Vector3 pocetnaPozHrana; 
	/// <summary>
	/// Distance on x/y in HUD world units from the mouth to the pointer. It is updated every drag
	/// frame and read on release, where under 0.85 counts as eaten.
	/// </summary>
	private float razdaljinaOdUsta; 
	private Transform hranaJedna;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public GameObject[] dugmiciZaGasenjePriscreenShootu;
	public GameObject efekatHrana;
	public KontrolaHraneNova kontrolaHrane;
	public Animator []tanjiriAnim;
	private bool neceDaJede;
	private bool prekoGranice; 
	private float brzinaKretanja=0f;
	/// <summary>
	/// Set true only when the dress-up room is opened from this room, and reset on every enable.
	/// </summary>
	public static  bool DressUpIzKuhinje;
	public Scene2dControllerTutorial scene2DController;
	public Scene3dControllerTutorial scene3dControllerTutorial;
	public Transform textBaloons;
	private int brojacHambureg;
	public static KitchenRoom2DControllerTutorial kitchenRoom2DController = null ;

	public EnergyControllerTutorial energyController;
	public GameObject loader;
	public Camera hudCamera;
	void PodesiModelIKameru()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}
	float granica=1;
	void PodesiModel()
	{
		scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKuhinjaSobaBaby ;
		scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabyKuhinjaSoba ;
		pozicijaUsta.localPosition = MainSetterController.pozicijaUstaKuhinjaSobaBaby;
		scene3dControllerTutorial.mainModelRotationGO.transform.eulerAngles = MainSetterController.RotacijaMainModelKuhinjaSoba ;
			
	}

	void PodesiKameruZaSobu()
	{
		Camera.main.transform.localPosition = MainSetterController.PozKamereKuhinjaSoba ;
		Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereKuhinjaSoba ;
		Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereKuhinjaSoba ;
	}


	/// <summary>
	/// Runs each time the room is shown. It plays at most one reaction animation, except right
	/// after a level-up screen, where it consumes that static flag and plays the level-up animation
	/// instead.
	/// </summary>
	void OnEnable()
	{
		DressUpIzKuhinje = false;
		RenderSettings.ambientLight = Color.white ;
		PodesiModelIKameru();
		if (!LevelUpEkran.posleLevelUp) 
		{
			PustiAnimacijuAkojeEnergijaSobePuna ();
		} else {
			LevelUpEkran.posleLevelUp=false;
			KontrolaEkranaHUDTut.animationControler.LevelUpAnim();
		}

		// Records the first kitchen visit. PlayerPrefs.Save in OnDisable writes it to disk.
		if(!PlayerPrefs.HasKey("prviputkuhinja")){			
			PlayerPrefs.SetString("prviputkuhinja", "sss");
		}
		
		energyController.kuhinjaTutorial.UpaliRukuMeda ();


		// Shows the third balloon child, which PoceoJeHranu hides again when a food drag begins.
		textBaloons.GetChild(2).gameObject.SetActive(true);
	}
	/// <summary>
	/// If the room is hidden mid-drag, the item is moved back to its start so it is not left at the
	/// last pointer position.
	/// </summary>
	void OnDisable()
	{
		PlayerPrefs.Save();
		if (poceoHrana == true) 
		{
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		StopCoroutine ("ZvukNaHranu");
		StopCoroutine ("IspitajDaLiJeKlik");
		KontrolaEkranaHUDTut.soundControler.ZaustaviSveZvuke ();
	}

	void Start()
	{
		// Caches the screen width. Every swipe check uses a fifth of it as the threshold, so a
		// 1080 px wide screen gives 216 px.
		Sirina = (float)Screen.width;
	}

	/// <summary>
	/// Outfit change takes priority over decor change. Each static flag is cleared before its
	/// animation, so a reaction plays once per change.
	/// </summary>
	void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		if (AnimationController.PromenioOutfit == true) {

			AnimationController.PromenioOutfit = false;

			KontrolaEkranaHUDTut.animationControler.PromenioOutfitAnim ();
		} else if (AnimationController.RadujeSeZbogPromeneDekora == true) {
			AnimationController.RadujeSeZbogPromeneDekora = false ;
			KontrolaEkranaHUDTut.animationControler.RadujeSeZbogPromeneDekoraAnim ();
		}

	}
	
	string rez2dKamera;
	string rez3dKamera;
	
	void Update()
	{
		// After PomeriLevo or PomeriDesno sets the look value to ±7, it moves 20% toward 0 every
		// frame and drives the head parameter. For 7 this goes 7, 5.6, 4.48 and so on, falling
		// under 0.2 after about 16 frames, when idle is played. The pace depends on the frame rate
		// because the factor is per frame.
		if (lerpujPogled == true) {
			PozicijaPogledaHranaTanjir = Mathf.Lerp (PozicijaPogledaHranaTanjir, 0f, 0.2f);
			avatarAnim.SetFloat ("PozicijaGlaveVodoravno", PozicijaPogledaHranaTanjir / -1.5f);
			avatarAnim.SetFloat ("PozicijaGlaveUspravno", -0.3f);
			if (Mathf.Abs (PozicijaPogledaHranaTanjir) < 0.2f) {
				lerpujPogled = false;	
				KontrolaEkranaHUDTut.animationControler.PustiIdle ("ZavrsioSaPogledomNaHranu");
			}
		}

		// On Escape, an open Chartboost overlay is closed first. Only when none is open and no
		// dialog is active is the energy state saved for leaving the game.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
			GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
		}else if(Dialogs2DController.aktivanDijalog==false){
				Debug.Log ("ugasi igricu iz Kuhinje");	
				EnergyController.energyController.ZapamtiNaIzlazuIzIgre();
			}
		}
		
		// Both ray results are kept in fields so the release frame can compare against them. The
		// HUD hit's name also gets the pressed-button animation.
		if (Input.GetMouseButtonDown (0)) {
			pozMisaPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
			// An empty HUD result means the press missed the HUD. 3D targets are only considered
			// when the sick flag is false.
			if(rez2dKamera == string.Empty && EnergyController.bolestanJe==false){
				if(rez3dKamera=="GlavaKol"){
					poceoGlava=true;
				}else if(rez3dKamera=="GlavaKol"){
					poceoSwipe = true;
				}else if(rez3dKamera == string.Empty){
					poceoSwipePrazno = true;
				}
			}else if(rez2dKamera.Contains("Hrana")){
				hranaJedna = GameObject.Find(rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				
				poceoHrana = true ;
				PoceoJeHranu();
			}
		}
		
		
		
		if (poceoHrana == true) 
		{
			// Keeps the dragged item under the pointer at depth 10 in front of the HUD camera.
			hranaJedna.position= hudCamera.ScreenToWorldPoint( new Vector3( Input.mousePosition.x , Input.mousePosition.y , 10 )) ;
			
			
			Vector2 poz1 = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector2 poz2 = new Vector2(hudCamera.ScreenToWorldPoint( Input.mousePosition).x,hudCamera.ScreenToWorldPoint( Input.mousePosition).y);
			
			float deltax = poz2.x-poz1.x;
			float deltay = poz2.y-poz1.y;
			
			
			// Drives the head from the pointer's offset to the mouth. The horizontal offset is
			// divided by -1.5 and the vertical offset by 1.5, so a pointer 1.5 units right of and
			// level with the mouth sets -1 and 0.
			razdaljinaOdUsta = Vector2.Distance(poz1,poz2);
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",deltax/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",deltay/1.5f);
			
		}
		
		
		
		// A food drag always ends in the eating check. Otherwise a click fires only when the
		// release hits the same object name as the press, so sliding off a button cancels it.
		// Swipe and head flags are checked before a 3D click.
		if (Input.GetMouseButtonUp (0)) {
			
			pozMisaKrajnja = Input.mousePosition;
			string rez2dKameraUpKit = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraUpKit = RaycastFunct3DCamera(Input.mousePosition);
			if(poceoHrana == true )
			{
				ZavrshioJeHranu();
				poceoHrana = false;
				
			}else{
				if(rez2dKamera==string.Empty && EnergyController.bolestanJe==false){
					if(poceoSwipe){
						ZavrshiSwipe();
					}else if(poceoSwipePrazno){
						ZavrshiSwipePrazno();
					}else if(poceoGlava){
						Glava();
					}else if(rez3dKamera==rez3dKameraUpKit){
						KlikNa3DObjekat(rez3dKameraUpKit);
					}
					
				}else if(rez2dKamera==rez2dKameraUpKit){
					KlikNa2DObjekat(rez2dKameraUpKit);
				}
			}
			// Always clears the pressed animation of the object stored at press time, whatever the
			// release hit.
			AnimacijaDugmeta(rez2dKamera,1);
		}
		
	}

	/// <summary>
	/// Only logs the direction. A horizontal move of more than a fifth of the screen width counts.
	/// </summary>
	void ZavrshiSwipePrazno()
	{
		poceoSwipePrazno = false;
		pozMisaKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa()==true){
			//desno idemo negativno
			if(pozMisaPocetna.x - pozMisaKrajnja.x >  Sirina/5.0f){

				Debug.Log ("Swipe Prazno LEVO");
			}else if(pozMisaPocetna.x - pozMisaKrajnja.x <  -Sirina/5.0f){
				Debug.Log ("Swipe Prazno DESNO");
			}
		}
	}

	/// <summary>
	/// Stops the idle wait and sets animation 37 on the avatar. It also hides the hint balloon
	/// shown in OnEnable. It finds the item again by the press name, so hranaJedna and
	/// pocetnaPozHrana match what Update already set.
	/// </summary>
	void PoceoJeHranu()
	{
		KontrolaEkranaHUDTut.animationControler.ZaustaviCekanje (0);
		
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		avatarAnim.SetInteger("BrojAnimacije",37);
		Debug.Log ("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
		textBaloons.GetChild(2).gameObject.SetActive(false);
		
		
		pocetnaPozHrana = hranaJedna.position;
	}

	/// <summary>
	/// Eaten when the pointer ends under 0.85 units from the mouth. With the mouth at (0,0) and
	/// release at (0.6,0.5), the distance is about 0.78, so the food is eaten. An eaten item is
	/// moved back to its slot before it is deactivated, so it sits there when shown again, and the
	/// effect appears at the slot. Either way the item returns to its start.
	/// </summary>
	void ZavrshioJeHranu()
	{
		Debug.Log ("razdaljina je: "+razdaljinaOdUsta);
		if(razdaljinaOdUsta < 0.85f ){
			
			PojeoHranuSaImenom(hranaJedna.name);
			
			hranaJedna.position = pocetnaPozHrana;
			
			
			KontrolaEkranaHUDTut.animationControler.JedeKrace();
			
			Debug.Log ("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
			
			efekatHrana.SetActive(true);
			efekatHrana.transform.position = pocetnaPozHrana ;
			hranaJedna.gameObject.SetActive(false);
			
			StartCoroutine("DodajEnergijuHraneTutorial");
		}else{
			KontrolaEkranaHUDTut.animationControler.PustiIdle("hrana");
			
			hranaJedna.position = pocetnaPozHrana;
			
			Debug.Log ("NijePojeoHranu");
		}
		neceDaJede=false;

	}

	/// <summary>
	/// Adds 20, 20, 20 and then 40, for 100 energy in total, spread over 1.2 + 1.2 + 1.2 + 1.5 =
	/// 5.1 seconds.
	/// </summary>
	IEnumerator DodajEnergijuHraneTutorial()
	{
		yield return new WaitForSeconds(1.2f);
		energyController.DodajEnergijuKuhinja (20);
		yield return new WaitForSeconds(1.2f);
		energyController.DodajEnergijuKuhinja (20);
		yield return new WaitForSeconds(1.2f);
		energyController.DodajEnergijuKuhinja (20);

		yield return new WaitForSeconds(1.5f);
		energyController.DodajEnergijuKuhinja (40);

	}
	/// <summary>
	/// Horizontal moves are tested before vertical ones, and both use the width-based threshold. A
	/// horizontal swipe that started on the head collider plays the head click animation. Other
	/// swipes only log.
	/// </summary>
	public void ZavrshiSwipe()
	{
		
		pozMisaKrajnja =  Input.mousePosition;
		poceoSwipe = false;
		if(pozMisaPocetna.x - pozMisaKrajnja.x >  Sirina/5.0f){
			
			if (rez3dKamera == "GlavaKol") {
				KontrolaEkranaHUDTut.animationControler.KlikNaGlavu();
			} else {
				Debug.Log ("Animacija:SwipeLevo");
			}
			
		}else if(pozMisaPocetna.x - pozMisaKrajnja.x <  -Sirina/5.0f){
			if (rez3dKamera == "GlavaKol") {
				KontrolaEkranaHUDTut.animationControler.KlikNaGlavu();
			} else {
				Debug.Log ("Animacija:SwipeDesno");
			}
		}else if(pozMisaPocetna.y - pozMisaKrajnja.y >  Sirina/5.0f){
			
			Debug.Log ("SWIPE DOLE");
		}else if(pozMisaPocetna.y - pozMisaKrajnja.y <  -Sirina/5.0f){
			Debug.Log ("SWIPE GORE");
		}
	}
	
	/// <summary>
	/// With on == 0, it stores the name in pom and sets "dugmePritisnuto" true on that object's
	/// Animator. Any other value clears it on the stored object, so each press must come before its
	/// release.
	/// </summary>
	void AnimacijaDugmeta( string arg,int on)
	{
		if (on == 0) {

			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>() != null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
			}	
		}
	}
	
	/// <summary>
	/// Name stored by the last press. It starts empty.
	/// </summary>
	string pom = string.Empty;
	
	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera's ray, or an
	/// empty string when nothing is hit. Callers treat empty as a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit ;
		
		
		
		Ray ray = hudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f );
		
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}	
		return string.Empty;
		
	}
	/// <summary>
	/// Same as the HUD cast but through the main camera, which the 3D model and room objects use.
	/// </summary>
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit ;
		
		
		
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f );
		
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}	
		return string.Empty;
		
	}
	/// <summary>
	/// Triggers "idiLevo" on every plate animator and moves the food control left. It then sets the
	/// look offset to 7, which Update eases back to 0. Animation 11 is used if any need flag (sick,
	/// bored, hungry, tired) is set, otherwise 71.
	/// </summary>
	void PomeriLevo()
	{
		for(int i =0 ;i <tanjiriAnim.Length;i++){
			tanjiriAnim[i].SetTrigger("idiLevo");
		}
		
		kontrolaHrane.StrelicaLevo();
		
		PozicijaPogledaHranaTanjir=7;
		
		if (EnergyController.bolestanJe ==true || EnergyController.smorenJe == true || EnergyController.gladanJe==true  || EnergyController.umoranJe==true) {
			avatarAnim.SetInteger ("BrojAnimacije", 11);
		} else {
			avatarAnim.SetInteger ("BrojAnimacije", 71);
		}
		
		
		lerpujPogled = true;
	}
	/// <summary>
	/// Mirror of PomeriLevo with "idiDesno", StrelicaDesno and a look offset of -7.
	/// </summary>
	void PomeriDesno()
	{
		
		for(int i =0 ;i <tanjiriAnim.Length;i++){
			tanjiriAnim[i].SetTrigger("idiDesno");
		}
		
		kontrolaHrane.StrelicaDesno();
		
		PozicijaPogledaHranaTanjir=-7;
		
		if (EnergyController.bolestanJe ==true || EnergyController.smorenJe == true || EnergyController.gladanJe==true  || EnergyController.umoranJe==true) {
			avatarAnim.SetInteger ("BrojAnimacije", 11);
		} else {
			avatarAnim.SetInteger ("BrojAnimacije", 71);
		}
		lerpujPogled = true;
	}
	
	bool lerpujPogled;
	
	private float PozicijaPogledaHranaTanjir;
	
	/// <summary>
	/// The ear colliders are matched by exact name and play reactions. Names that contain fridge or
	/// dresser text only log.
	/// </summary>
	void KlikNa3DObjekat(string imeObjekta)
	{
		Debug.Log ("Kuhinja Soba klika na : " + imeObjekta);
		if (imeObjekta == "UvoLevoKol") {
			KontrolaEkranaHUDTut.animationControler.KlikNaLevoUvo();
		} else if (imeObjekta == "UvoDesnoKol") {
			KontrolaEkranaHUDTut.animationControler.KlikNaDesnoUvo();
		} else if (imeObjekta.Contains("Frizider")) {
			Debug.Log("Pusti neki zvuk za frizider");
		}else if(imeObjekta.Contains("Komoda")) {
			Debug.Log("Pusti neki zvuk za komodicu");
		}
	}

	/// <summary>
	/// Dispatches on the exact button name. DnevnaSobaDugme and WatchVideosDugme do nothing. The
	/// bathroom button plays sound 0, hides the fourth balloon, switches both scene controllers to
	/// room 2 and then plays sound 29.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "DnevnaSobaDugme") {

		}
		
		else if (imeObjekta =="KupatiloSobaDugme") {
			KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
			textBaloons.GetChild(3).gameObject.SetActive(false);
			scene2DController.UkljuciSobu(2);
			scene3dControllerTutorial.UkljuciSobu(2);
			KontrolaEkranaHUDTut.soundControler.PustiZvuk(29);
		}
		
		else if (imeObjekta =="SpavacaSobaDugme") {
			
			ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
		}else if (imeObjekta =="LevelDugme") {
			
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		} else if (imeObjekta =="ScreenshotDugme"){
			TakeScreenshot();
		} else if (imeObjekta ==("SlikajSeDugme")) {
			
			ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu();
		}
		else if (imeObjekta =="CoinsHolderDugme") {
		
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}else if( imeObjekta =="SettingsDugme"){
			KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}else if(imeObjekta =="DressUpDugme"){
			
			DressUpIzKuhinje = true ;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu() ;
		} else if (imeObjekta == "DecorDugme") {
			ScreenFlowController.screenFlowController.UpaliDecorSobuKuhinju();
		}
		else if (imeObjekta == "WatchVideosDugme")   {
			
		} else if (imeObjekta == "BuyShopDugme"){
			Debug.Log ("klik na hud: BuyShopDugme "  );
			ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		} else if (imeObjekta == "FreeShopDugme"){
			Debug.Log ("klik na hud: FreeShopDugme "  );
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		} else if (imeObjekta =="RecordVideosDugme")  
		{
			KontrolaEkranaHUDTut.animationControler.PustiIdle("everyPlayRecord");
			EveryPlayController.everyPlayController.SnimanjeDugme();
		}  else if (imeObjekta == "PotionsDugme") {
			ScreenFlowController.screenFlowController.UpaliFrizider() ; 
		}else if (imeObjekta =="DiscountDugme"){
			ScreenFlowController.screenFlowController.UpaliSpecialOffer();
		}
		else if( imeObjekta =="OptionsDugme")
		{
			// Reads the options button's current state and passes the opposite, so each click
			// toggles it.
			if(GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState()){
				
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			} else {
				
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}
		}else if(imeObjekta=="GalleryDugme"){
			ScreenShotKontroler.screenShotKontroler.Galerija ();
		} else if (imeObjekta == "SkipDugme") {
			// SkipDugme only activates the loader object.
			loader.SetActive( true );
		}
	}
	
	public void Glava()
	{
	}
	
	Vector3 pozMisaPocetna;
	Vector3 pozMisaKrajnja;
	bool poceoSwipe;
	bool poceoSwipePrazno;
	bool poceoGlava;
	void TakeScreenshot()
	{
		ScreenShotKontroler.screenShotKontroler.Slikaj ();
	}
	
	
	private float Sirina;
	

	/// <summary>
	/// The first chain picks a sound played 0.2 s later: 70 for ordinary food and 73, 72, 71 or 79
	/// for potions 0 to 3. The second chain applies the effect.
	/// </summary>
	void PojeoHranuSaImenom(string ime)
	{
		

		if(ime.Contains("HranaDrinks")  || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")){
			KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(70,0.2f);
		}else if(  ime.Contains("HranaPotions0") ){
			KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(73,0.2f);
		} else if( ime.Contains("HranaPotions1")) {
			
			KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(72,0.2f);
		}else if (ime.Contains("HranaPotions2")){
			
			KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(71,0.2f);
		}else if (ime.Contains("HranaPotions3")) {
			KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(79,0.2f);
		} 
		
		Debug.Log ("PojeoHranuSaImenom " + ime); 
		
		if (ime.Contains ("HranaDrinks") || ime.Contains ("HranaFast") || ime.Contains ("HranaFruits") || ime.Contains ("HranaMeals") || ime.Contains ("HranaSweet") || ime.Contains ("HranaVeggies")) {
			// The text after the category prefix must be digits or int.Parse throws. For example,
			// "HranaMeals3" with Substring(10) gives "3", so soba is 3.
			int index = 0;
			int soba = 0;
			
			if (ime.Contains ("HranaDrinks")) {
				
				
				index = 0;
				soba = int.Parse (ime.Substring (11)); //predjimo zajedno sa HranaDrinks u broj i dohvatamo od 12 cifre tj . Broj sobe
			} else if (ime.Contains ("HranaFast")) {
				index = 1;
				soba = int.Parse (ime.Substring (9));
			} else if (ime.Contains ("HranaFruits")) {
				index = 2;
				soba = int.Parse (ime.Substring (11));
			}else if (ime.Contains ("HranaMeals")) {
				index = 3;
				soba = int.Parse (ime.Substring (10));
			}else if (ime.Contains ("HranaSweet")) {
				index = 4;
				soba = int.Parse (ime.Substring (10));
			}else if (ime.Contains ("HranaVeggies")) {
				index = 5;
				soba = int.Parse (ime.Substring (12));
			}
			Debug.Log("Upali kupatilo");
		} else if (ime == "HranaPotions2") {
			EnergyController.energyController.PopioPotionEnergijaSpavanje();
			if(Komunikacija.mainComunication!=null){
				Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioEnergyPotionKuhinja");
			}
		} else if (ime == "HranaPotions1") {
			EnergyController.energyController.PopioPotionHungry();
			if(Komunikacija.mainComunication!=null){
				Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioHungryPotionKuhinja");
			}
		} else if (ime == "HranaPotions0") {
			EnergyController.energyController.PopioPotionHealth();
			if(Komunikacija.mainComunication!=null){
				Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioHealthPotionKuhinja");
			}
		} else if (ime == "HranaPotions3") {
			EnergyController.energyController.PopioPotionSize();
		    PovecajModelNaDedaMraza();
			if(Komunikacija.mainComunication!=null){
				Komunikacija.mainComunication.LogujFlurryDogadjaj("PopioSizePotionKuhinja");
			}
		}
	}

	/// <summary>
	/// Stores 4 under "VelicinaPande" and saves at once so the reload reads it. After 2.3 s it
	/// loads the scene chosen for that size.
	/// </summary>
	void PovecajModelNaDedaMraza()
	{
		PlayerPrefs.SetInt("VelicinaPande",4);
		PlayerPrefs.Save();

		StartCoroutine("UcitajScenuZaDedu");
	}
	
	IEnumerator UcitajScenuZaDedu()
	{
		yield return new WaitForSeconds(2.3f);
		MainSetterController.UcitajOdgovarajucuScenuUzavisnostiOdVelicine();
	}


	/// <summary>
	/// True when either axis moved more than a fifth of the screen width in either direction. With
	/// a width of 1000, dx = 250 passes, and dx = 150 with dy = -210 also passes through the y
	/// test.
	/// </summary>
	bool IspitivanjeSvajpa()
	{
		if(pozMisaPocetna.x - pozMisaKrajnja.x >  Sirina/5.0f){
			
			return true;
		}else if(pozMisaPocetna.x - pozMisaKrajnja.x <  -Sirina/5.0f){
			
			return true;
		}else if(pozMisaPocetna.y - pozMisaKrajnja.y >  Sirina/5.0f){
			
			return true;
		}else if(pozMisaPocetna.y - pozMisaKrajnja.y <  -Sirina/5.0f){
			
			return true;
		}
		
		return false;
	}
}
