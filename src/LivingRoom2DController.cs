/*
 * Runs the living room screen by turning pointer input into pet animations, screen changes and
 * promo bubbles. OnEnable places the shared 3D model and camera for whichever scene index is
 * loaded, refreshes badges and the potion count, and picks an entry animation. On press, Update
 * raycasts through the HUD camera and the main camera and starts short coroutines that decide
 * between swipe, hold and tap. On release, it sends matching names to KlikNa2DObjekat or
 * KlikNa3DObjekat. While the feather is held or mazisGa is set, Update samples the pointer every
 * 0.1 s to start and stop tickling or petting. In other frames it may show a promo bubble every 12
 * s. Private flags carry state between frames and coroutines, and static flags are also read by
 * other classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class LivingRoom2DController : MonoBehaviour {
	public static LivingRoom2DController livingRoom2DController = null;
	public GameObject notyNiceDugme;

	public GameObject skipSleepDugme;
	public TextMesh potionDugmeText;
	/// <summary>
	/// Four counts loaded from the PlayerPrefsX key. Only index 2 is used here: it is shown on
	/// potionDugmeText and is spent by SkipSleepDugme.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];

	public GameObject[] dugmiciZaGasenjePriscreenShootu;

	public GameObject  partikliMalihSrca;

	/// <summary>
	/// Sentinel value. The first press of GolickanjePercetomDugme sees x above 9999 and replaces it
	/// with the feather's scene position. Its z is then kept as the feather's depth while it is
	/// dragged.
	/// </summary>
	private Vector3 pocetnaPozicijaPerceta=new Vector3(10000,10000,10000);
	public Vector3 pocetnaPozicijaMede;
	
	public GameObject perceZaGolickanje;
	/// <summary>
	/// Tracks whether the feather object is switched on. The feather button uses it to toggle.
	/// </summary>
	private bool perceAktivno;
	/// <summary>
	/// True from a press on the feather itself until release or UgasiPerceZaGolickanje. While true,
	/// Update drags the feather and runs the tickle sampler.
	/// </summary>
	private bool uhvacenoPerce;

	public static bool drziPerce;
	public Transform pozicijaUsta;
	public Transform  pozicijaGrudi;

	/// <summary>
	/// When true, Update skips all press and release handling. OnEnable resets it to false.
	/// </summary>
	private bool OnemoguciKlik;
	private bool drziPristisnuto;
	/// <summary>
	/// Set by PoceoStomakGolicanje. It makes the next release call ZavrsiStomakGolicanje before any
	/// other release branch.
	/// </summary>
	private bool PoceoStomak;
	private bool PoceoSwipePrazno;
	/// <summary>
	/// Set by ProveriSwipePrazno when a press on empty space is held. The release handler clears it
	/// and plays the "PratioGlavom" idle.
	/// </summary>
	private bool pratiGlavom;
	public static bool pratiIgracku;
	public static bool usaoUTopZonuZaSkakanje;
	public static bool mazisGa;
	public static bool golickasGaPercetom;
	/// <summary>
	/// Screen positions of press and release, in pixels. The swipe tests compare them.
	/// </summary>
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	/// <summary>
	/// Names of the objects hit at press time, or "" for nothing. The release handler compares them
	/// with the names hit at release, so a tap only counts when both hits name the same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;	
	/// <summary>
	/// Screen width and height, captured once in Start. Swipe thresholds come from them: Sirina/5
	/// for a general swipe and Visina/10 for a vertical one.
	/// </summary>
	private float  Sirina;
	private float Visina;

	public  static bool DressUpIzDnevne;

	public GameObject srce;
	public GameObject srcePartikle;
	public GameObject kovceg;

	Komunikacija kom;
	/// <summary>
	/// Earliest Time.time at which the feather or petting sampler runs again. Because each in-zone
	/// sample adds 0.1 s, the sampler works at about ten samples per second.
	/// </summary>
	float vreme;
	/// <summary>
	/// Counts consecutive moving samples. It is shared by the feather and petting samplers and
	/// reset to 0 by a still sample or by leaving the zone.
	/// </summary>
	int brzagolic;
	bool aktivnaAnimGolicanjePercetom;
	/// <summary>
	/// HUD world position from the previous sample. A sample counts as moving when it is farther
	/// than a threshold from this point.
	/// </summary>
	private Vector3 prevPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Zero means the promo timer is not armed yet. Otherwise it holds the Time.time after which
	/// Update may try to show a bubble.
	/// </summary>
	private float tNativeAd = 0;
	public Sprite emmaIcon;
	public Sprite mashaIcon;
	public Sprite toothIcon;
	public Sprite oscarIcon;
	/// <summary>
	/// Marks each cross-promo entry that was already shown in the current rotation.
	/// PrikaziBubbleNativeAdIliCrossPromo clears all four when none is left to show.
	/// </summary>
	bool OscarShown = false, MashaShown = false, EmmaShown = false, ToothShown = false;
	private string mouseButtonDownSelfieModeObjectname = "";


	/// <summary>
	/// Name of the last pressed 2D object. The release animation un-presses this object even when
	/// the pointer moved off it.
	/// </summary>
	string pom="";
	private bool swipeNagore;
	/// <summary>
	/// True while ZaustaviAnimacijuGolickanjePercetom is waiting. It stops the sampler from
	/// starting a second copy.
	/// </summary>
	private bool korutinaStartovana;

	/// <summary>
	/// Petting counterparts of aktivnaAnimGolicanjePercetom and korutinaStartovana. They guard
	/// ZaustaviAnimacijuGolickanje in the same way.
	/// </summary>
	bool aktivnaAnimMazenja;
	bool prekidAnimMazenja;

	private bool pauza;

	/// <summary>
	/// Reloads the counts from prefs (default 0, length 4), writes index 2 to the label, and saves
	/// the array back. It replaces the in-memory array, so callers must save any change first, as
	/// KlikNa2DObjekat does.
	/// </summary>
	void PodesiBrojPotiona()
	{
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		potionDugmeText.text = kolicinaNamirnicaPotions[2] + "";
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	/// <summary>
	/// The screen size is read once here, so later size changes do not affect the swipe thresholds.
	/// kom stays null when no object named Komunikacija exists.
	/// </summary>
	private void Start()
	{
		Sirina = Screen.width;
		Visina = Screen.height;
		mazisGa = false;
		golickasGaPercetom = false;
		pauza = true;

        AnimationController.animationControler.PustiIdle("DnevnaSoba");

		if (GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
	}

	/// <summary>
	/// The model is placed first and the camera second. Both read fixed values from
	/// MainSetterController.
	/// </summary>
	private void PodesiModelIKameru()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}

	/// <summary>
	/// The model is activated in every case. Position, scale, rotation and the mouth and chest
	/// anchors are set only when the loaded scene index matches one of the four known indices;
	/// otherwise they keep their previous values. The first two cases share
	/// ModelRotationDnevnaSoba.
	/// </summary>
	private void PodesiModel()
	{
		MainModelController.mainModelController.gameObject.SetActive (true);

		if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBabyDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSoba;
			pozicijaUsta.localPosition= MainSetterController.pozicijaUstaDnevnaSobaBaby;
			pozicijaGrudi.localPosition= MainSetterController.pozicijaGrudiDnevnaSobaBaby;
		}

		else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaBoy;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBoyDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSoba;
			pozicijaUsta.localPosition= MainSetterController.pozicijaUstaDnevnaSobaBoy;
			pozicijaGrudi.localPosition= MainSetterController.pozicijaGrudiDnevnaSobaBoy;
		}

		else  if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaMan;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleManDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSobaMan;
			pozicijaUsta.localPosition= MainSetterController.pozicijaUstaDnevnaSobaMan;
			pozicijaGrudi.localPosition= MainSetterController.pozicijaGrudiDnevnaSobaMan;
		}

		else  if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelDnevnaSobaGranpa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleGranpaDnevnaSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.ModelRotationDnevnaSobaGranpa;
			pozicijaUsta.localPosition= MainSetterController.pozicijaUstaDnevnaSobaGranpa;
			pozicijaGrudi.localPosition= MainSetterController.pozicijaGrudiDnevnaSobaGranpa;
		}
	}



	private void PodesiKameruZaSobu()
	{
		Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereDnevnaSoba;
		Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereDnevnaSoba;
		Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereDnevnaSoba;
	}

    /// <summary>
    /// Saves the current local time as a DateTime.ToBinary value in string form, then hides the
    /// button. PodesiVidljivostNotyNiceDugme reads this value back.
    /// </summary>
    public void KliknutSubmitNotyOrNice() {
        PlayerPrefs.SetString("lastTimeSpanForNotyNice", System.DateTime.Now.ToBinary().ToString());
        UpaliNotyNiceDugme(false);
    }

    /// <summary>
    /// Shows the button when no time is stored or when at least 24 hours have passed. For example,
    /// a value stored 10 hours ago gives totalHours 10, which is under 24, so the button is hidden;
    /// 30 hours shows it. A stored string that is not a valid long makes Convert.ToInt64 throw.
    /// </summary>
    public void PodesiVidljivostNotyNiceDugme() {
        if (!PlayerPrefs.HasKey("lastTimeSpanForNotyNice")) {
            UpaliNotyNiceDugme(true);
        }
        else {
            long spanLastTime = System.Convert.ToInt64(PlayerPrefs.GetString("lastTimeSpanForNotyNice"));

            DateTime now = DateTime.Now;
            DateTime lastUsedTime = DateTime.FromBinary(spanLastTime);
            double totalHours = now.Subtract(lastUsedTime).TotalHours;

            if (totalHours < 24) {
                UpaliNotyNiceDugme(false);
            }
            else {
                UpaliNotyNiceDugme(true);
            }
        }
    }

    public void UpaliNotyNiceDugme(bool active) {
        notyNiceDugme.SetActive(active);
    }

	/// <summary>
	/// Runs each time the room becomes active. It resets per-visit flags, hides the feather and
	/// heart, and restores white ambient light before placing the model, so the room always starts
	/// from the same state.
	/// </summary>
	void OnEnable()
	{
        PodesiVidljivostNotyNiceDugme();
        MainSetterController.PogasiEffectsPotionsParrent();

		LevelController.levelController.OsveziTekstULevelInfoDelu();
		pratiIgracku = false;
		usaoUTopZonuZaSkakanje = false;
		UgasiPerceZaGolickanje();
		srce.SetActive (false);
		LivingRoom2DController.DressUpIzDnevne = false;
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		PodesiModelIKameru ();
		MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaDnevna.SetActive (true);

		// The New Year check runs only when the Christmas check returns false. If either present
		// is given, no entry animation is chosen in this call.
		if (!MainSetterController.GiveUserChristmasPresentIfNedded() && !MainSetterController.GiveUserNewYearPresentIfNedded())
		{
			// A pending level-up flag is consumed here. It plays DrziPoklon during the Christmas
			// game and LevelUpAnim otherwise, instead of the usual entry animation.
			if (!LevelUpEkran.posleLevelUp)
			{
				PustiAnimacijuAkojeEnergijaSobePuna();
			}
			else {
				LevelUpEkran.posleLevelUp = false;
				if (AnimationController.animationControler.igraZaChristmas) {
					AnimationController.animationControler.DrziPoklon ();
				}
				else 
				{
					AnimationController.animationControler.LevelUpAnim();
				}
			}
		}

		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorDnevna();
		ProveriTrening();
       
        // Started by name, so it runs 0.05 s later instead of inside OnEnable.
        StartCoroutine("PodesiDugmice");
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        PodesiBrojPotiona();
    }

    /// <summary>
    /// Waits 0.05 s, then asks DugmiciSredina on the shared energy buttons to lay out its buttons.
    /// </summary>
    IEnumerator PodesiDugmice() {
        yield return new WaitForSeconds(0.05f);
        MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();
    }

	/// <summary>
	/// Saves the potion counts before leaving, because PodesiBrojPotiona on the next enable reloads
	/// them from prefs. It also hides the room and the stars effect and stops all sounds.
	/// </summary>
	void OnDisable()
	{
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        StopCoroutine ("UpaliShare");

		if (pratiIgracku == true) 
		{
			pratiIgracku = false;
		}

		if(MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaDnevna !=null &&MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaDnevna.activeInHierarchy==true)
		{
			MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaDnevna.SetActive (false);
		}
		if (MainModelController.mainModelController.AnimZvezdice != null)
		{
			MainModelController.mainModelController.AnimZvezdice.SetActive (false);
		}
		SoundController.soundController.ZaustaviSveZvuke ();
	}

	/// <summary>
	/// Chooses one entry animation in priority order: outfit change, then decor change (which also
	/// reports task 35 to MisijeGlavnaKontrola), then living room energy at exactly 100, then the
	/// plain idle. Each one-shot flag is cleared before its animation, so it plays once.
	/// </summary>
	private void PustiAnimacijuAkojeEnergijaSobePuna()
	{

		if (AnimationController.PromenioOutfit)
		{
			AnimationController.PromenioOutfit = false;
			AnimationController.animationControler.PromenioOutfitAnim ();
		}

		else if (AnimationController.RadujeSeZbogPromeneDekora)
		{
			AnimationController.RadujeSeZbogPromeneDekora =false;
			AnimationController.animationControler.RadujeSeZbogPromeneDekoraAnim ();
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (35, 1, 35);
		}
		else if (EnergyController.energyController.VratiEnergijuDnevna () == 100) 
		{
			AnimationController.animationControler.PustiIdle ("promenaSobe");
		} else 
		{
			AnimationController.animationControler.PustiIdle ("DnevnaSoba - Idle");
		}
	} 

	/// <summary>
	/// Places the feather back at its captured start position before showing it. The feather button
	/// captures that position before the first call.
	/// </summary>
	private void UpaliPerceZaGolickanje()
	{

		perceZaGolickanje.transform.position = pocetnaPozicijaPerceta;
		perceZaGolickanje.SetActive (true);
		perceAktivno = true;  

	}

	/// <summary>
	/// Resets all sampler state (vreme, brzagolic, the grab flag). It plays the exit animation only
	/// when the feather animation is running, so hiding an idle feather triggers no animation.
	/// </summary>
	private void UgasiPerceZaGolickanje()
	{

		perceZaGolickanje.SetActive (false);
		perceAktivno = false;

		uhvacenoPerce = false;
		vreme = 0;

		 brzagolic = 0;

		if (aktivnaAnimGolicanjePercetom == true)
		{
			AnimationController.animationControler.PustiOdlazakIzGolicanja ();

		}
		aktivnaAnimGolicanjePercetom = false;
		LivingRoom2DController.golickasGaPercetom = false;  

	}

	private void PustiFunnyHeadPunchAnim()
	{
		AnimationController.animationControler.FunnyHeadPunch ();
	}

	// Update is called once per frame
	void Update ()
	{

		// poklonce end find present
		if (Input.GetMouseButtonDown (0)) 
		{
			// While the Christmas present game is active, a press that does not hit
			// "Poklonce:Poklon" returns at once. That press is then ignored by everything below,
			// including Escape and normal clicks. A hit ends the game and opens the reward dialog.
			if (AnimationController.animationControler.igraZaChristmas == true) {
				if (RaycastFunct3DCamera (Input.mousePosition).Equals ("Poklonce:Poklon")) {
					SoundController.soundController.ZaustaviSveZvuke ();
					AnimationController.animationControler.igraZaChristmas = false;
					ScreenFlowController.screenFlowController.UpaliRewardDijalog ("IgraZaChristmasPoklon");
					AnimationController.animationControler.UkljuciDodatneStvariZaDnevnuIKupatiloSobuKadaZavrsiIgraZaChristmas ();
				}
				else
				{
					return;
				}
			}
		}



		// Escape first sends SkloniChartboost to the Komunikacija object when Komunikacija's
		// static flag is set. Otherwise, if no dialog is open, it lets EnergyController store
		// state for exit.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			
			if (Komunikacija.Chartboost) 
			{
				if (GameObject.Find ("Komunikacija") != null)
				{	
                    GameObject.Find("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else if (Dialogs2DController.aktivanDijalog == false)
			{
				Debug.Log("ugasi igricu iz Dnevne Sobe");
				EnergyController.energyController.ZapamtiNaIzlazuIzIgre ();
			}
		}

		if (Input.GetMouseButtonDown (0) )
		{
			// A press on this 3D object fires the pistol and returns, so it starts no swipe
			// classification that frame.
			if (RaycastFunct3DCamera (Input.mousePosition).Equals ("Pistolj_sa_kontrolama"))
			{
				
				UnityEngine.Debug.Log ("-------------> Opali pistolj");
				AnimationController.animationControler.OpaliPistolj ();

				return;
			}
		}

		if (Input.GetMouseButtonDown(0) && OnemoguciKlik==false)
		{
		AnimationController.animationControler.UgasiSlushanje();

			
			// The press position and both hit names are kept for the release comparison and the
			// swipe coroutines.
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			// ako nije dugme za golickanje percetom ugasi perce
			if (rez2dKamera != "GolickanjePercetomDugme" && rez2dKamera != "PerceZaGolickanje")
			{
				UgasiPerceZaGolickanje ();
			}

			// 3D targets are checked only when the HUD ray hit nothing, so 2D buttons take
			// priority. The three coroutines are started by name and set drziPristisnuto, which
			// they read after their delay to tell a hold from a quick tap.
			if (rez2dKamera == "") 
			{   
				UnityEngine.Debug.Log (rez3dKamera);
				if (rez3dKamera == "StomakKol" && EnergyController.bolestanJe==false && AnimationController.zabranaKlika==false)
				{
					StartCoroutine ("ProveriSwipeStomaka");
					drziPristisnuto =true;
				}
				else if (rez3dKamera == "GlavaKol" && EnergyController.bolestanJe==false && AnimationController.zabranaKlika==false)
				{
					UnityEngine.Debug.Log ("Poziva ProveriSwipeGlave");
					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto =true;
				}
				else if (rez3dKamera == "" && EnergyController.bolestanJe==false && AnimationController.zabranaKlika==false)
				{
					StartCoroutine ("ProveriSwipePrazno");
					drziPristisnuto =true;
				}
			}
			else 
			{
				// A press on the feather grabs it. The feather-drag block below then runs every
				// frame until release.
				if (rez2dKamera == "PerceZaGolickanje")
				{
					uhvacenoPerce = true;
				}
				AnimacijaDugmeta(rez2dKamera,0);

			}
		}
		else if (Input.GetMouseButtonUp(0) && OnemoguciKlik==false)
		{
			PozicijaMisKrajnja = Input.mousePosition;

			string rez2dKameraPlusUpPozicija=RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraPlusUpPozicija=RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// Branches on the press-time HUD result. Stomach petting ends first, then an
			// empty-space swipe, then head following. Only when none of these is active is a tap
			// sent to KlikNa3DObjekat, and only if the press and release hit the same object;
			// pressing StomakKol and releasing on GlavaKol sends nothing.
			if (rez2dKamera == "") 
			{
				if(PoceoStomak==true)
				{
					ZavrsiStomakGolicanje();

				}

				else if (PoceoSwipePrazno==true)
				{
					ZavrsiSwipePrazno();
				}


				else if(pratiGlavom==true && EnergyController.bolestanJe==false)
				{
					pratiGlavom=false;
					AnimationController.animationControler.PustiIdle("PratioGlavom");
				}

				else if (rez3dKamera == rez3dKameraPlusUpPozicija) 
				{
					KlikNa3DObjekat(rez3dKameraPlusUpPozicija);
				}
			}
			else 
			{
				// A 2D click fires only when release hits the same name as press, so dragging off
				// a button cancels it.
				if(rez2dKamera==rez2dKameraPlusUpPozicija)
				{
					KlikNa2DObjekat(rez2dKameraPlusUpPozicija);
				}
				// Following a toy takes precedence over dropping the feather on the same release.
				if(pratiIgracku==true && EnergyController.bolestanJe==false)
				{
					pratiIgracku=false;
					AnimationController.animationControler.PustiIdle("PratioIgracku");
					ZavrsioPracenjeIgracke();
				}

				else if (uhvacenoPerce==true)
				{
					UgasiPerceZaGolickanje();
				}

				AnimacijaDugmeta(rez2dKamera,1);

			}
		}



		// While held, the head turns toward the pointer. The pointer's HUD world point is offset
		// from the mouth anchor, and diffX is divided by -1.5 and diffY by 1.5. For example, a
		// pointer 3 units right and 1.5 above the mouth gives PozicijaGlaveVodoravno -2 and
		// PozicijaGlaveUspravno 1.
		if (drziPristisnuto==true && EnergyController.bolestanJe==false)
		{
			Vector2 mojaLocka= new Vector2( pozicijaUsta.position.x,pozicijaUsta.position.y)  ;


			Vector3 mojaDrugaLocka= Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);

			Vector2 mojaDrugaLockaV2= new Vector2(mojaDrugaLocka.x, mojaDrugaLocka.y);

			float diffX = mojaDrugaLockaV2.x - mojaLocka.x ;
			float diffY = mojaDrugaLockaV2.y - mojaLocka.y;
			MainModelController.mainModelController.GetComponent<Animator>().SetFloat ("PozicijaGlaveVodoravno",diffX/-1.5f);
			MainModelController.mainModelController.GetComponent<Animator>().SetFloat ("PozicijaGlaveUspravno",diffY/ 1.5f);

		}

		if (uhvacenoPerce==true)
		{
			Vector3 perceStart= Input.mousePosition ;
			Vector3 konvertovanoScreenToWorld=Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(perceStart.x,perceStart.y));
			// The feather follows the pointer, offset by -0.1 in x and +0.1 in y, at the captured
			// depth.
			perceZaGolickanje.transform.position=new Vector3(konvertovanoScreenToWorld.x-0.1f, konvertovanoScreenToWorld.y+0.1f, pocetnaPozicijaPerceta.z);

			if (vreme < Time.time)
			{
				// The sampling zone is HUD x between 99 and 102, y above -4, and y under the mouth
				// anchor plus 1.7. vreme advances only inside the zone, so outside it the check
				// runs every frame and the guard prevents duplicate stop coroutines.
				if (konvertovanoScreenToWorld.x>99f  && konvertovanoScreenToWorld.x<102 && konvertovanoScreenToWorld.y>-4)
				{
					if (konvertovanoScreenToWorld.y < (pozicijaUsta.position.y + 1.7f))
					{
						vreme = Time.time + 0.1f;

						// Trace with samples 0.1 s apart, each moving 0.3 units: brzagolic goes 0
						// to 1, then 1 to 2, and on the third sample 2 > 1 starts the entry
						// animation. Movement while the animation runs cancels a pending stop. A
						// still sample resets the count and starts the 0.8 s stop timer once.
						if (Vector3.Magnitude (konvertovanoScreenToWorld - prevPos) > 0.1f) 
						{
							if(brzagolic>1)
							{
								if(aktivnaAnimGolicanjePercetom==false)
								{
									aktivnaAnimGolicanjePercetom=true;
									LivingRoom2DController.golickasGaPercetom = true;
									PokreniUlaznuAnimacijuGolickanje();

								}
								else if(aktivnaAnimGolicanjePercetom==true)
								{
									korutinaStartovana=false;
									StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");
								}

							}

							brzagolic++;
						}
						else if (korutinaStartovana==false)
						{
							brzagolic=0;
							
							StartCoroutine ("ZaustaviAnimacijuGolickanjePercetom");
						}

						prevPos = konvertovanoScreenToWorld;
					}
					else 
					{
						if (korutinaStartovana == false)
						{
							brzagolic=0;
							StartCoroutine ("ZaustaviAnimacijuGolickanjePercetom");
						}
						
					}

				}
				
				else 
				{
					if (korutinaStartovana == false)
					{
						brzagolic=0;
						StartCoroutine ("ZaustaviAnimacijuGolickanjePercetom");
					}
					
				}
			}



		}

		else if (LivingRoom2DController.mazisGa==true)
		{
			Vector3 mazenje= Input.mousePosition ;

			Vector3 mazenjeWorld = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(mazenje.x,mazenje.y));	
			if (vreme < Time.time)
			{
				if (mazenjeWorld.x>98f  && mazenjeWorld.x<102 && mazenjeWorld.y>-4)
				{
					if (mazenjeWorld.y < (pozicijaUsta.position.y + 1.7f))
					{
						vreme = Time.time + 0.1f;

						if (Vector3.Magnitude (mazenjeWorld - prevPos) > 0.01f) 
						{
							if(brzagolic>1)
							{
								if(aktivnaAnimMazenja==false)
								{
									aktivnaAnimMazenja=true;
									PokreniUlaznuAnimacijuMazenje();

								}
								else if(aktivnaAnimMazenja==true)
								{
									prekidAnimMazenja=false;
									StopCoroutine("ZaustaviAnimacijuGolickanje");
								}

							}

							brzagolic++;
						}
						else if (prekidAnimMazenja==false)
						{
							brzagolic=0;
							
							StartCoroutine ("ZaustaviAnimacijuGolickanje");
						}

						prevPos = mazenjeWorld;
					}
					else 
					{
						if (prekidAnimMazenja == false)
						{
							brzagolic=0;
							StartCoroutine ("ZaustaviAnimacijuGolickanje");
						}
						
					}

				}
				
				else 
				{
					if (prekidAnimMazenja == false)
					{
						brzagolic=0;
						StartCoroutine ("ZaustaviAnimacijuGolickanje");
					}
					
				}
			}
		}


			else if ( pratiIgracku == false && EnergyController.bolestanJe == false && EnergyController.gladanJe == false
				&& EnergyController.pishkiMuSe == false && EnergyController.prljaviZubi == false && EnergyController.prljavJe == false && EnergyController.smorenJe == false && EnergyController.umoranJe == false) {


				// The first qualifying frame arms a 2 s delay. After that, each successful check
				// shows a bubble and re-arms for 12 s. A failed check leaves the timer expired, so
				// the check repeats every qualifying frame.
				if (tNativeAd == 0) {
					tNativeAd = Time.time + 2f;


				} else if (tNativeAd < Time.time) {
					if (ProveriNativeAdsIInstaliraneApps()) {

						tNativeAd = Time.time + 12f;
						PrikaziBubbleNativeAdIliCrossPromo ();
					}
				}
			}

	}

	/// <summary>
	/// Returns true when a native ad is loaded or when any externalGames entry is not installed.
	/// With no ad and an empty list it returns false.
	/// </summary>
	public bool ProveriNativeAdsIInstaliraneApps()
	{
		bool shouldShowBubble=false;

		if (NativeAdKontroler.ad_loaded) {

			shouldShowBubble = true;
		
		}

		for(int i=0; i< MiniGamesScreenController.miniGamesScreenController.externalGames.Length;i++)
		{
			if(MiniGamesScreenController.miniGamesScreenController.externalGames[i].instaliran==false)
			{
				shouldShowBubble=true;
			}
		}
		return shouldShowBubble;
	}

	/// <summary>
	/// A loaded native ad always uses bubble 12. Otherwise the list is walked in order, and the
	/// first uninstalled entry that matches one of four package strings and is not yet flagged
	/// fills bubble 13. The bubble gets that entry's icon, an "INSTALL" label and a title looked up
	/// by index, with newlines turned into spaces. The entry is then flagged and the loop stops.
	/// </summary>
	public void PrikaziBubbleNativeAdIliCrossPromo()
	{
		if (NativeAdKontroler.ad_loaded) {
			ScreenFlowController.screenFlowController.UpaliBubble(12);
                
		}

		else 
		{
			bool pokazanPromo = false;
			for(int i=0; i< MiniGamesScreenController.miniGamesScreenController.externalGames.Length;i++)
			{
				if (MiniGamesScreenController.miniGamesScreenController.externalGames[i].instaliran == false) 
				{

					if(MiniGamesScreenController.miniGamesScreenController.externalGames[i].paket=="com.mycatemma.virtualpet" &&
						EmmaShown==false)
					{
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().SetCurrentAdType(NativeAdKontroler4OurGames.type.Emma);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajSliku(emmaIcon);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajCallToActionText("INSTALL");
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajTitle(XmlParserController.xmlParserController.VratiMiTekst2 (282).stringValue.Replace (System.Environment.NewLine, " "));
						EmmaShown = true;
						ScreenFlowController.screenFlowController.UpaliBubble (13);
						pokazanPromo = true;
						break;
					}
					else if(MiniGamesScreenController.miniGamesScreenController.externalGames[i].paket=="com.mashathedog.myvirtualpet" &&
						                    MashaShown==false)
					{
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().SetCurrentAdType(NativeAdKontroler4OurGames.type.Masha);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajSliku(mashaIcon);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajCallToActionText("INSTALL");
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajTitle(XmlParserController.xmlParserController.VratiMiTekst2 (280).stringValue.Replace (System.Environment.NewLine, " "));
						MashaShown = true;
						ScreenFlowController.screenFlowController.UpaliBubble (13);
						pokazanPromo = true;
						break;
					}
				
					else if(MiniGamesScreenController.miniGamesScreenController.externalGames[i].paket=="com.mytooth.virtualpet" &&
						                    ToothShown==false)
					{
							
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().SetCurrentAdType(NativeAdKontroler4OurGames.type.Tooth);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajSliku(toothIcon);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajCallToActionText("INSTALL");
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajTitle(XmlParserController.xmlParserController.VratiMiTekst2 (281).stringValue.Replace (System.Environment.NewLine, " "));
						ToothShown = true;
						ScreenFlowController.screenFlowController.UpaliBubble (13);
						pokazanPromo = true;
						break;
					}
					else if(MiniGamesScreenController.miniGamesScreenController.externalGames[i].paket=="com.oscarthecat.myvirtualpet" &&
						                    OscarShown==false)
					{
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().SetCurrentAdType(NativeAdKontroler4OurGames.type.Oscar);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajSliku(oscarIcon);
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajCallToActionText("INSTALL");
						Bubbles2DController.bubbles2DController.bubbles[13].transform.GetComponent<NativeAdKontroler4OurGames>().UcitajTitle(XmlParserController.xmlParserController.VratiMiTekst2 (283).stringValue.Replace (System.Environment.NewLine, " "));
						OscarShown = true;
						ScreenFlowController.screenFlowController.UpaliBubble (13);
						pokazanPromo = true;
						break;
					}
					else 
					{
					
						// An uninstalled entry that matched no unshown game is skipped.
					}


				}

			}
			// When no promo started and some were already shown, all four flags are cleared and
			// the list is scanned again from the start.
			if (!pokazanPromo && (EmmaShown || MashaShown || OscarShown || ToothShown)) {
				EmmaShown=MashaShown=OscarShown=ToothShown= false;
				// After the flags are cleared this call cannot recurse again. For example, if only
				// one matching entry is uninstalled and already flagged, the first pass shows
				// nothing and clears the flags, and the second pass shows it. A second pass that
				// also shows nothing ends with every flag false.
				PrikaziBubbleNativeAdIliCrossPromo();
			}
		}
	}

	/// <summary>
	/// Waits 1.2 s, then asks AnimationController for SkaciNaTopPoziciji.
	/// </summary>
	IEnumerator CekajNaTopPoziciji()
	{
		yield return new WaitForSeconds(1.2f);
		AnimationController.animationControler.SkaciNaTopPoziciji ();
	}

	void ZavrsioPracenjeIgracke()
	{

	}

	public void UpaliMeduNaStartnojPoziciji()
	{

	}

	/// <summary>
	/// Clears PoceoSwipePrazno and reads the pointer again as the release position before testing
	/// for a swipe.
	/// </summary>
	private void ZavrsiSwipePrazno()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa()==true)
		{
			if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x>Sirina/5)
			{
			}
			else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x<-Sirina/5)
			{
			}

		}
	}


	/// <summary>
	/// Clears the guard and cancels any pending stop coroutine before playing
	/// PustiDolazakGolicanje, so a stale timer cannot end the new animation.
	/// </summary>
	private void PokreniUlaznuAnimacijuGolickanje()
	{
		korutinaStartovana=false;

		StopCoroutine("ZaustaviAnimacijuGolickanjePercetom");
		AnimationController.animationControler.PustiDolazakGolicanje ();
	}

	/// <summary>
	/// Sets the guard and waits 0.8 s. The sampler cancels it by name if movement resumes.
	/// Otherwise it plays the exit animation when needed, clears both tickle flags and the guard,
	/// and stops the petting sound.
	/// </summary>
	private IEnumerator ZaustaviAnimacijuGolickanjePercetom()
	{
		korutinaStartovana=true;
		yield return new WaitForSeconds(0.8f);
		if(aktivnaAnimGolicanjePercetom==true)
		{
			AnimationController.animationControler.PustiOdlazakIzGolicanja ();
            
        }
		aktivnaAnimGolicanjePercetom = false;
		LivingRoom2DController.golickasGaPercetom = false;
		korutinaStartovana=false;
        SoundController.soundController.ZaustaviJedanZvuk(ZvukoviKontroler.Sounds.levelup_petting_my_pet);
        
    }



	/// <summary>
	/// After 0.3 s the vertical test runs first. Screen y grows upward, so a start y above the end
	/// y by more than Visina/10 sets swipeNagore and calls DetektovanSwipeNaGore. For example, on a
	/// 1920 px tall screen the threshold is 192 px. A general swipe comes next. A press still held
	/// with no swipe turns on head following and picks BrojAnimacije 11 when sick, bored, hungry or
	/// tired, and 71 otherwise.
	/// </summary>
	private IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.3f);	
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeVertikalnogSvajpa()==true)
		{
			if(swipeNagore==true)
			{
				AnimationController.animationControler.DetektovanSwipeNaGore();
			}
			else 
			{
				AnimationController.animationControler.DetektovanSwipeNaDole();
			}
			yield break;
		}
		if(IspitivanjeSvajpa()==true)
		{
			ZavrsiSwipePrazno();
		}
		else if(drziPristisnuto==true)
		{
			AnimationController.animationControler.ZaustaviCekanje(0);
			pratiGlavom=true;
			if(EnergyController.bolestanJe==true || EnergyController.smorenJe==true || EnergyController.gladanJe==true || EnergyController.umoranJe==true)
			{
				MainModelController.mainModelController.GetComponent<Animator>().SetInteger ("BrojAnimacije", 11);
			}

			else
			{
				MainModelController.mainModelController.GetComponent<Animator>().SetInteger ("BrojAnimacije", 71);
			}
			UnityEngine.Debug.Log("Drzi Pritisnuto na Prazno");
		}
		UnityEngine.Debug.Log("ProveriSwipePrazno");
	}


	/// <summary>
	/// Waits 0.1 s and logs the displacement so far, waits 0.2 s more, then samples again. If there
	/// is no swipe and the press is still held, and the pet is not tired and clicks are allowed,
	/// petting starts. A swipe on the stomach does nothing.
	/// </summary>
	private IEnumerator ProveriSwipeStomaka()
	{
		yield return new WaitForSeconds (0.1f);	
		PozicijaMisKrajnja = Input.mousePosition;

		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float xDiffrence = Math.Abs (PozicijaMisKrajnja.x - PozicijaMisPocetna.x) ;
		UnityEngine.Debug.Log ("Screen height  ----> "+ Visina);
		UnityEngine.Debug.Log ("Screen width  ----> "+ Sirina);
		UnityEngine.Debug.Log ("Difference x ----> " + xDiffrence);
		UnityEngine.Debug.Log ("Difference y ----> " + yDiffrence);
		yield return new WaitForSeconds (0.2f);	
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa()==true)
		{
		}
		else if (drziPristisnuto==true && EnergyController.umoranJe==false && AnimationController.zabranaKlika==false){
			PoceoStomakGolicanje();
		}
		
	}


	/// <summary>
	/// After 0.1 s, a horizontal drag larger than Sirina/5 in either direction plays KlikNaGlavu. A
	/// drag that passes only on the vertical axis does nothing. A press already released counts as
	/// a head tap; KlikNa3DObjekat has no head case, so head taps are handled here. A press still
	/// held starts petting, as on the stomach.
	/// </summary>
	private IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds (0.1f);	
		PozicijaMisKrajnja = Input.mousePosition;
		if(IspitivanjeSvajpa()==true)
		{
			UnityEngine.Debug.Log ("Ispitivanje swipe-a");

			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5) {
				UnityEngine.Debug.Log ("Swipe SAMAR LEVO");
				AnimationController.animationControler.KlikNaGlavu ();

			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5) {
				UnityEngine.Debug.Log ("Swipe SAMAR DESNO");
				AnimationController.animationControler.KlikNaGlavu ();
			}	


		}

		else if(drziPristisnuto==false)
		{
			UnityEngine.Debug.Log ("Udarac u Glavu");
			AnimationController.animationControler.KlikNaGlavu ();


			StopCoroutine("ProveriSwipeGlave");
		}
		else 
		{
			UnityEngine.Debug.Log ("Prolazi ovdeeee");
			if (drziPristisnuto==true && EnergyController.umoranJe==false && AnimationController.zabranaKlika==false){
				PoceoStomakGolicanje();
			}
		}

	}

	/// <summary>
	/// Petting counterpart of ZaustaviAnimacijuGolickanjePercetom. prekidAnimMazenja guards against
	/// duplicates and is cleared when the 0.8 s wait ends.
	/// </summary>
	private IEnumerator ZaustaviAnimacijuGolickanje()
	{
		
		prekidAnimMazenja=true;
		yield return new WaitForSeconds(0.8f);
		
		if(aktivnaAnimMazenja==true)
		{
			KrajAnimacijaMazenje();
		}
		aktivnaAnimMazenja=false;
		
		prekidAnimMazenja=false;
		
	}

	private void PokreniUlaznuAnimacijuMazenje()
	{
		AnimationController.animationControler.PoceoGolicanje ();
	}
	
	private void KrajAnimacijaMazenje()
	{
		AnimationController.animationControler.PrekidGolicanja ();
		
	}

	/// <summary>
	/// Setting mazisGa switches Update into the petting sampler. PoceoStomak makes the next release
	/// end petting.
	/// </summary>
	private void PoceoStomakGolicanje()
	{
		LivingRoom2DController.mazisGa = true;
		UnityEngine.Debug.Log ("Poceo stomak ili glava mazenje");
		PoceoStomak=true;
		AnimationController.animationControler.ResetujVremePocetakMazenja ();

	}

	/// <summary>
	/// Ends petting on release. It clears the running flag and mazisGa, and sets vreme to 0 so the
	/// next sampler session starts at once. It also stops the heart effect and all sounds.
	/// </summary>
	private void ZavrsiStomakGolicanje()
	{

		aktivnaAnimMazenja=false;
		EnergyController.energyController.PrestaniSrce ();
		vreme = 0;
		LivingRoom2DController.mazisGa = false;
		UnityEngine.Debug.Log ("Zavrshio stomak ili glava mazenje");

		PoceoStomak=false;
		AnimationController.animationControler.ZavrshioGolicanje ();
		SoundController.soundController.ZaustaviSveZvuke ();

	}

	/// <summary>
	/// Clears both petting and feather flags and asks AnimationController to interrupt both
	/// animations for a level-up.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp()
	{
		LivingRoom2DController.mazisGa = false;
		LivingRoom2DController.golickasGaPercetom = false;
		UnityEngine.Debug.Log ("Zavrshio stomak PREDE zbog level up");
		PoceoStomak=false;
		AnimationController.animationControler.PrekiniMazenjeZbogLevelUp ();
		AnimationController.animationControler.PrekiniGolickanjeZbogLevelUp ();

	}

	/// <summary>
	/// Ignored entirely while AnimationController.zabranaKlika is set. Body-part taps also require
	/// the pet not to be sick. The console and easel open their screens regardless, and the easel
	/// shows the sick or tired dialog instead of opening when those flags are set.
	/// </summary>
	private void KlikNa3DObjekat(string imeObjekta)
	{

		UnityEngine.Debug.Log (imeObjekta);

		if (AnimationController.zabranaKlika == false)
		{
			if (imeObjekta == "LeftHandColider" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.UdaracLevaRuka ();
			}

			else if (imeObjekta == "RightHandColider" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.UdaracDesnaRuka ();
			}

			else if (imeObjekta == "StomakKol" && EnergyController.bolestanJe==false)
			{
				// Update clears drziPristisnuto before calling this, so on that path the check
				// passes.
				if (drziPristisnuto == false) 
				{
					// The stomach boundary defaults to the baby value and is replaced by the value
					// for the loaded scene index.
					float granicaStomaka = MainSetterController.stomakGranicaBaby;

					if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index)
					{
						granicaStomaka = MainSetterController.stomakGranicaBaby;
					}

					else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index)
					{
						granicaStomaka = MainSetterController.stomakGranicaBoy;
					}

					else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index)
					{
						granicaStomaka = MainSetterController.stomakGranicaMan;
					}

					else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
					{
						granicaStomaka = MainSetterController.stomakGranicaGranpa;
					}

					// A second ray at the current pointer gives the world y of whatever it hits.
					// The 1000 miss value is filtered out. For example, with a boundary of 1.2, a
					// hit at y 1.5 plays the tickle animation and a hit at y 0.9 plays
					// KlikNaStomak.
					float pozicijaStomaka = ProveriPozStomaka (Input.mousePosition);
					if (pozicijaStomaka > 999f)
					{
						return;
					}

					if (pozicijaStomaka > granicaStomaka)
					{
						AnimationController.animationControler.PustiAnimGolickanje ();
					}
					else 
					{
						AnimationController.animationControler.KlikNaStomak ();
					}
				}


			}

			else if (imeObjekta == "UvoLevoKol" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.KlikNaLevoUvo ();
			}

			else if (imeObjekta == "UvoDesnoKol" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.KlikNaDesnoUvo ();
			}

			else if (imeObjekta == "NogaDesnaKol" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.KlikNaDesnuNogu ();
			}

			else if (imeObjekta == "NogaLevaKol" && EnergyController.bolestanJe==false)
			{
				AnimationController.animationControler.KlikNaLevuNogu ();
			}

			else if (imeObjekta.Contains ("Konzola_"))
			{
				ScreenFlowController.screenFlowController.UpaliMiniGames ();

				SoundController.soundController.PustiZvuk (ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
            }
			else if (imeObjekta.Contains ("_Easel"))
			{
				SoundController.soundController.PustiZvuk (ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);

				if (EnergyController.bolestanJe == true)
				{
					ScreenFlowController.screenFlowController.UpaliBolestanDijalog ();
				}
				else if (EnergyController.umoranJe == true)
				{
					ScreenFlowController.screenFlowController.UpaliToTiredDijalog ();
				}

				else {
					UnityEngine.Debug.Log ("Ucitaj bojanke!!!!!!");

					ScreenFlowController.screenFlowController.UpaliBojanke ();

				}
			}
		}

	}

	/// <summary>
	/// Waits 2 s for the image file. If the file exists, it scales the preview, opens the share
	/// screen, and sends the path to Komunikacija as OsveziGaleriju. A missing file is only logged.
	/// </summary>
	private IEnumerator UpaliShare(string putanja)
	{
		yield return new WaitForSeconds (2);

		if (System.IO.File.Exists (putanja) == true) {
			ScreenShotKontroler.screenShotKontroler.PodesiScaleSlike ();	
			ScreenFlowController.screenFlowController.UpaliShare ();
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("OsveziGaleriju",putanja);
			}
		} else {
			UnityEngine.Debug.Log ("--->Problem taking picture");
		}
	}
		

	/// <summary>
	/// Two separate if-chains run in order. The first handles the skip-sleep potion and the click
	/// sound: ScreenshotDugme gets its own sound, and every other name except MedaNaPodu gets the
	/// generic sound. The second chain routes the name to a screen or action. A name matched in the
	/// first chain still reaches the second.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if (imeObjekta == "SkipSleepDugme")
		{
			// With a potion left, one is spent and saved before PodesiBrojPotiona reloads the
			// array, so the label shows the new count. With none left, the potion shop opens
			// marked as entered from the living room.
			if (kolicinaNamirnicaPotions[2] > 0)
			{
				SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.skip_sleep_potion_pop_sound);
				UnityEngine.Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				Scene2dController.scene2DController.pogasiSveDugmiceZaSkipSleep();
				EnergyController.energyController.PijeSleepNapitakIzAjncera();
				AnimationController.animationControler.KadPijeNapitak();
			}
			else
			{
				SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
                ScreenFlowController.potionShop_EntryType= ScreenFlowController.PotionShop_EntryType.LivingRoom;
				ScreenFlowController.screenFlowController.UpaliFrizider();




			}
			PodesiBrojPotiona();
		}
		else if (imeObjekta == "ScreenshotDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_click_2_2_v1_6_5_1);
		}
		else if (imeObjekta != "MedaNaPodu") 
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
		}

		if (imeObjekta == "KuhinjaSobaDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
		}
		else if(imeObjekta == "DnevnaSobaDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
		}
		else if(imeObjekta == "SpavacaSobaDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
		}
		else if(imeObjekta == "JelkicaSobaDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);

		    ScreenFlowController.screenFlowController.UpaliJelkaScenu();
		}
		else if(imeObjekta == "LevelDugme")
		{
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}
		else if(imeObjekta == "ScreenshotDugme")
		{
			TakeScreenshot();
		}
		else if (imeObjekta == "SlikajSeDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu ();
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}
		else if(imeObjekta == "SettingsDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}
		else if (imeObjekta == "MiniGamesDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
			ScreenFlowController.screenFlowController.UpaliMiniGames ();
		}
		else if (imeObjekta == "DressUpDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);

			LivingRoom2DController.DressUpIzDnevne = true;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu ();
		}
		else if (imeObjekta == "DecorDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
			ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu ();

		}
		else if (imeObjekta == "WatchVideosDugme")
		{
			AnimationController.animationControler.UgasiSlushanje ();
		}
		else if (imeObjekta == "RecordVideosDugme")
		{
			AnimationController.animationControler.UgasiSlushanje ();
			AnimationController.animationControler.PustiIdle ("everyPlayRecord");
			EveryPlayController.everyPlayController.SnimanjeDugme ();
		}
		else if (imeObjekta == "BuyShopDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
			ScreenFlowController.screenFlowController.UpaliBuyFullGame(); 
		}

		else if (imeObjekta == "FreeShopDugme")
		{
			SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.ui_short_info_1_2_2_1_1);
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		}
		else if (imeObjekta == "KlavirSobaDugme")
		{
			AnimationController.animationControler.UgasiSlushanje ();
			ScreenFlowController.screenFlowController.UpaliKlavirSobu ();
		}
		else if (imeObjekta == "GolickanjePercetomDugme")
		{
			AnimationController.animationControler.UgasiSlushanje ();
			AnimationController.animationControler.PustiIdle ("klik na dugme");
			// On the first use, the feather's scene position replaces the sentinel start position.
			// Later presses toggle the feather. A sick pet gets the sick dialog instead of the
			// feather.
			if (pocetnaPozicijaPerceta.x > 9999)
			{
				pocetnaPozicijaPerceta = perceZaGolickanje.transform.position;
			}
			if (perceAktivno == false)
			{
				if (EnergyController.bolestanJe == false)
				{
					UpaliPerceZaGolickanje();
				}
				else 
				{
					ScreenFlowController.screenFlowController.UpaliBolestanDijalog ();
				}
			}
			else 
			{
				UgasiPerceZaGolickanje();
			}
		}
		else if (imeObjekta == "FunnyHeadPunchDugme")
		{
			if (EnergyController.bolestanJe == false)
			{
				AnimationController.animationControler.UgasiSlushanje ();
				PustiFunnyHeadPunchAnim();
			}
			else 
			{
				ScreenFlowController.screenFlowController.UpaliBolestanDijalog ();
			}

		}
		else if (imeObjekta == "Lajanje")
		{
			if (EnergyController.bolestanJe == false)
			{
				AnimationController.animationControler.UgasiSlushanje ();
				AnimationController.animationControler.Lajanje ();
			}
			else 
			{
				ScreenFlowController.screenFlowController.UpaliBolestanDijalog ();
			}
		}

		else if (imeObjekta == "DiscountDugme")
		{
			ScreenFlowController.screenFlowController.UpaliSpecialOffer ();

		}
		else if (imeObjekta == "OptionsDugme")
		{
			// Flips the options button to the opposite of its current open state.
			if(GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().getOptionsButtonState())
			{
				GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().OtvoriZatvoriOptionsDugme (false);
			}
			else 
			{
				GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().OtvoriZatvoriOptionsDugme (true);
			}
		}
        else if (imeObjekta == "GalleryDugme") {
            ScreenShotKontroler.screenShotKontroler.Galerija();
        }
		else if (imeObjekta == "MisijeDugme") {
			ScreenFlowController.screenFlowController.UpaliMisijeEkran();
		}
        else if (imeObjekta == "DnevnaNagradaDugme") {
            ScreenFlowController.screenFlowController.UpaliDnevneNagradeEkran();
        }
        else if (imeObjekta == "WishlistDugme") {
            ScreenFlowController.screenFlowController.UpaliWishlistEkran();
        }
        else if (imeObjekta == "NaughtyOrNiceDugme") {
            ScreenFlowController.screenFlowController.UpaliNaughtyEkran();
        }
	}
		

    /// <summary>
    /// Plays the living room music and blocks listening so the sound does not trigger the listening
    /// reaction.
    /// </summary>
    private void UpaliZvuk() {
        SoundController.soundController.PustiZvuk(ZvukoviKontroler.Sounds.backgroundMusicLivingRoomFirstDone);
        AnimationController.animationControler.BlokirajSlusanjeZbogZvuka();
        AnimationController.animationControler.UgasiSlushanje();
    }

	void TakeScreenshot()
	{
		ScreenShotKontroler.screenShotKontroler.Slikaj ();
	}

	void OnApplicationPause(bool arg)
	{
		if (pauza == true)
		{
			if (arg == true)
			{
		
			}
			if (arg == false)
			{

			}
		}
	}

	/// <summary>
	/// Shows the dress-up badge with the count of new items in child 1's TextMesh, or hides it at
	/// zero.
	/// </summary>
	public void PodesiNotifikacijeNovihStvariDressUp()
	{
		if (MainSetterController.mainSetterController.VratiNoveStvariDressUp() > 0)
		{
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive (true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild (1).GetComponent<TextMesh> ().text = MainSetterController.mainSetterController.VratiNoveStvariDressUp().ToString();        
		} 
		else 
		{
				MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive (false);  
		}
	}

	/// <summary>
	/// Same as the dress-up badge, but for new living room decor items.
	/// </summary>
	private void PodesiNotifikacijeNovihStvariDecorDnevna()
	{
		
		if (MainSetterController.mainSetterController.VratiNoveStvariDecorDnevna() > 0)
		{
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive (true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.transform.GetChild (1).GetComponent<TextMesh> ().text = MainSetterController.mainSetterController.VratiNoveStvariDecorDnevna().ToString();        
		} 
		else 
		{
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive (false);  
		}
	}

	void ProveriTrening()
	{

	}

	/// <summary>
	/// True when the press-to-release displacement on either axis exceeds Sirina/5. Both axes use
	/// the width. For example, on a 1080 px wide screen the threshold is 216 px, so a 250 px drag
	/// up, down, left or right counts.
	/// </summary>
	private bool IspitivanjeSvajpa()
	{
	    if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
	    {
	        return true;
	    }
	    else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
	    {
	        return true;
	    }

	    else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
	    {
	        return true;
	    }
	    else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
	    {
	        return true;
	    }
	    return false;
	}

	/// <summary>
	/// Uses the height: Visina/10. It records direction in swipeNagore, which is true when the
	/// start y is above the end y.
	/// </summary>
	private bool IspitivanjeVertikalnogSvajpa()
	{

		if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Visina / 10f)
		{
			swipeNagore = true;
			return true;

		}

		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Visina / 10f)
			{
				swipeNagore=false;
				return true;

			}
		
		return false;
	}

	/// <summary>
	/// When on is 0, it remembers the name and sets dugmePritisnuto on that object's Animator. Any
	/// other value clears it on the remembered object. Objects are found with GameObject.Find, so
	/// only active objects matching the name are affected, and a missing object or Animator is
	/// skipped.
	/// </summary>
	void AnimacijaDugmeta (string arg,int on)
	{
		if (on == 0) 
		{
			pom=arg;
			if (GameObject.Find (pom) != null)
			{
				if(GameObject.Find (pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else 
		{
			if(GameObject.Find(pom)!= null)
			{
				if(GameObject.Find(pom).GetComponent<Animator> ()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator> ().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	/// <summary>
	/// Casts up to 30 units from the HUD camera and returns the hit transform's name. A miss
	/// returns "", which Update treats as nothing hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit,30))
		{

			return hit.transform.name;
		}
		return "";
	}

	/// <summary>
	/// Same as RaycastFunct2DCamera, but from the main 3D camera.
	/// </summary>
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene3dController.scene3dController.mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit,30))
		{
			return hit.transform.name;
		}
		return "";
	}

	/// <summary>
	/// Returns the world y of the hit point. A miss returns 1000, which KlikNa3DObjekat rejects
	/// with its greater-than-999 check.
	/// </summary>
	private float ProveriPozStomaka(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene3dController.scene3dController.mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);


		if (Physics.Raycast(ray, out hit,30))
		{

			return hit.point.y;

		}

		return 1000;
	}
}
