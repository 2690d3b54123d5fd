/*
 * Runs the tutorial living-room scene. On enable it places the character model and camera for the
 * loaded level, loads a four-entry int array and shows the first tutorial hint, and on disable it
 * saves that array back. Each frame, Update turns left-button press and release into raycast hits
 * from the HUD camera and the main camera. A hit goes either to the button handlers in
 * KlikNa2DObjekat or to the body-part handlers in KlikNa3DObjekat. A still hold on the StomakKol
 * collider starts petting through a short coroutine, and while petting (or while uhvacenoPerce is
 * true) Update samples the pointer every 0.1 s to start the animation or schedule its end. Static
 * flags such as mazisGa, pratiIgracku and golickasGaPercetom share this state with other scripts,
 * and the delayed-stop coroutines are started and stopped by string name so that fresh movement
 * can cancel a pending stop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LivingRoom2DControllerTutorial : MonoBehaviour {

	//////////PERCE//////////////

  	public static bool drziPerce;
  	private bool perceAktivno;
  	/// <summary>
  	/// When true, Update runs the tickling branch, which takes precedence over the mazisGa petting
  	/// branch.
  	/// </summary>
  	private bool uhvacenoPerce;
  	
	/// <summary>
	/// Replaced in OnEnable by the array stored under "kolicinaNamirnicaPotions" and written back
	/// under the same key in OnDisable.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];

	/// <summary>
	/// PodesiModel sets this per character variant; its world y plus 1.7 is the upper limit of the
	/// zone where pointer movement counts as petting or tickling.
	/// </summary>
	public Transform pozicijaUsta;
	/// <summary>
	/// PodesiModel sets this per character variant, together with pozicijaUsta.
	/// </summary>
	public Transform pozicijaGrudi;

	
	
	
	
	/////////////////////////////////////
	//////////////FUNKCIONALNOST///////
	private bool  OnemoguciKlik;
	/// <summary>
	/// True from a press on StomakKol until the next release; the swipe coroutines read it after
	/// their delays to tell a hold from a tap.
	/// </summary>
	private bool  drziPristisnuto;

	/// <summary>
	/// Set by PoceoStomakGolicanje; on release it makes Update end petting instead of treating the
	/// release as a click.
	/// </summary>
	private bool PoceoStomak;
	/// <summary>
	/// On release it is checked right after PoceoStomak, and when true the release goes to
	/// ZavrsiSwipePrazno.
	/// </summary>
	private bool PoceoSwipePrazno;

	/// <summary>
	/// Set by ProveriSwipePrazno when the press is still held after 0.3 s; on release it returns
	/// the model to the "PratioGlavom" idle.
	/// </summary>
	private bool pratiGlavom;
	
	/// <summary>
	/// Static so other scripts can read it; OnEnable and OnDisable both clear it, and any release
	/// that began on a HUD object ends it.
	/// </summary>
	public static bool pratiIgracku;
	public static bool usaoUTopZonuZaSkakanje;
	/// <summary>
	/// True while the tickling animation runs; the delayed stop coroutine and
	/// PrekiniMazenjeZbogLevelUp clear it.
	/// </summary>
	public static bool golickasGaPercetom;

	private Vector3 pocetnaPozicijaPerceta = new Vector3 (10000f,10000f,10000f);

	/// <summary>
	/// Pointer position at press time; the swipe tests measure the gesture from here to
	/// PozicijaMisKrajnja.
	/// </summary>
	private Vector3 PozicijaMisPocetna;
	/// <summary>
	/// Refreshed at release and again inside each coroutine after its delay, so the swipe tests see
	/// where the pointer is at that moment.
	/// </summary>
	private Vector3 PozicijaMisKrajnja;
	
	/// <summary>
	/// The press-time hit names are kept in fields so that the release can compare them with fresh
	/// hits and count a click only when press and release hit the same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;   	

	/// <summary>
	/// Captured once in Start. A swipe needs a fifth of the width on either axis and a vertical
	/// swipe needs a tenth of the height; for example, a width of 1000 gives 200 px.
	/// </summary>
	private float Sirina,Visina;

	
	/////////////////////////////////
	///Drzanje Percete

	Vector3 prevPos = new Vector3(0f, 0f, 0f);

	/////////////////////////

	public static bool DressUpIzDnevne;


	/////////////////////////

	private Komunikacija kom;

	/////////////////////////



	////Tutorial///
	public DnevnaSobaTutorijal dnevnaSobaTutorial;
	/// <summary>
	/// Its children are tutorial hints: child 0 is shown in OnEnable and child 1 is hidden when
	/// KuhinjaSobaDugme is pressed.
	/// </summary>
	public Transform textBaloons;



	///////////////////////++Samar sa vrhovima///////////////////////////////////
	float vreme = 0;
	
	/// <summary>
	/// Counts the moving 0.1 s samples. It is tested before it is incremented, so the enter
	/// animation starts on the third moving sample (0, 1, then 2 &gt; 1). It is reset to 0 whenever
	/// a stop is scheduled.
	/// </summary>
	int brzagolic = 0;

	/// <summary>
	/// Set when the tickling enter animation starts; the delayed stop plays the exit animation only
	/// if it is still set.
	/// </summary>
	bool aktivnaAnimGolicanjePercetom = false;
	bool swipeNagore = false;

	/// <summary>
	/// True while ZaustaviAnimacijuGolickanjePercetom is waiting, so Update does not start a second
	/// one; it is cleared when that coroutine finishes or is stopped.
	/// </summary>
	bool korutinaStartovana = false;

	/// <summary>
	/// Petting counterpart of aktivnaAnimGolicanjePercetom; ZaustaviAnimacijuGolickanje calls
	/// KrajAnimacijaMazenje only when it is true.
	/// </summary>
	bool aktivnaAnimMazenja = false;
	/// <summary>
	/// Petting counterpart of korutinaStartovana: true while ZaustaviAnimacijuGolickanje is
	/// pending.
	/// </summary>
	bool prekidAnimMazenja = false;
	/////////////////////++End Samar sa vrhovima/////////////////////////////////


	//////////////////////                     /////////////////////////////
	public Scene2dControllerTutorial scene2DController;
    public Scene3dControllerTutorial scene3dControllerTutorial;

    /// <summary>
    /// Activated when SkipDugme is pressed.
    /// </summary>
    public GameObject loader;

    private string mouseButtonDownSelfieModeObjectname = string.Empty;
    ////////////////////////////                     ////////////////////////////




    public static bool mazisGa = false;

    /// <summary>
    /// Name of the last pressed button. AnimacijaDugmeta stores it on press and uses it on release,
    /// so the release clears the button that was pressed, not the one under the pointer.
    /// </summary>
    private string pom = string.Empty;

    ///////////PAUZA GLOBAL ALARM////////////////
    private bool pauza = true;
    
    /// <summary>
    /// mainCamera rays find body and room colliders. hudCamera rays find buttons, and hudCamera
    /// also converts the pointer to world points for the petting zone.
    /// </summary>
    public Camera mainCamera;
    public Camera hudCamera;
	//////////////////////////////////////////

    
    void Start()
	{	
		

        Sirina = Screen.width;
        Visina = Screen.height;
        // Static fields keep their values across scene loads, so these flags are reset here.
        mazisGa = false;
        golickasGaPercetom = false;
        pauza = true;



        KontrolaEkranaHUDTut.animationControler.PustiIdle("DnevnaSoba");
        
        // Komunikacija is optional; kom stays null when no object has that name.
        if(GameObject.Find("Komunikacija") != null)
        {
        	kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
	}
	
	

	
	/// <summary>
	/// Called from OnEnable, so the model and camera are placed again each time this component is
	/// enabled.
	/// </summary>
	private void PodesiModelIKameru(){
		PodesiModel();
		PodesiKameruZaSobu();
	}
	private void PodesiModel(){
		// The loaded level index chooses the character variant; an index matching none of the four
		// leaves the model and markers where they are.
		int nivoSanta = Application.loadedLevel;
		
		if( nivoSanta == MainSetterController.babySanta_MainScene_Index ){
			
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabyDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSoba;
			
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaDnevnaSobaBaby;
			pozicijaGrudi.localPosition = MainSetterController.pozicijaGrudiDnevnaSobaBaby;

			

			

		} else if( nivoSanta == MainSetterController.boySanta_MainScene_Index ){
			
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaBoy;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBoyDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSoba;
			
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaDnevnaSobaBoy;
			pozicijaGrudi.localPosition = MainSetterController.pozicijaGrudiDnevnaSobaBoy;


			

		} else if( nivoSanta == MainSetterController.manSanta_MainScene_Index ){
			
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaMan;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleManDnevnaSoba;
			// Only this variant reads its own rotation value; the other three share
			// ModelRotationDnevnaSoba.
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSobaMan;
			
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaDnevnaSobaMan;
			pozicijaGrudi.localPosition = MainSetterController.pozicijaGrudiDnevnaSobaMan;


		} else if( nivoSanta == MainSetterController.granpaSanta_MainScene_Index ){
			
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaGranpa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleGranpaDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSoba;
			
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaDnevnaSobaGranpa;
			pozicijaGrudi.localPosition = MainSetterController.pozicijaGrudiDnevnaSobaGranpa;


		}
		
	}
	
	
	private void PodesiKameruZaSobu(){
		// Uses Camera.main rather than the mainCamera field and sets local position, field of view
		// and rotation.
		Camera.main.transform.localPosition = MainSetterController.PozKamereDnevnaSoba;
		Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereDnevnaSoba;
		Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereDnevnaSoba;
	}
	
	
	
	
	void OnEnable(){
	
		pratiIgracku = false;
		usaoUTopZonuZaSkakanje = false;

		DressUpIzDnevne = false;

		
		OnemoguciKlik = false;
		
		RenderSettings.ambientLight = Color.white;
		
		PodesiModelIKameru();
		
		// The && short-circuits, so the New Year check runs only when the Christmas one returns
		// false. The level-up reaction plays only when both return false, and posleLevelUp is
		// cleared then so that it plays once.
		if ( !MainSetterController.GiveUserChristmasPresentIfNedded() && !MainSetterController.GiveUserNewYearPresentIfNedded() ) {
			if(LevelUpEkran.posleLevelUp) {

				LevelUpEkran.posleLevelUp = false;
				// In the Christmas game the model holds a present instead of playing LevelUpAnim.
				if(KontrolaEkranaHUDTut.animationControler.igraZaChristmas) {
					KontrolaEkranaHUDTut.animationControler.DrziPoklon();
				} else {
					KontrolaEkranaHUDTut.animationControler.LevelUpAnim();
				}
			}
		}
		
		

		ProveriTrening();
		
		

		// Reads four ints, with 0 as the default for missing entries.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4); 

		dnevnaSobaTutorial.UpaliRukuPerce();
		textBaloons.GetChild(0).gameObject.SetActive(true);
	}

	/// <summary>
	/// Waits 0.05 s before asking DugmiciSredina on the energy buttons to lay itself out.
	/// </summary>
	IEnumerator PodesiDugmice(){
		yield return new WaitForSeconds(0.05f);

		MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();

	}
	
	void OnDisable(){

		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions); 

		// StopCoroutine with a string only stops runs that were started with StartCoroutine by
		// that same string name.
		StopCoroutine("UpaliShare");
		
		if(pratiIgracku)
		{
			
			pratiIgracku = false;
		}

		 // Stops every sound when the room is disabled.
		 KontrolaEkranaHUDTut.soundControler.ZaustaviSveZvuke();
	}
	
	
	/// <summary>
	/// Plays one reaction in priority order: outfit change, then decor change, then energy exactly
	/// 100, then the room idle. The first two flags are cleared so that each reaction plays once.
	/// </summary>
	private void PustiAnimacijuAkojeEnergijaSobePuna(){
		if (AnimationController.PromenioOutfit) {			
			AnimationController.PromenioOutfit = false;
			KontrolaEkranaHUDTut.animationControler.PromenioOutfitAnim();
		} else if (AnimationController.RadujeSeZbogPromeneDekora){
			AnimationController.RadujeSeZbogPromeneDekora = false;
			KontrolaEkranaHUDTut.animationControler.RadujeSeZbogPromeneDekoraAnim();
		} else if (EnergyController.energyController.VratiEnergijuDnevna() == 100) {
			KontrolaEkranaHUDTut.animationControler.PustiIdle("promenaSobe");
		} 
		else {					
			KontrolaEkranaHUDTut.animationControler.PustiIdle("DnevnaSoba - Idle");
		}
	}

	private void PustiFunnyHeadPunchAnim(){
		KontrolaEkranaHUDTut.animationControler.FunnyHeadPunch();
	}
	
	
	
	void Update() {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			// With the Chartboost flag set, Escape sends SkloniChartboost to Komunikacija.
			// Otherwise, and only when no dialog is open, it calls ZapamtiNaIzlazuIzIgre.
			if (Komunikacija.Chartboost) {
				if(GameObject.Find("Komunikacija") != null)
				{ 
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			} else {
				if(!Dialogs2DController.aktivanDijalog) {
					Debug.Log("ugasi igricu iz Dnevne Sobe");
					EnergyController.energyController.ZapamtiNaIzlazuIzIgre();
				}
			}
		}	

		////////NATASKANJE PISTOLJA ZA MINI IGRE/////////////
		if(Input.GetMouseButtonDown(0) && RaycastFunct3DCamera(Input.mousePosition).Equals("Pistolj_sa_kontrolama")){
			Debug.Log("-------------> Opali pistolj");
			KontrolaEkranaHUDTut.animationControler.OpaliPistolj();
			return;
		}
		/////////////////////////////////////////////////
		
		else if (Input.GetMouseButtonDown(0) && !OnemoguciKlik) {
			
			PozicijaMisPocetna = Input.mousePosition;
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);  
			
			
			// A HUD hit wins over a 3D hit; the 3D result is used only when the HUD ray hits
			// nothing.
			if(rez2dKamera == string.Empty){
				Debug.Log(rez3dKamera);
				// A belly hold starts only when neither bolestanJe nor zabranaKlika is set; the
				// coroutine is started by name.
				if(rez3dKamera == "StomakKol" && !EnergyController.bolestanJe && !AnimationController.zabranaKlika){
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;
				}

				
			} else {
				// Shows the pressed state on the button at once; the release later clears it.
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		} 
		
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik) {
			
			
			
			PozicijaMisKrajnja = Input.mousePosition;
			
			
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);  
			drziPristisnuto = false;
			
			// This branches on the press-time HUD result, so a press that began on a button is
			// handled as a button press even if it is released elsewhere.
			if(rez2dKamera == string.Empty){
				
				// Order matters here: ending petting, finishing an empty swipe and ending head
				// following each use up the release before any 3D click is considered.
				if(PoceoStomak){
					PoceoStomak = false;
					// Petting that the full energy already ended keeps the cue that followed it.
					if(mazisGa){
						mazisGa = false;
						// Cancels any pending delayed stop so that it cannot call
						// KrajAnimacijaMazenje a second time after the direct call below.
						StopCoroutine("ZaustaviAnimacijuGolickanje");
						prekidAnimMazenja = false;
						aktivnaAnimMazenja = false;
						brzagolic = 0;
						KrajAnimacijaMazenje();
					}
					
				} else if(PoceoSwipePrazno){
					ZavrsiSwipePrazno();
				} else if(pratiGlavom && !EnergyController.bolestanJe){//popustili smo dok pratimo glavom
					pratiGlavom = false;
					KontrolaEkranaHUDTut.animationControler.PustiIdle("PratioGlavom");
				}  else if(rez3dKamera == rez3dKameraUp){
					KlikNa3DObjekat(rez3dKameraUp);
				}
				
			} else  {//jer nam je rez2dKamera drugaciji nego empty onda nam je kliknuo na neki objekat
				// A button fires only when the release lands on the same object as the press.
				if(rez2dKamera == rez2dKameraUp){
					KlikNa2DObjekat(rez2dKameraUp);
				}
				// Following a toy ends on any release that began on a HUD object, whether or not
				// the button fired.
				if(pratiIgracku && !EnergyController.bolestanJe){
					pratiIgracku = false;
					KontrolaEkranaHUDTut.animationControler.PustiIdle("PratioIgracku");
					ZavrsioPracenjeIgracke();
				}
				
				// The argument is ignored for release; the name stored in pom at press is cleared.
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
		
		if(drziPristisnuto && !EnergyController.bolestanJe){
			
			Vector2 pozMala = new Vector2(pozicijaUsta.position.x , pozicijaUsta.position.y);
			
			Vector3 pozTacka = hudCamera.ScreenToWorldPoint(Input.mousePosition); 
			
			Vector2 pozTacka2D = new Vector2(pozTacka.x , pozTacka.y);
			
			
			float razlikaX = pozTacka2D.x - pozMala.x ;
			float razlikaY = pozTacka2D.y - pozMala.y ;
		}

		if (uhvacenoPerce) {
			/////////////////////////////////////Samar sa vrhovima////////////////////////////////////
			Vector3 pozTacka = hudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
			
			// Throttles sampling. vreme moves 0.1 s ahead only when the pointer is inside the
			// zone, so outside the zone these checks run every frame.
			if(vreme < Time.time)
			{
				// The zone is in HUD world units: x strictly between 99 and 102, y above -4 and
				// below the mouth marker plus 1.7.
				if (pozTacka.x > 99 && pozTacka.x < 102 && pozTacka.y > -4) 
				{
					if (pozTacka.y < pozicijaUsta.position.y + 1.7f) 
					{
						vreme = Time.time + 0.1f;
						
					
						// A move of more than 0.1 world units since the last sample counts as
						// tickling; the petting branch uses 0.01.
						if (Vector3.Magnitude(pozTacka - prevPos) > 0.1f)
						{
							if(brzagolic > 1)
							{
								if (!aktivnaAnimGolicanjePercetom) //na startu ove animacije pusti animaciju ulaska u ovu animaciju
								{
									aktivnaAnimGolicanjePercetom = true;
									golickasGaPercetom = true;
									PokreniUlaznuAnimacijuGolickanje();
								} else {
									// Continued movement cancels a pending stop, so the animation
									// keeps running.
									korutinaStartovana = false;
									StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");
								}
							}
							
							brzagolic ++;
						}
						else//ako ste umirili mis i ako nije zaustavljena korutina koja zaustavlja ovu animaciju
						{
							// When the pointer is still, the stop is scheduled once and brzagolic
							// restarts, so the enter animation needs fresh movement.
							if(!korutinaStartovana)
							{
								brzagolic = 0;
								StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
							}
						}
						
						// prevPos is updated only for samples inside the zone, so after
						// re-entering, movement is measured from the last point that was inside.
						prevPos = pozTacka;
					} 
					else 
					{
						// Leaving the zone upward schedules the same delayed stop as holding
						// still.
						if(!korutinaStartovana)
						{
							brzagolic = 0;
							StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
						}
					}
				}
				else 
				{
					if(!korutinaStartovana)
					{
						brzagolic = 0;
						StartCoroutine("ZaustaviAnimacijuGolickanjePercetom");
					}
				}
			}
			/////////////////////////////////////////////////////////////////////////////////////// 
		} else if (mazisGa) {/////////////////////////////////MAZENJE GLAVE/////////////////////////
			
			Vector3 pozTacka = hudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
			
			if(vreme < Time.time)
			{
				// Same scheme as the tickling branch, with a wider zone (x from 98 to 102) and a
				// smaller movement threshold.
				if (pozTacka.x > 98 && pozTacka.x < 102 && pozTacka.y > -4) 
				{
					if (pozTacka.y < pozicijaUsta.position.y + 1.7f) 
					{
						vreme = Time.time + 0.1f;
						
						if (Vector3.Magnitude(pozTacka - prevPos) > 0.01f)
						{
							if(brzagolic > 1)
							{
								if (!aktivnaAnimMazenja) //na startu ove animacije pusti animaciju ulaska u ovu animaciju
								{
									aktivnaAnimMazenja = true;
									PokreniUlaznuAnimacijuMazenje();
								} else {
									prekidAnimMazenja = false;
									// Petting movement cancels a pending
									// ZaustaviAnimacijuGolickanje.
									StopCoroutine("ZaustaviAnimacijuGolickanje");
								}
							}
							
							brzagolic ++;
						}
						else//ako ste umirili mis i ako nije zaustavljena korutina koja zaustavlja ovu animaciju
						{
							if(!prekidAnimMazenja)
							{
								brzagolic = 0;
								StartCoroutine("ZaustaviAnimacijuGolickanje");
							}
						}
						
						prevPos = pozTacka;
					} 
					else 
					{
						if(!prekidAnimMazenja)
						{
							brzagolic = 0;
							StartCoroutine("ZaustaviAnimacijuGolickanje");
						}
					}
				}
				else 
				{
					if(!prekidAnimMazenja)
					{
						brzagolic = 0;
						StartCoroutine("ZaustaviAnimacijuGolickanje");
					}
				}
			}
			/////////////////////////////////////////////////////////////////////////////////////// 
		} else if (pratiIgracku){

		}
	}

	/// <summary>
	/// Waits 1.2 s, then calls SkaciNaTopPoziciji.
	/// </summary>
	private IEnumerator CekajNaTopPoziciji(){
		yield return new WaitForSeconds(1.2f);
		KontrolaEkranaHUDTut.animationControler.SkaciNaTopPoziciji();
	}

	
	private void ZavrsioPracenjeIgracke(){
	}

	public void UpaliMeduNaStartnojPoziciji(){

	}
	
	
	private void ZavrsiSwipePrazno(){
		PoceoSwipePrazno = false;
		
		// Refreshes the end position before IspitivanjeSvajpa measures the gesture.
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeSvajpa()){
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5 ){
			} else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina / 5 ){
			}
		}
	}

	

	/// <summary>
	/// Clears any pending stop before the enter animation, so a stop scheduled just before cannot
	/// end it at once.
	/// </summary>
	private void PokreniUlaznuAnimacijuGolickanje(){
		korutinaStartovana = false;
		StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");

		
		KontrolaEkranaHUDTut.animationControler.PustiDolazakGolicanje();
	}
	
	/// <summary>
	/// Delayed stop for tickling. Unless it is stopped by name within 0.8 s, it plays the exit
	/// animation if the enter animation ran, clears the tickling flags and stops one sound by
	/// index.
	/// </summary>
	private IEnumerator ZaustaviAnimacijuGolickanjePercetom(){
		korutinaStartovana = true;
		
		yield return new WaitForSeconds(0.8f);

		if(aktivnaAnimGolicanjePercetom){
			KontrolaEkranaHUDTut.animationControler.PustiOdlazakIzGolicanja();
		} 

		
		aktivnaAnimGolicanjePercetom = false;
		
		golickasGaPercetom = false;

		korutinaStartovana = false;

		KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(52);
	}
	
	
	
	
	
	/// <summary>
	/// After 0.3 s it classifies the gesture: first a vertical swipe beyond a tenth of the height,
	/// then a general swipe, then a still-held press that starts head following; anything else
	/// plays a sound.
	/// </summary>
	private IEnumerator ProveriSwipePrazno(){
		yield return new WaitForSeconds(0.3f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeVertikalnogSvajpa()){
			// swipeNagore is true when the start y exceeds the end y by more than Visina / 10; it
			// is set inside IspitivanjeVertikalnogSvajpa just above.
			if(swipeNagore){//GORE
				KontrolaEkranaHUDTut.animationControler.DetektovanSwipeNaGore();
				
			} else {//DOLE
				KontrolaEkranaHUDTut.animationControler.DetektovanSwipeNaDole();
			}
			yield break;
		} else if(IspitivanjeSvajpa()){
			ZavrsiSwipePrazno();
		} else {
			
			
			if(drziPristisnuto){
				KontrolaEkranaHUDTut.animationControler.ZaustaviCekanje(0);
				
				pratiGlavom = true;
				// Any one of the four status flags selects animation number 11 on the model's
				// Animator; otherwise 71 is used.
				if(EnergyController.bolestanJe || EnergyController.smorenJe || EnergyController.gladanJe || EnergyController.umoranJe){
					MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije", 11);
				} else {
					MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije", 71);
				}
				
				Debug.Log("Drzi Pritisnuto na Prazno");
			} else {
				
				UpaliZvuk();
			}
		}

		Debug.Log("ProveriSwipePrazno");
	}
	
	/// <summary>
	/// Samples at 0.1 s only for logging, then tests for a swipe at about 0.3 s. With no swipe, a
	/// still-held press with zabranaMazenja unset starts petting.
	/// </summary>
	private IEnumerator ProveriSwipeStomaka(){
		yield return new WaitForSeconds(0.1f);
   		PozicijaMisKrajnja = Input.mousePosition;
   		float razlikaY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float razlikaModuloY = Mathf.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		float razlikaModuloX = Mathf.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

		Debug.Log("Screen height  ----> "+Visina);
		Debug.Log("Screen width  ----> "+Sirina);
		Debug.Log("Difference x ----> "+razlikaModuloX);
		Debug.Log("Difference y ----> "+razlikaY);

		yield return new WaitForSeconds(0.2f);
		
   		PozicijaMisKrajnja = Input.mousePosition;
		// A swipe ends the gesture here with no reaction; for example, on a 1080-wide screen a 216
		// px drag is not a swipe but 217 px is.
		if(IspitivanjeSvajpa()){
		}
		else
		{
			if(drziPristisnuto && !EnergyControllerTutorial.zabranaMazenja)//poceo stomak 
			{
				PoceoStomakGolicanje();
			}
		}
	}

	/// <summary>
	/// After 0.1 s: a horizontal swipe beyond a fifth of the width, or a press already released,
	/// calls KlikNaGlavu, and a press still held starts petting.
	/// </summary>
	private IEnumerator ProveriSwipeGlave(){
		yield return new WaitForSeconds(0.1f);
		
   		PozicijaMisKrajnja = Input.mousePosition;
   		float razlikaY = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float razlikaModuloY = Mathf.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		float razlikaModuloX = Mathf.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		PozicijaMisKrajnja = Input.mousePosition;
		
		if(IspitivanjeSvajpa()){//ako ste swipeovali!
			Debug.Log("Ispitivanje swipe-a");
			// A vertical swipe passes IspitivanjeSvajpa but matches neither horizontal branch, so
			// it produces no reaction.
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5 ){
				Debug.Log("Swipe SAMAR LEVO");
				KontrolaEkranaHUDTut.animationControler.KlikNaGlavu();
				
			} else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina / 5 ){
				Debug.Log("Swipe SAMAR DESNO");
				KontrolaEkranaHUDTut.animationControler.KlikNaGlavu();
			}
		} else if (!drziPristisnuto){//On ne svajpuje, zato sto smo popustili
			Debug.Log("Udarac u Glavu");
			KontrolaEkranaHUDTut.animationControler.KlikNaGlavu();
			
			StopCoroutine("ProveriSwipeGlave");
		} else {
			Debug.Log("Prolazi ovdeeee");
			if(drziPristisnuto && !EnergyControllerTutorial.zabranaMazenja){

				PoceoStomakGolicanje();
			}
		}
	}

	/// <summary>
	/// Delayed stop for petting. prekidAnimMazenja marks it as pending; after 0.8 s it calls
	/// KrajAnimacijaMazenje only if petting had started, then clears both flags.
	/// </summary>
	private IEnumerator ZaustaviAnimacijuGolickanje(){
		prekidAnimMazenja = true;
		
		yield return new WaitForSeconds(0.8f);
		if(aktivnaAnimMazenja){
			KrajAnimacijaMazenje();
		}  
		
		aktivnaAnimMazenja = false;
		prekidAnimMazenja = false;
	}

	private void PokreniUlaznuAnimacijuMazenje(){
		KontrolaEkranaHUDTut.animationControler.PoceoGolicanje();
	}
	
	private void KrajAnimacijaMazenje(){
		KontrolaEkranaHUDTut.animationControler.PrekidGolicanja();
	}


	/// <summary>
	/// Sets mazisGa so that Update runs the petting branch and PoceoStomak so that the release ends
	/// it, then resets the controller's start time before calling PoceoGolicanje.
	/// </summary>
	private void PoceoStomakGolicanje(){
		mazisGa = true;
		Debug.Log("Poceo stomak ili glava mazenje");
		
		PoceoStomak = true;
		KontrolaEkranaHUDTut.animationControler.ResetujVremePocetakMazenja();


		KontrolaEkranaHUDTut.animationControler.PoceoGolicanje();
	}

	/// <summary>
	/// Clears the petting and tickling flags directly without scheduling the delayed stops, then
	/// calls the controller's two level-up interrupts.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		mazisGa = false;
		golickasGaPercetom = false;
		Debug.Log("Zavrshio stomak PREDE zbog level up");
		PoceoStomak = false;
		
		KontrolaEkranaHUDTut.animationControler.PrekiniMazenjeZbogLevelUp();
		KontrolaEkranaHUDTut.animationControler.PrekiniGolickanjeZbogLevelUp();
	}
	
	
	
	private void KlikNa3DObjekat(string imeObjekta){
		Debug.Log(imeObjekta);
		// Nothing happens while zabranaKlika is set. Body parts are ignored while bolestanJe is
		// set, but Konzola_ and _Easel objects still respond.
		if(!AnimationController.zabranaKlika){
			if(imeObjekta == "LeftHandColider" && !EnergyController.bolestanJe)
			{
			} else if( imeObjekta == "RightHandColider" && !EnergyController.bolestanJe)
			{
			} else if(imeObjekta == "StomakKol" && !EnergyController.bolestanJe)
			{
				// Only a tap counts on the belly; a held press is handled by ProveriSwipeStomaka
				// instead.
				if(!drziPristisnuto)
				{
					
					int nivoZaDolazakReakcije = Application.loadedLevel;
					// Starts from the baby threshold, which stays in use when the level matches
					// none of the four variants.
					float reakcijaJaBaciGranica = MainSetterController.stomakGranicaBaby;
					
					
					if( nivoZaDolazakReakcije == MainSetterController.babySanta_MainScene_Index ){	// BABY
						reakcijaJaBaciGranica = MainSetterController.stomakGranicaBaby;
					} else if( nivoZaDolazakReakcije == MainSetterController.boySanta_MainScene_Index ){	// BOY
						reakcijaJaBaciGranica = MainSetterController.stomakGranicaBoy;
					} else if( nivoZaDolazakReakcije == MainSetterController.manSanta_MainScene_Index ){	// MAN
						reakcijaJaBaciGranica = MainSetterController.stomakGranicaMan;
					} else if( nivoZaDolazakReakcije == MainSetterController.granpaSanta_MainScene_Index ){	// GRANPA
						reakcijaJaBaciGranica = MainSetterController.stomakGranicaGranpa;
					}
					
					float y = ProveriPozStomaka(Input.mousePosition);
					
					
					
					// ProveriPozStomaka returns 1000 on a miss, so any value above 999 means the
					// ray hit nothing.
					if(y > 999f){
						return;
					}
					// Only hits above the variant's height play the tickle animation; for example,
					// with a threshold of 1.2 a hit at y 1.5 plays it and a hit at 1.0 does
					// nothing.
					if(y > reakcijaJaBaciGranica){
						
						KontrolaEkranaHUDTut.animationControler.PustiAnimGolickanje();
						
					} else {
					}
					
				}
			} else if(imeObjekta == "UvoLevoKol" && !EnergyController.bolestanJe)
			{
				KontrolaEkranaHUDTut.animationControler.KlikNaLevoUvo();
				
				
			} else if(imeObjekta == "UvoDesnoKol" && !EnergyController.bolestanJe)
			{
				KontrolaEkranaHUDTut.animationControler.KlikNaDesnoUvo();
			} else if(imeObjekta == "NogaDesnaKol"  && !EnergyController.bolestanJe)
			{
				KontrolaEkranaHUDTut.animationControler.KlikNaDesnuNogu();
			} else if(imeObjekta == "NogaLevaKol"  && !EnergyController.bolestanJe)
			{
				KontrolaEkranaHUDTut.animationControler.KlikNaLevuNogu();
			}   else if(imeObjekta.Contains("Konzola_")){//Konzola
				KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
				ScreenFlowController.screenFlowController.UpaliMiniGames();
			}   else if(imeObjekta.Contains("_Easel")){
				KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
				// The sick dialog takes priority over the tired dialog; the coloring screen opens
				// only when neither flag is set.
				if(EnergyController.bolestanJe){
					ScreenFlowController.screenFlowController.UpaliBolestanDijalog();
				} else if(EnergyController.umoranJe){
					ScreenFlowController.screenFlowController.UpaliToTiredDijalog(); 
				} else {
					Debug.Log("Ucitaj bojanke!!!!!!");
					ScreenFlowController.screenFlowController.UpaliBojanke();
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Waits 2 s, then opens sharing only if a file exists at putanja and passes that path to
	/// Komunikacija's OsveziGaleriju.
	/// </summary>
	IEnumerator UpaliShare(string putanja){
		yield return new WaitForSeconds(2f);
		if(System.IO.File.Exists(putanja)){
			ScreenShotKontroler.screenShotKontroler.PodesiScaleSlike();
			ScreenFlowController.screenFlowController.UpaliShare();
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanja);
			}
			
		} else {
			Debug.Log("--->Problem taking picture");
		}
	}
	
	/// <summary>
	/// Maps button object names to actions by exact string match; any other name does nothing.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){
		if( imeObjekta == "KuhinjaSobaDugme" ){
			
			KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
			// Switches both the 2D and the 3D tutorial controllers to room 1 and hides the second
			// hint.
			scene2DController.UkljuciSobu(1);
			scene3dControllerTutorial.UkljuciSobu(1);
			textBaloons.GetChild(1).gameObject.SetActive(false);
			
		} else if (imeObjekta == "KupatiloSobaDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
		} else if (imeObjekta == "SpavacaSobaDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
		} else if (imeObjekta == "LevelDugme")
		{
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		} else if (imeObjekta == "ScreenshotDugme")
		{	
			TakeScreenshot();
		} else if(imeObjekta ==  "SlikajSeDugme")
		{
			
			ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu();
		} 
		
		
		
		else if (imeObjekta == "CoinsHolderDugme") 
		{
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		} else if(imeObjekta == "SettingsDugme")
		{
			KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
			// Opens the same level info screen as LevelDugme, after a click sound.
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		} else if (imeObjekta == "MiniGamesDugme")
		{
			ScreenFlowController.screenFlowController.UpaliMiniGames();
		} else if (imeObjekta == "DressUpDugme")
		{	//////////LIVING ROOM/////////////////////
			// Marks that dress-up was opened from this room; OnEnable clears the flag.
			DressUpIzDnevne = true;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu();
		} else if (imeObjekta == "DecorDugme"){
			ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
		} else if (imeObjekta == "WatchVideosDugme")
		{
		}//Everyplay operacije, potrebno ih je pokrenuti i ugasiti kako bi se zapocelo i stop-iralo snimanje
		else if(imeObjekta == "RecordVideosDugme")
		{	
			KontrolaEkranaHUDTut.animationControler.PustiIdle("everyPlayRecord");
			EveryPlayController.everyPlayController.SnimanjeDugme();
		}
		else if (imeObjekta == "BuyShopDugme")
		{
			ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		} else if (imeObjekta == "FreeShopDugme")
		{
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}          
		else if(imeObjekta == "KlavirSobaDugme")
		{
		} else if(imeObjekta == "FunnyHeadPunchDugme"){
			if(!EnergyController.bolestanJe){
				PustiFunnyHeadPunchAnim();
			} else{
				ScreenFlowController.screenFlowController.UpaliBolestanDijalog();
			}
		} else if(imeObjekta == "Lajanje"){
			if(!EnergyController.bolestanJe){
				KontrolaEkranaHUDTut.animationControler.Lajanje();
			} else{
				ScreenFlowController.screenFlowController.UpaliBolestanDijalog();
			}
		} else if(imeObjekta == "DiscountDugme"){
			ScreenFlowController.screenFlowController.UpaliSpecialOffer();
		} else if(imeObjekta == "OptionsDugme"){
			// Toggles the options button: it reads the current state and passes its opposite.
			if(GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState()){
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			} else {
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}
		} else if(imeObjekta == "GalleryDugme"){
			ScreenShotKontroler.screenShotKontroler.Galerija();
		} else if(imeObjekta == "SkipDugme"){

            loader.SetActive(true);

        }
	}
	
	
	
	
	/// <summary>
	/// Plays sound index 14 and calls BlokirajSlusanjeZbogZvuka on the animation controller.
	/// </summary>
	private void UpaliZvuk(){
		int nivoSvega = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
	
		KontrolaEkranaHUDTut.soundControler.PustiZvuk(14);
		

		KontrolaEkranaHUDTut.animationControler.BlokirajSlusanjeZbogZvuka();
	}
	
	
	private void TakeScreenshot(){
		
		ScreenShotKontroler.screenShotKontroler.Slikaj();
	}
	
	
	
	//This method Called as soon as the game application context switches between background and Foreground
	//Called on both background and back to foreground
	void OnApplicationPause(bool arg) {
		
		
		
		if (pauza) {
			if (arg) {
			} 
			if (!arg) {//resume
			}
		}
		
	}
	

	/// <summary>
	/// When the count of new dress-up items is above zero, shows the badge with that count in child
	/// 1's TextMesh; otherwise hides the badge.
	/// </summary>
	public void PodesiNotifikacijeNovihStvariDressUp(){
		if (MainSetterController.mainSetterController.VratiNoveStvariDressUp()>0) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDressUp().ToString();
		}
		else {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive(false);
		}
	}
	/// <summary>
	/// Same as the dress-up badge, but for new decor items in this room.
	/// </summary>
	private void PodesiNotifikacijeNovihStvariDecorDnevna(){
		if (MainSetterController.mainSetterController.VratiNoveStvariDecorDnevna()>0) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDecorDnevna().ToString();
		}
		else {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive(false);
		}
	}
	
	
	
	private void ProveriTrening(){
		
	}
	
	
	/// <summary>
	/// True when the pointer moved more than a fifth of the screen width in any of the four
	/// directions; the vertical tests also use the width. For example, with a width of 1000, a 250
	/// px move down counts and a 150 px move does not.
	/// </summary>
	private bool IspitivanjeSvajpa(){
		
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5 ){
			return true;
		} else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina / 5 ){
			return true;
		} else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5 ){
			return true;
		} else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < - Sirina / 5 ){
			return true;
		} else {
			return false;
		}
		
	}
	/// <summary>
	/// Sets swipeNagore as a side effect, so it must run before that flag is read; a small move
	/// returns false and leaves the flag unchanged.
	/// </summary>
	private bool IspitivanjeVertikalnogSvajpa(){
		
		if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina / 10 ){
			swipeNagore = true;
			return true;
		} else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < - Visina / 10){
			swipeNagore = false;
			return true;
		} else {
			return false;
		}
		
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		
		// A value of 0 means press: the name is stored in pom and dugmePritisnuto is set. Any
		// other value means release of the stored name. Objects without an Animator are skipped.
		if(on == 0){
			pom = arg;
			if( GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){     //za one dugmice koji imaju animator
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
					
				}
			}
			
			
		} else {
			if( GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){     //za one dugmice koji imaju animator
					
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
					
				}
			}
		}
		
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit2;
		
		// Casts up to 30 units from the HUD camera and returns the name of the hit transform, or
		// string.Empty on a miss, which callers test for.
		Ray ray2 = hudCamera. ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray2, out hit2, 30)) {
			
			return hit2.transform.name;
		} else {
			
			return string.Empty;
		}
	}
	
	
	private string RaycastFunct3DCamera(Vector3 tach){
		
		
		RaycastHit hit;
		
		// Same cast as the HUD version but from mainCamera; it uses the same physics scene, so the
		// two differ only in the camera used.
		Ray ray = mainCamera. ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		} 
		else 
		{
			return string.Empty;
		}
		
		
	}
	
	
	private float ProveriPozStomaka(Vector3 tach){
		
		
		RaycastHit hit;
		
		// Same ray as RaycastFunct3DCamera, but returns the world y of the hit point; 1000 marks a
		// miss, which KlikNa3DObjekat tests as above 999.
		Ray ray = mainCamera. ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			
			return hit.point.y; 
		} 
		else 
		{
			return 1000f;
		}
		
		
	}
}
