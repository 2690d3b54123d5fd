/*
 * Runs the bedroom screen. On enable it places the 3D model and camera for the loaded scene,
 * restores the sleep state kept under the PlayerPrefs key "OstavljenDaSpava", loads the potion
 * counts and sets the notification badges. Update raycasts each press and release through the HUD
 * camera and the main camera. A release on the same 2D object goes to KlikNa2DObjekat, and a
 * release on the same 3D object goes to KlikNa3DObjekat, while coroutines decide whether a press
 * was a swipe, a hold or a tap. The static spavaAvatar, UgasenoSvetlo (set whenever the ambient
 * light goes gray) and OnemoguciKlik form the shared sleep state. The Zaspi coroutine sets them,
 * and a lamp click or the wake methods clear them.
 */
using UnityEngine;
using System.Collections;
using System;

public class BedRoom2DController : MonoBehaviour {

	public GameObject skipSleepDugme;
	public GameObject[] dugmiciZaGasenjePriscreenShootu;
	public GameObject RukaLamp;
	/// <summary>
	/// Looked up again only when the skip-sleep button is used with potions left. If the
	/// Komunikacija object is gone at that moment, the reference from the last lookup is reused.
	/// </summary>
	private Komunikacija kom;
	/// <summary>
	/// Hold the object names hit at press time so the release can compare them with its own
	/// raycast. The empty string means nothing was hit.
	/// </summary>
	private string rez2dKamera, rez3dKamera;
	/// <summary>
	/// OnemoguciKlik is true during the wait inside Zaspi and the second half of ZaspiSam. It
	/// blocks starting a head swipe and routes the release away from the 3D click handling.
	/// </summary>
	private bool PoceoSwipePrazno, OnemoguciKlik, UgasenoSvetlo;
	
	/// <summary>
	/// PozicijaMisPocetna is written only on press. PozicijaMisKrajnja is overwritten by the
	/// release and by each swipe coroutine before IspitivanjeSvajpa reads both.
	/// </summary>
	private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja, PozicijaKlika;

	/// <summary>
	/// Screen width in pixels, read once in Start. A fifth of it is the swipe threshold on both
	/// axes; for example, a width of 1080 gives 216 pixels.
	/// </summary>
	private float Sirina;
	/// <summary>
	/// True from a press on the head or on empty space until release. While it is true, Update
	/// steers the head every frame, and the swipe coroutines read it to tell a hold from a tap.
	/// </summary>
	private bool drziPristisnuto;

	/// <summary>
	/// Static, so it survives disabling and re-enabling the screen. Awake seeds it from
	/// PlayerPrefs.
	/// </summary>
	public static bool spavaAvatar;

	public TextMesh potionDugmeText;

	public static bool DressUpIzSpavace = false;

	public static BedRoom2DController bedRoom2DController=null;

	public GameObject OvciceSve;

	public GameObject NativeAd, OurNativeAd;

	public Sprite emmaIcon, mashaIcon, toothIcon, oscarIcon;

	/// <summary>
	/// Each flag is set when its promo is shown, so the rotation in
	/// PrikaziBubbleNativeAdIliCrossPromo moves on to the next uninstalled game.
	/// </summary>
	bool OscarShown=false, MashaShown=false, EmmaShown=false, ToothShown=false;

	/// <summary>
	/// Set by ProveriSwipePrazno when a press on empty space is still held after 0.3 s. The release
	/// clears it and plays the "PratioGlavom" idle.
	/// </summary>
	bool pratiGlavom; 

	/// <summary>
	/// Its local position is set per scene in PodesiModel. Its world x and y are the origin for the
	/// head-follow offsets in Update.
	/// </summary>
	public Transform pozicijaUsta;

	private void AktivirajRukuLampa() {
		RukaLamp.SetActive(true);
	}

	private void DeaktivirajRukuLampa(){
		RukaLamp.SetActive(false);
	}

    /// <summary>
    /// Acts only while UgasenoSvetlo is false. It shows RukaLamp when EnergyController.umoranJe is
    /// set and hides it otherwise. Once the light is gray, the hand is left as it was.
    /// </summary>
    public void ActivateDeactivateLampHand()
    {
        if (!UgasenoSvetlo)
        {
            if (EnergyController.umoranJe)
            {
                AktivirajRukuLampa();
            }
            else
            {
                DeaktivirajRukuLampa();
            }
        }
    }

	/// <summary>
	/// InvokeRepeating and CancelInvoke refer to this method by the string "ProveravajRukuLamp", so
	/// renaming it silently stops the 2-second lamp checks.
	/// </summary>
	private void ProveravajRukuLamp() {
		ActivateDeactivateLampHand();
	}

	/// <summary>
	/// When ProveriNativeAdsIInstaliraneApps returns false, it loops sound 80 and shows OvciceSve.
	/// Otherwise a native ad or promo bubble is shown in their place.
	/// </summary>
	private void AktivirajOvcice() {

		if (!ProveriNativeAdsIInstaliraneApps ()) {
			SoundController.soundController.PustiLoop (80);
			OvciceSve.SetActive (true);
		} else {
			PrikaziBubbleNativeAdIliCrossPromo ();
		}

	}

	/// <summary>
	/// Undoes both branches of AktivirajOvcice (sound, OvciceSve and both bubbles), so callers need
	/// not know which branch ran.
	/// </summary>
	private void DeaktivirajOvcice () {
		SoundController.soundController.ZaustaviJedanZvuk (80);
		OvciceSve.SetActive (false);
		UgasiBubbleNativeAdIliCrossPromo ();
	}

	/// <summary>
	/// Returns true if a native ad is loaded or any entry in externalGames has instaliran set to
	/// false. With no ad loaded and an empty array it returns false.
	/// </summary>
	public bool ProveriNativeAdsIInstaliraneApps ()
	{

		bool ima = false;

		if (NativeAdKontroler.ad_loaded == true) {
			ima = true;
		}

		for (int i = 0; i < MiniGamesScreenController.miniGamesScreenController.externalGames.Length; i++) {
			if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].instaliran == false) {
				ima = true;
			}
		}

		return ima;
	}

	/// <summary>
	/// A loaded native ad takes precedence. Otherwise the code walks externalGames in order and
	/// takes the first uninstalled entry whose paket matches one of the four package strings and
	/// whose shown flag is still false. For example, if the first uninstalled match already has its
	/// flag set and the second does not, the second is shown. The chosen entry gets its icon, an
	/// "INSTALL" button text and a title, then OurNativeAd is activated and the loop stops.
	/// </summary>
	public void PrikaziBubbleNativeAdIliCrossPromo () {

		if (NativeAdKontroler.ad_loaded == true) {
			NativeAd.SetActive (true);
		} else {

			for (int i = 0; i < MiniGamesScreenController.miniGamesScreenController.externalGames.Length; i++) {
				if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].instaliran == false) {

					if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].paket == "com.mycatemma.virtualpet" && EmmaShown == false) {
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().SetCurrentAdType (NativeAdKontroler4OurGames.type.Emma);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajSliku (emmaIcon);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajCallToActionText ("INSTALL");
						// Titles come from XmlParserController text entries 280 to 283, one per
						// promo. Line breaks are replaced with spaces so the title fits on one
						// line.
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajTitle (XmlParserController.xmlParserController.VratiMiTekst2 (282).stringValue.Replace (Environment.NewLine, " "));
						EmmaShown = true;
						OurNativeAd.SetActive (true);
						break;
					} else if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].paket == "com.mashathedog.myvirtualpet" && MashaShown == false) {
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().SetCurrentAdType (NativeAdKontroler4OurGames.type.Masha);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajSliku (mashaIcon);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajCallToActionText ("INSTALL");
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajTitle (XmlParserController.xmlParserController.VratiMiTekst2 (280).stringValue.Replace (Environment.NewLine, " "));
						MashaShown = true;
						OurNativeAd.SetActive (true);
						break;
					} else if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].paket == "com.mytooth.virtualpet" && ToothShown == false) {
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().SetCurrentAdType (NativeAdKontroler4OurGames.type.Tooth);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajSliku (toothIcon);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajCallToActionText ("INSTALL");
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajTitle (XmlParserController.xmlParserController.VratiMiTekst2 (281).stringValue.Replace (Environment.NewLine, " "));
						ToothShown = true;
						OurNativeAd.SetActive (true);
						break;
					} else if (MiniGamesScreenController.miniGamesScreenController.externalGames [i].paket == "com.oscarthecat.myvirtualpet" && OscarShown == false) {
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().SetCurrentAdType (NativeAdKontroler4OurGames.type.Oscar);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajSliku (oscarIcon);
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajCallToActionText ("INSTALL");
						OurNativeAd.transform.GetComponent<NativeAdKontroler4OurGames> ().UcitajTitle (XmlParserController.xmlParserController.VratiMiTekst2 (283).stringValue.Replace (Environment.NewLine, " "));
						OscarShown = true;
						OurNativeAd.SetActive (true);
						break;
					} else {
						// An uninstalled entry that does not start a promo is skipped.
					}
				}
			}
			// When no promo started and some were already shown, all four shown flags are cleared
			// and the selection restarts from the first game. Each promo is therefore shown once
			// before any repeats.
			if (!OurNativeAd.activeSelf && (EmmaShown || MashaShown || OscarShown || ToothShown)) {
				// After the reset, all four flags are false. If nothing matches on the recursive
				// call, the condition above fails and the recursion ends after one extra pass. The
				// check depends on OurNativeAd being inactive beforehand, which
				// UgasiBubbleNativeAdIliCrossPromo ensures.
				EmmaShown = MashaShown = OscarShown = ToothShown = false;
				PrikaziBubbleNativeAdIliCrossPromo ();
			}
		}
	}

	/// <summary>
	/// For both ad objects, it scales the first two grandchildren to zero, hides the third and
	/// deactivates the root. A later SetActive(true) therefore starts from zero scale.
	/// </summary>
	public void UgasiBubbleNativeAdIliCrossPromo () {
		NativeAd.transform.GetChild (0).GetChild (0).transform.localScale = new Vector3 (0f, 0f, 0f);
		NativeAd.transform.GetChild (0).GetChild (1).transform.localScale = new Vector3 (0f, 0f, 0f);
		NativeAd.transform.GetChild (0).GetChild (2).gameObject.SetActive (false);
		NativeAd.SetActive (false);

		OurNativeAd.transform.GetChild (0).GetChild (0).transform.localScale = new Vector3 (0f, 0f, 0f);
		OurNativeAd.transform.GetChild (0).GetChild (1).transform.localScale = new Vector3 (0f, 0f, 0f);
		OurNativeAd.transform.GetChild (0).GetChild (2).gameObject.SetActive (false);
		OurNativeAd.SetActive (false);
	}

	/// <summary>
	/// The model is placed before the camera.
	/// </summary>
	private void PodesiModelIKameru() {
		PodesiModel ();
		PodesiKameruZaSobu ();
	}

	/// <summary>
	/// The scene is chosen by comparing the legacy Application.loadedLevel build index with four
	/// scene indexes. Any other scene keeps the previous position, scale and mouth position, but
	/// still gets the bedroom rotation below.
	/// </summary>
	private void PodesiModel() {

		MainModelController.mainModelController.gameObject.SetActive (true);

		int ovaScena = UnityEngine.Application.loadedLevel;
		if (ovaScena == MainSetterController.babySanta_MainScene_Index) {
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelSpavacaSobaBaby;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabySpavacaSoba;
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaSpavacaSobaBaby;
		} else if (ovaScena == MainSetterController.boySanta_MainScene_Index) {
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelSpavacaSobaBoy;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBoySpavacaSoba;
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaSpavacaSobaBoy;
		} else if (ovaScena == MainSetterController.manSanta_MainScene_Index) {
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelSpavacaSobaMan;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleManSpavacaSoba;
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaSpavacaSobaMan;
		} else if (ovaScena == MainSetterController.granpaSanta_MainScene_Index) {
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozMainModelSpavacaSobaGranpa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale = MainSetterController.ScaleGranpaSpavacaSoba;
			pozicijaUsta.localPosition = MainSetterController.pozicijaUstaSpavacaSobaGranpa;
		}

		Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = MainSetterController.RotacijaMainModelSpavacaSoba; 
	}

	/// <summary>
	/// Sets the camera's local position and field of view, then its world rotation, from
	/// MainSetterController values.
	/// </summary>
	private void PodesiKameruZaSobu() {
		Scene3dController.scene3dController.mainCamera.transform.localPosition = MainSetterController.PozKamereSpavacaSoba;
		Scene3dController.scene3dController.mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereSpavacaSoba;
		Scene3dController.scene3dController.mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereSpavacaSoba;
	}


	/// <summary>
	/// Four counts stored with PlayerPrefsX under "kolicinaNamirnicaPotions", defaulting to 0. Only
	/// index 2 is spent and displayed on this screen.
	/// </summary>
	private int[] kolicinaNamirnicaPotions=new int[4];

	/// <summary>
	/// The order matters. The click and light flags are cleared before ProveriSpavanje, which may
	/// set UgasenoSvetlo again. Clearing OnemoguciKlik here also recovers from Zaspi being stopped
	/// in OnDisable during its wait, which leaves the flag true.
	/// </summary>
	private void OnEnable() {
		InvokeRepeating ("ProveravajRukuLamp", 0f, 2f);

		if (AnimationController.RadujeSeZbogPromeneDekora == true) {
			AnimationController.RadujeSeZbogPromeneDekora = false;
		}

		// A pending outfit change is reported to missions as IspunjenZadatak(10, 1, 10) once, and
		// the flag is cleared so it is not reported again.
		if (AnimationController.PromenioOutfit == true) {
			AnimationController.PromenioOutfit = false;
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (10, 1, 10);
		}

		MainSetterController.PogasiEffectsPotionsParrent ();

		PodesiModelIKameru();

		DressUpIzSpavace = false;
		OnemoguciKlik = false;
		UgasenoSvetlo = false;

		MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaSpavanje.SetActive (true);
		// Relies on spavaAvatar as loaded in Awake or as left by the previous visit.
		ProveriSpavanje();

		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();

		PodesiNotifikacijeNovihStvariDressUp();
		PodesiNotifikacijeNovihStvariDecorSpavaca ();

		// The marker key is written only on the first visit during which EnergyController.umoranJe
		// is set. After that the key exists and the branch is skipped; the stored value itself is
		// never read here.
		if (PlayerPrefs.HasKey ("prviputspavaca")) {

		} else {
			if (EnergyController.umoranJe == true) {
				PlayerPrefs.SetString ("prviputspavaca", "sss");
			}
		}

		// Started by name. The coroutine runs DugmiciSredina.PodesiDugmice 0.05 s after enable
		// rather than during it.
		StartCoroutine ("PodesiDugmice");
	}

	private IEnumerator PodesiDugmice () {
		yield return new WaitForSeconds (0.05f);
		MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();
	}

	/// <summary>
	/// Reverses OnEnable. It stops the lamp checks, restores white light, hides the stars and stops
	/// the sleep coroutines by name. StopCoroutine with a string only affects coroutines started
	/// with that string. It then saves the potion counts, hides the room object and stops all
	/// sounds.
	/// </summary>
	private void OnDisable() {

		CancelInvoke ("ProveravajRukuLamp");

		RenderSettings.ambientLight = Color.white;
		if (Scene3dController.scene3dController.zvezdiceSpavaca != null) {
			Scene3dController.scene3dController.zvezdiceSpavaca.SetActive (false);
		}
		StopCoroutine ("Zaspi");
		StopCoroutine ("ZaspiSam");
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		PlayerPrefs.Save ();

		if (MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaSpavanje != null) {
			if (MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaSpavanje.activeInHierarchy == true) {
				MutualItems2DRoomsController.mutualItems2DRoomsController.aktivnaSobaSpavanje.SetActive (false);
			}
		}

		SoundController.soundController.ZaustaviSveZvuke();
	}
            

	/// <summary>
	/// Only the exact value "da" means asleep. A missing key reads as an empty string and gives
	/// false.
	/// </summary>
	void Awake(){
		if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
			spavaAvatar = true;
		} else {
			spavaAvatar = false;
		}
	}

	// Use this for initialization
	void Start () {

		Sirina = UnityEngine.Screen.width;
	
		pauza = true;
	}

	/// <summary>
	/// Takes one of three paths. If asleep, the light turns gray and the stars appear. At 100 or
	/// more energy the avatar wakes with NaspavaoSe; below that it stays in SpavaLoop with
	/// OvciceSve or a promo shown. If awake with no pending level-up, the light is white, the stars
	/// are hidden and an idle plays. Otherwise the level-up flag is consumed and LevelUpAnim plays.
	/// </summary>
	private void ProveriSpavanje () {
		if (spavaAvatar) {

			if (EnergyController.energyController.VratiEnergijuSpavaca () >= 100) {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;
				UgasenoSvetlo = true;
				DeaktivirajOvcice ();

				AnimationController.animationControler.NaspavaoSe ();
			} else {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				AktivirajOvcice ();

				AnimationController.animationControler.SpavaLoop ();
			}

			Scene3dController.scene3dController.zvezdiceSpavaca.SetActive (true);

		} else if (!LevelUpEkran.posleLevelUp) {
			Scene3dController.scene3dController.zvezdiceSpavaca.SetActive(false);
			RenderSettings.ambientLight = Color.white;

			PustiAnimacijuAkojeEnergijaSobePuna();
			DeaktivirajOvcice ();
		} else {
			LevelUpEkran.posleLevelUp = false; 
			AnimationController.animationControler.LevelUpAnim();
			DeaktivirajOvcice ();
		}
	}

	/// <summary>
	/// Only exactly 100 plays "promenaSobe". Any other value plays the default idle and, when
	/// EnergyController.pishkiMuSe is set, opens bubble 1.
	/// </summary>
	private void PustiAnimacijuAkojeEnergijaSobePuna() {
		if (EnergyController.energyController.VratiEnergijuSpavaca() == 100) {
			AnimationController.animationControler.PustiIdle("promenaSobe");
		} else {
			AnimationController.animationControler.PustiIdle ("SpavacaSoba - Idle");
			if (EnergyController.pishkiMuSe) {
				ScreenFlowController.screenFlowController.UpaliBubble(1);
			}
		}
	}

	/// <summary>
	/// Public entry point that refreshes the potion label, for example after a counts change made
	/// outside this screen.
	/// </summary>
	public void PodesiPosleVidea() {
		PodesiBrojPotiona ();
	}

	/// <summary>
	/// Rereads the counts from PlayerPrefs, so changes saved elsewhere are picked up. It shows
	/// index 2 on the button and writes the unchanged array back.
	/// </summary>
	private void PodesiBrojPotiona() {
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		potionDugmeText.text = kolicinaNamirnicaPotions [2].ToString ();
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

	}
	// Update is called once per frame
	void Update () {
		// Back/Escape does one of two things. When the Komunikacija static flag is set, it sends
		// "SkloniChartboost" to the Komunikacija object. Otherwise, if no dialog is open, it saves
		// energy state through ZapamtiNaIzlazuIzIgre.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Komunikacija.Chartboost == true) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else if (Dialogs2DController.aktivanDijalog == false) {
				Debug.Log ("ugasi igricu iz Kuhinje");
				EnergyController.energyController.ZapamtiNaIzlazuIzIgre();
			}
		}

		// Any press stops the lamp checks, hides the hand, cancels ZaspiSam and stops listening
		// before anything is hit-tested.
		if (Input.GetMouseButtonDown (0)) {
			CancelInvoke ("ProveravajRukuLamp");
			DeaktivirajRukuLampa ();

			StopCoroutine ("ZaspiSam");
			AnimationController.animationControler.UgasiSlushanje ();

			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			// A HUD hit takes priority over the 3D scene. Without one, the head collider
			// "GlavaKol" starts the head swipe check and empty space starts the empty-space check.
			// Any other 3D hit starts nothing and waits for the release.
			if (rez2dKamera == string.Empty) {
				
				if (rez3dKamera == "GlavaKol" && !OnemoguciKlik && !EnergyController.bolestanJe) {

					StartCoroutine ("ProveriSwipeGlave");
					drziPristisnuto = true;
				} else if (rez3dKamera == string.Empty && !EnergyController.bolestanJe) {
					StartCoroutine ("ProveriSwipePrazno");
					drziPristisnuto = true;
				}

			} else {
				// Stores the button name in pom so the release can un-press the same object.
				AnimacijaDugmeta (rez2dKamera, 0);
			}

		} else if (Input.GetMouseButtonUp (0)) {
			InvokeRepeating ("ProveravajRukuLamp", 0f, 2f);
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKameraKraj = RaycastFunct2DCamera (Input.mousePosition);
			string rez3dKameraKraj = RaycastFunct3DCamera (Input.mousePosition);

			drziPristisnuto = false;
			if (rez2dKamera == string.Empty && !OnemoguciKlik) {
				if (PoceoSwipePrazno) {
					ZavrshiSwipePrazno();
				} else if (pratiGlavom && !EnergyController.bolestanJe) {
					pratiGlavom = false;
					AnimationController.animationControler.PustiIdle ("PratioGlavom");
				} else if (rez3dKamera == rez3dKameraKraj) {
					KlikNa3DObjekat (rez3dKamera);
				}
			} else {
				if (rez2dKamera == rez2dKameraKraj) {
					KlikNa2DObjekat (rez2dKameraKraj);
				}
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}



		// Each held frame, the pointer is converted through the HUD camera and compared with the
		// mouth's world position on x and y. The offsets are divided by -1.5 horizontally and 1.5
		// vertically. For example, offsets of 3 and 1.5 give -2 and 1.
		if (drziPristisnuto && !EnergyController.bolestanJe) {
			Vector2 avatarPositionInPlane = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector3 mouseScreenPosition = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint (Input.mousePosition);

			Vector2 mousePositionInPlane = new Vector2 (mouseScreenPosition.x, mouseScreenPosition.y);

			float vodoravnaPozicijaGlave = mousePositionInPlane.x - avatarPositionInPlane.x;
			float uspravnaPozicijaGlave = mousePositionInPlane.y - avatarPositionInPlane.y;
			MainModelController.mainModelController.GetComponent<Animator> ().SetFloat ("PozicijaGlaveVodoravno", vodoravnaPozicijaGlave / -1.5f);
			MainModelController.mainModelController.GetComponent<Animator> ().SetFloat ("PozicijaGlaveUspravno", uspravnaPozicijaGlave / 1.5f);

		}
	}

	/// <summary>
	/// After 0.3 s the pointer is sampled again. A move past the threshold finishes the swipe. A
	/// still-held press with the light not gray starts head follow, using animation 11 if any of
	/// the four EnergyController flags is set and 71 otherwise. A tap released sooner does neither.
	/// </summary>
	private IEnumerator ProveriSwipePrazno () {
		yield return new WaitForSeconds(.3f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa ()) {
			ZavrshiSwipePrazno();
		} else if (drziPristisnuto && !UgasenoSvetlo){
			pratiGlavom = true;
			AnimationController.animationControler.ZaustaviCekanje (0);
			if (EnergyController.bolestanJe == true || EnergyController.smorenJe == true || EnergyController.gladanJe == true || EnergyController.umoranJe == true) {
				MainModelController.mainModelController.GetComponent<Animator>().SetInteger ("BrojAnimacije", 11);
			} else {
				MainModelController.mainModelController.GetComponent<Animator>().SetInteger ("BrojAnimacije", 71);
			}
			Debug.Log ("Drzi Pritisnuto na Prazno");
		}
		Debug.Log ("ProveriSwipePrazno");
	}

	/// <summary>
	/// Only a horizontal move past a fifth of the width, in either direction, calls ProbudiPandu.
	/// For example, with a width of 1000, moving x from 800 to 550 gives 250, which is more than
	/// 200. A purely vertical swipe passes IspitivanjeSvajpa but wakes nothing.
	/// </summary>
	private void ZavrshiSwipePrazno () {
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;

		if (IspitivanjeSvajpa ()) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f) {
				Debug.Log ("Swipe Prazno LEVO");
				ProbudiPandu ();
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-Sirina / 5f)) {
				Debug.Log ("Swipe Prazno DESNO");
				ProbudiPandu ();
			}
		}
	}

	/// <summary>
	/// After 0.2 s, a horizontal swipe or a tap released in time reacts on the head. Asleep, it
	/// interrupts sleep and resumes SpavaLoop 3 s later; awake, it calls KlikNaGlavu. A vertical
	/// swipe, or a press still held without moving, does nothing.
	/// </summary>
	private IEnumerator ProveriSwipeGlave () {
		yield return new WaitForSeconds(.2f);
		PozicijaMisKrajnja = Input.mousePosition;

		if (IspitivanjeSvajpa ()) {
			
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f) {
				Debug.Log ("Swipe SAMAR LEVO");
				if (spavaAvatar) {
					AnimationController.animationControler.PrekidSpavanja ();
					yield return new WaitForSeconds (3f);
					AnimationController.animationControler.SpavaLoop ();
				} else {
					AnimationController.animationControler.KlikNaGlavu();
				}
				
			} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-Sirina / 5f)) {
				Debug.Log ("Swipe SAMAR DESNO");
				if (spavaAvatar) {
					AnimationController.animationControler.PrekidSpavanja ();
					yield return new WaitForSeconds (3f);
					AnimationController.animationControler.SpavaLoop ();
				} else {
					AnimationController.animationControler.KlikNaGlavu();
				}
			}
		} else {
			if (!drziPristisnuto) {
				if (spavaAvatar) {
					AnimationController.animationControler.PrekidSpavanja ();
					yield return new WaitForSeconds (3f);
					AnimationController.animationControler.SpavaLoop ();
				} else {
					AnimationController.animationControler.KlikNaGlavu();
				}
			}
		}
	}

	/// <summary>
	/// Ignored while AnimationController.zabranaKlika or EnergyController.bolestanJe is set. The
	/// ears respond only while awake, but any object whose name contains "Lampa_" reaches
	/// KlikNaLampu even during sleep.
	/// </summary>
	private void KlikNa3DObjekat (string imeObjekta){
		if (AnimationController.zabranaKlika == false && !EnergyController.bolestanJe ) {
			if (imeObjekta == "UvoLevoKol" && !spavaAvatar) {
				AnimationController.animationControler.KlikNaLevoUvo ();
			} else if (imeObjekta == "UvoDesnoKol" && !spavaAvatar) {
				AnimationController.animationControler.KlikNaDesnoUvo ();
			}  else if ((imeObjekta.Contains ("Lampa_")) && AnimationController.zabranaKlika == false) {
				Debug.Log ("Kliknuo na lampu");
				KlikNaLampu ();
			}
		}

	}

	/// <summary>
	/// Dispatch is by HUD object name through independent ifs, so renaming a scene object breaks
	/// its button. At most one branch matches a given name.
	/// </summary>
	private void KlikNa2DObjekat (string imeObjekta){
		if (imeObjekta == "SkipSleepDugme"){
			// With potions at index 2, one is spent and saved at once before the energy change is
			// applied. With none left, the potion shop opens with the BedRoom entry type.
			if (kolicinaNamirnicaPotions [2] > 0) {
				if (GameObject.Find ("Komunikacija") != null) {
					kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
				}
				if (kom != null) {
					kom.LogujFlurryDogadjaj ("PopioPotionEnergyIzSpavaceSobe");
				}
				SoundController.soundController.PustiZvuk (71);
				Debug.Log ("popij");
				kolicinaNamirnicaPotions [2]--;
				PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				EnergyController.energyController.PopioPotionEnergijaSpavanje ();
				Scene2dController.scene2DController.pogasiSveDugmiceZaSkipSleep ();
				AnimationController.animationControler.PustiIdle ("PopionapitakZaSpavanje");
			} else {
				SoundController.soundController.PustiZvuk (0);
				ScreenFlowController.potionShop_EntryType = ScreenFlowController.PotionShop_EntryType.BedRoom;
				ScreenFlowController.screenFlowController.UpaliFrizider ();
			}
			// Runs on both paths, so the label matches the saved count.
			PodesiBrojPotiona ();
		}

		// The room buttons call ProbudiPandu before leaving, so the saved sleep state becomes "ne"
		// and sleep is not restored on return.
		if (imeObjekta == "KuhinjaSobaDugme") {
			ProbudiPandu ();
			ScreenFlowController.screenFlowController.UpaliSobuKuhinju ();
			SoundController.soundController.PustiZvuk (0);
		}
		if (imeObjekta == "KupatiloSobaDugme") {
			ProbudiPandu ();
			ScreenFlowController.screenFlowController.UpaliSobuKupatilo ();
			SoundController.soundController.PustiZvuk (0);
		}
		if (imeObjekta == "DnevnaSobaDugme") {
			ProbudiPandu();
			ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
			SoundController.soundController.PustiZvuk (0);
		}
		if (imeObjekta == "SpavacaSobaDugme") {
			SoundController.soundController.PustiZvuk (0);
		}
		if (imeObjekta == "JelkicaSobaDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliJelkaScenu();
		}
		if (imeObjekta == "LevelDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliLevelInfo();
		}
		if (imeObjekta == "ScreenshotDugme"){
			SoundController.soundController.PustiZvuk (76);
			TakeScreenshot ();
		}
		if (imeObjekta == "SlikajSeDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu ();
		}
		if (imeObjekta == "CoinsHolderDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliShopZaCoins ();
		}
		if (imeObjekta == "SettingsDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliLevelInfo ();
		}
		if (imeObjekta == "MiniGamesDugme"){
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliMiniGames ();
		}
		if (imeObjekta == "DressUpDugme") {
			SoundController.soundController.PustiZvuk (0);
			ProbudiPandu();
			// The static is set before UpaliDressUpSobu runs and is cleared again on the next
			// OnEnable.
			DressUpIzSpavace = true;
			ScreenFlowController.screenFlowController.UpaliDressUpSobu ();
		}
		if (imeObjekta == "DecorDugme") {
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliDecorSobuSpavacu ();
		}
		if (imeObjekta == "WatchVideosDugme") {
			SoundController.soundController.PustiZvuk (0);
			AnimationController.animationControler.PustiIdle ("everyPlayRecord");
			AnimationController.animationControler.UgasiSlushanje ();
		}
		if (imeObjekta == "RecordVideosDugme") {
			SoundController.soundController.PustiZvuk (0);
			EveryPlayController.everyPlayController.SnimanjeDugme ();
		}
		if (imeObjekta == "BuyShopDugme") {
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		}
		if (imeObjekta == "FreeShopDugme") {
			SoundController.soundController.PustiZvuk (0);
			ScreenFlowController.screenFlowController.UpaliShopZaCoins ();
		}
		if (imeObjekta == "DiscountDugme") {
			ScreenFlowController.screenFlowController.UpaliSpecialOffer ();
		}
		if (imeObjekta == "OptionsDugme"){
			// Toggles the options button by reading its current state and passing the opposite.
			if (GameObject.Find ("OptionsDugme").transform.GetComponent<OptionsButton> ().getOptionsButtonState ()) {
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
			} else {
				GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
			}
		}
		if (imeObjekta == "GalleryDugme"){
			ScreenShotKontroler.screenShotKontroler.Galerija ();
		}

		if (imeObjekta == "MisijeDugme") {
			ScreenFlowController.screenFlowController.UpaliMisijeEkran ();
		}
	}

	private void TakeScreenshot () {
		ScreenShotKontroler.screenShotKontroler.Slikaj ();
	}

	/// <summary>
	/// Wakes without animation. It hides OvciceSve and the bubbles, clears the static flag and
	/// saves "ne", but leaves the light and any running Zaspi untouched.
	/// </summary>
	private void ProbudiPandu() {
		DeaktivirajOvcice ();
		spavaAvatar = false;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
	}

	/// <summary>
	/// Public full wake. It also stops Zaspi and all sounds, and leaves UgasenoSvetlo true. Energy
	/// below 10 plays NijeSeNaspavao, so 9 gives NijeSeNaspavao and 10 gives NaspavaoSe.
	/// </summary>
	public void ProbudiAvataraKadaSeNaspava () {
		DeaktivirajOvcice ();
		StopCoroutine ("Zaspi");
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		SoundController.soundController.ZaustaviSveZvuke();
		if (EnergyController.energyController.VratiEnergijuSpavaca() < 10) {
			AnimationController.animationControler.NijeSeNaspavao ();
		} else {
			AnimationController.animationControler.NaspavaoSe ();
		}
	}

	/// <summary>
	/// The branch depends on UgasenoSvetlo. With the light on, dirty teeth block the action and
	/// return before sound 52. Energy below 100 with EnergyController.pishkiMuSe clear starts
	/// Zaspi. Any other case only grays the light and may open bubble 1. With the light off, it
	/// turns white, and a sleeping avatar wakes as in ProbudiAvataraKadaSeNaspava except that
	/// UgasenoSvetlo ends false.
	/// </summary>
	private void KlikNaLampu () {
		
		if (UgasenoSvetlo == false) {
			if (EnergyController.prljaviZubi) {
				AnimationController.animationControler.PustiExtendedPrljaviZubiAnim ();
				return;
			} else if (EnergyController.energyController.VratiEnergijuSpavaca () < 100 && !EnergyController.pishkiMuSe) {
				StartCoroutine("Zaspi");
				PozoviReklame();
			} else {
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				if (EnergyController.pishkiMuSe && !ScreenFlowController.aktivanBubble) {
					ScreenFlowController.screenFlowController.UpaliBubble (1);
				}
			}
			SoundController.soundController.PustiZvuk (52);
			
		} else {
			SoundController.soundController.PustiZvuk (51);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			Scene3dController.scene3dController.zvezdiceSpavaca.SetActive(false);
			if (spavaAvatar) {
				DeaktivirajOvcice ();
				StopCoroutine ("Zaspi");
				spavaAvatar = false;
				SoundController.soundController.ZaustaviSveZvuke();
				if (EnergyController.energyController.VratiEnergijuSpavaca() < 10) {
					AnimationController.animationControler.NijeSeNaspavao ();
				} else {
					AnimationController.animationControler.NaspavaoSe ();
				}
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
			}
		}
	}

	/// <summary>
	/// The first part runs immediately: gray light, stars, all three flags, and "da" saved before
	/// the wait. Leaving during the wait still restores sleep on the next load. After 4 + 20/120 s
	/// (about 4.167 s), OvciceSve or a promo is shown, SpavaLoop plays and clicks are allowed
	/// again.
	/// </summary>
	private IEnumerator Zaspi () {

		RenderSettings.ambientLight = Color.gray;
		Scene3dController.scene3dController.zvezdiceSpavaca.SetActive(true);

		UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		AnimationController.animationControler.PripremaSpavanja ();
		yield return new WaitForSeconds (4f + (20f/120f));
		AktivirajOvcice ();
		AnimationController.animationControler.SpavaLoop ();
		OnemoguciKlik = false;
	}

	/// <summary>
	/// Waits 2 s, blocks clicks, plays SamGasiSvetlo, waits 2 s more and then starts Zaspi. Any
	/// press in Update and OnDisable cancel it by name.
	/// </summary>
	private IEnumerator ZaspiSam () {
		yield return new WaitForSeconds (2f);
		OnemoguciKlik = true;
		AnimationController.animationControler.SamGasiSvetlo ();
		yield return new WaitForSeconds (2f);
		StartCoroutine("Zaspi");
	}

	/// <summary>
	/// Sends "Reklame" with the argument "Spavanje" to the Komunikacija object, if one exists.
	/// </summary>
	private void PozoviReklame(){
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "Spavanje");
		}
	}

	private bool pauza;
	private void OnApplicationPause(bool arg) {
		if (pauza == true) {
			if (arg == true) {
			}
			if (arg == false) {
			}
		}
	}

	/// <summary>
	/// The badge is shown only for a count above zero. The count is written to the TextMesh on the
	/// badge's second child.
	/// </summary>
	public void PodesiNotifikacijeNovihStvariDressUp() {
		if (MainSetterController.mainSetterController.VratiNoveStvariDressUp () > 0) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive (true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDressUp().ToString();
		} else {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.SetActive (false);
		}
	}

	/// <summary>
	/// Same rule as the dress-up badge, for the bedroom decor count.
	/// </summary>
	private void PodesiNotifikacijeNovihStvariDecorSpavaca() {
		if (MainSetterController.mainSetterController.VratiNoveStvariDecorSpavaca () > 0) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive (true);
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = MainSetterController.mainSetterController.VratiNoveStvariDecorSpavaca().ToString();
		} else {
			MutualItems2DRoomsController.mutualItems2DRoomsController.notifDecor.SetActive (false);
		}
	}

	/// <summary>
	/// True when either axis moved strictly more than Sirina / 5 in either direction. The vertical
	/// test also uses the width. For example, with a width of 1000, a y change of 250 returns true
	/// and exactly 200 returns false.
	/// </summary>
	private bool IspitivanjeSvajpa() {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f) {
			return true;
		} else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-Sirina / 5f)) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5f) {
			return true;
		} else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < (-Sirina / 5f)) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// A value of 0 stores arg in pom and sets "dugmePritisnuto". Any other value clears it on the
	/// object named by pom, the name stored at press time, and ignores arg.
	/// </summary>
	private void AnimacijaDugmeta (string arg, int on) {
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator>()!=null) {
				GameObject.Find (pom).GetComponent<Animator>().SetBool ("dugmePritisnuto", false);
			}
		}
	}

	private string pom = string.Empty;

	/// <summary>
	/// Casts up to 30 units from the HUD camera. It returns the name of RaycastHit.transform, which
	/// is the attached Rigidbody's transform when there is one, or the empty string when nothing is
	/// hit.
	/// </summary>
	private string RaycastFunct2DCamera (Vector3 tach) {
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// Same as the HUD cast but through Camera.main. The callers match the returned names such as
	/// "GlavaKol" and "UvoLevoKol", or names containing "Lampa_".
	/// </summary>
	private string RaycastFunct3DCamera (Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}




}
