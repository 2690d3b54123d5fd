/*
 * Runs the bedroom step of a tutorial. On enable it places the 3D model and main camera from
 * values held in MainSetterController, restores the sleeping state saved in PlayerPrefs, and shows
 * a hint balloon. Each frame, Update raycasts the press and release points through both the HUD
 * camera and the main camera. A release on the same object as the press goes to KlikNa2DObjekat or
 * KlikNa3DObjekat. Clicking a lamp first runs Zaspi, which dims the light and starts the sleep
 * loop. A second click while sleeping restores the light and runs TutorialFinished, which marks
 * the tutorial done and shows the loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class BedRoom2DControllerTutorial : MonoBehaviour {
	
	public static BedRoom2DControllerTutorial bedRoom2DController = null;					// Reference to script

	private Komunikacija kom;

	public GameObject OvciceSve;

	public Scene2dControllerTutorial scene2DController; 
	public Scene3dControllerTutorial scene3dControllerTutorial; 
	public EnergyControllerTutorial energyController; 
	public Transform textBaloons;

	// Stvari za drzanje dugmeta pritisnutim i menjanje animacije avatara
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaKlika;
	
	private string rez2dKamera;
	private string rez3dKamera;
	private bool PoceoSwipePrazno;
	private float Sirina;

	/// <summary>
	/// Set on press when the HUD was missed and the 3D ray hit "GlavaKol" with clicks allowed, or
	/// hit nothing; cleared on every release.
	/// </summary>
	private bool drziPristisnuto;

	/// <summary>
	/// Blocks 3D release handling and the "GlavaKol" hold while Zaspi or ZaspiSam is animating.
	/// </summary>
	private bool OnemoguciKlik;
	/// <summary>
	/// Selects the branch of KlikNaLampu: false dims the light and sleeps, true turns the light
	/// back on.
	/// </summary>
	private bool UgasenoSvetlo;

	/// <summary>
	/// Static, so its value outlives disabling this component; Awake seeds it from the
	/// "OstavljenDaSpava" key.
	/// </summary>
	public static bool spavaAvatar;
	public static bool DressUpIzSpavace;
	private bool pratiGlavom;

	public Transform pozicijaUsta;
	public GameObject loader;

	/// <summary>
	/// Model and camera are placed first, then ProveriSpavanje reads the spavaAvatar value that
	/// Awake set before this first OnEnable.
	/// </summary>
	void OnEnable () {
		PodesiModelIKameru();
		DressUpIzSpavace = false;
		
		// Reset here because a Zaspi stopped by OnDisable during its wait leaves this true.
		OnemoguciKlik = false;
		UgasenoSvetlo = false;

		ProveriSpavanje();

		// Loads the four potion counts, passing 0 and 4 as the default and length arguments.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona();

		// The "prviputspavaca" key is written once, and only if EnergyController.umoranJe is true
		// at that moment.
		if (!PlayerPrefs.HasKey("prviputspavaca")) {
			if (EnergyController.umoranJe) {
				PlayerPrefs.SetString("prviputspavaca", "sss");			
			}
		}

		energyController.spavacaSobaTutorial.UpaliRukuPistolj();
		// Balloon child 6 stays up until the first lamp click hides it in KlikNaLampu.
		textBaloons.GetChild(6).gameObject.SetActive(true);
	}

	private void PodesiModelIKameru() {
		PodesiModel();
		PodesiKameruZaSobu();
	}
	
	private void PodesiModel() {
		scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozMainModelSpavacaSobaBaby;
		scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabySpavacaSoba;
		pozicijaUsta.localPosition = MainSetterController.pozicijaUstaSpavacaSobaBaby;
		scene3dControllerTutorial.mainModelRotationGO.transform.eulerAngles = MainSetterController.RotacijaMainModelSpavacaSoba;
	}
	
	private void PodesiKameruZaSobu() {
		mainCamera.transform.localPosition = MainSetterController.PozKamereSpavacaSoba;
		mainCamera.fieldOfView = MainSetterController.fieldOfViewKamereSpavacaSoba;
		mainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereSpavacaSoba;
	}

	void OnDisable () {
		// RenderSettings is global, so the gray sleep lighting would otherwise persist after
		// leaving this room.
		RenderSettings.ambientLight = Color.white;
		if (scene3dControllerTutorial.zvezdiceSpavaca != null) {
			scene3dControllerTutorial.zvezdiceSpavaca.SetActive(false);
		}
		// Stopping by string name works here because both coroutines are started by name.
		StopCoroutine("Zaspi");
		StopCoroutine("ZaspiSam");

		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		PlayerPrefs.Save();
		SoundController.soundController.ZaustaviSveZvuke();
	}

	void Awake () {
		// Any value other than "da", including a missing key, leaves the avatar awake.
		if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
			spavaAvatar = true;			
		} else {
			spavaAvatar = false;
		}
	}

	void Start () {
		Sirina = Screen.width;

		pauza = true;
	}

	/// <summary>
	/// Example: saved as sleeping with energy 100 wakes the avatar, but the light stays gray and
	/// UgasenoSvetlo stays true, so the next lamp click turns it on. With energy 60 the avatar
	/// keeps sleeping with the sheep shown. Stars are lit in both sleeping branches.
	/// </summary>
	private void ProveriSpavanje() {
		if (spavaAvatar) {
			if (EnergyController.energyController.VratiEnergijuSpavaca() >= 100) {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;
				UgasenoSvetlo = true;
				DeaktivirajOvcice();
				AnimationController.animationControler.NaspavaoSe();
			} else {
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				AktivirajOvcice();
				AnimationController.animationControler.SpavaLoop();
			}
			// uvek se pale zvezdice akko spava
			scene3dControllerTutorial.zvezdiceSpavaca.SetActive(true);
		} else {
			if (!LevelUpEkran.posleLevelUp) {
				scene3dControllerTutorial.zvezdiceSpavaca.SetActive(false);
				RenderSettings.ambientLight = Color.white;
				PustiAnimacijuAkojeEnergijaSobePuna();
				DeaktivirajOvcice();
			} else {
				// Consumes the level-up flag so the level-up animation plays only once.
				LevelUpEkran.posleLevelUp = false;
				AnimationController.animationControler.LevelUpAnim();
				DeaktivirajOvcice();
			}
		}
	}

	private void PustiAnimacijuAkojeEnergijaSobePuna() {
		KontrolaEkranaHUDTut.animationControler.PustiIdle("tutorialSpavanje");
	}

	void Update () {
		// Klik back dugmeta
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// Escape first dismisses a Chartboost view if one is shown; otherwise, when no dialog
			// is open, it saves state through ZapamtiNaIzlazuIzIgre.
			if (Komunikacija.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) {
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");				
				}
			}
			else if(!Dialogs2DController.aktivanDijalog){  
				Debug.Log("ugasi igricu iz Kuhinje");
				EnergyController.energyController.ZapamtiNaIzlazuIzIgre();
	        }
		}

		// Detektujemo prvi dodir ekrana
		if (Input.GetMouseButtonDown(0)) {
			// Any new press cancels a pending ZaspiSam before it can turn the light off.
			StopCoroutine("ZaspiSam"); // U slucaju da je igrac poceo nesto da radi tokom cekanja da ga AVatar sam pogasi
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);
			// ako je prvi tap bio u 3d da li je pogodio 3d objekat
			if(rez2dKamera == string.Empty) {
				if(rez3dKamera == "GlavaKol" && !OnemoguciKlik && !EnergyController.bolestanJe) {
					drziPristisnuto = true;
				} else if(rez3dKamera == string.Empty && !EnergyController.bolestanJe) {
					drziPristisnuto = true;
				}
			} else {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		} else if (Input.GetMouseButtonUp(0)) { //Detektujemo otpustanje ekrana
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2nd2dKamera = RaycastFunct2DCamera(Input.mousePosition); 
			string rez3mod3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			drziPristisnuto = false;
			
			// ako je poceo presion u 3D
			if(rez2dKamera == string.Empty && !OnemoguciKlik) {
				
				if(PoceoSwipePrazno) {
					
				} else if (pratiGlavom && !EnergyController.bolestanJe) {
					pratiGlavom = false;
					AnimationController.animationControler.PustiIdle ("PratioGlavom");
				} else if (rez3dKamera == rez3mod3dKamera) { //pocetak je bio u 3d i kraj u 3d
					KlikNa3DObjekat(rez3mod3dKamera);				
				}
			} else {
				if(rez2dKamera == rez2nd2dKamera) { //pocetak je bio u 2d i kraj u 2d
					KlikNa2DObjekat(rez2nd2dKamera); 
				}
				// Always releases the animator recorded at press time, even when the pointer was
				// released elsewhere.
				AnimacijaDugmeta (rez2dKamera, 1);
			}
		}
		
		if(drziPristisnuto && !EnergyController.bolestanJe) {
			
			// Pointer offset from pozicijaUsta, measured in HUD-camera world coordinates.
			Vector2 vec2Ust = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			
			Vector3 temp = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 vec2Mis = new Vector2(temp.x, temp.y);
			
			float temX = vec2Mis.x - vec2Ust.x;
			float temY = vec2Mis.y - vec2Ust.y;
		}
	}
	
	private void KlikNa3DObjekat(string imeObjekta) {
		if(!AnimationController.zabranaKlika && !EnergyController.bolestanJe) {
			// Matches by substring, so any object whose name contains "Lampa_" acts as the lamp.
			if(imeObjekta.Contains("Lampa_")) {
				if(!AnimationController.zabranaKlika) {
					Debug.Log("Kliknuo na lampu");
					KlikNaLampu();
				}
				
			} 
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta) {
		// Only "SkipDugme" is handled; it shows the loader.
		if (imeObjekta == "SkipDugme") {
			loader.SetActive(true);
		}
	}

	private void ProbudiPandu() {
		DeaktivirajOvcice();
		spavaAvatar = false;
		// Clears both the runtime flag and the persisted one that Awake reads.
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
	}

	public void ProbudiAvataraKadaSeNaspava() {
		DeaktivirajOvcice();
		StopCoroutine("Zaspi");
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");

		// Energy below 10, e.g. 7, plays NijeSeNaspavao; 10 or more plays NaspavaoSe.
		if(EnergyController.energyController.VratiEnergijuSpavaca() < 10) {
			AnimationController.animationControler.NijeSeNaspavao();
		} else {
			AnimationController.animationControler.NaspavaoSe();
		}
	}

	public void KlikNaLampu() {
		
		// Light on: play sound 52, hide hint 6 and sleep. Light off: restore white light, and
		// finish the tutorial if the avatar is sleeping.
		if(!UgasenoSvetlo) {
			SoundController.soundController.PustiZvuk(52);
			textBaloons.GetChild(6).gameObject.SetActive(false);

			StartCoroutine("Zaspi");
		} else {
			SoundController.soundController.PustiZvuk(51);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
			scene3dControllerTutorial.zvezdiceSpavaca.SetActive(false);
			
			if(spavaAvatar) {
				textBaloons.GetChild(7).gameObject.SetActive(false);
				DeaktivirajOvcice();
				// Stops Zaspi in case it is still waiting before the sleep loop.
				StopCoroutine("Zaspi");
				
				spavaAvatar = false;
				KontrolaEkranaHUDTut.animationControler.NaspavaoSe();
				StartCoroutine("TutorialFinished");

				SoundController.soundController.ZaustaviSveZvuke();
			}
		}
	}

	private IEnumerator TutorialFinished(){

		// The "ZavrsenTutorial" flag is written before the 2-second wait, so it is stored even if
		// the object is disabled before the loader appears.
		textBaloons.GetChild(8).gameObject.SetActive(true);	

		PlayerPrefs.SetString("ZavrsenTutorial", "sss");

		yield return new WaitForSeconds(2f);
		loader.SetActive(true);
		
	}
	
	/// <summary>
	/// Clicks stay blocked for the 4.1666665-second preparation animation, so the lamp cannot be
	/// clicked again until the sleep loop starts.
	/// </summary>
	private IEnumerator Zaspi() {
		
		RenderSettings.ambientLight = Color.gray;
		scene3dControllerTutorial.zvezdiceSpavaca.SetActive(true);

		UgasenoSvetlo = true;
		spavaAvatar = true;
		Debug.Log ("SEtovao Spava Avatar na true");
		OnemoguciKlik = true;

		KontrolaEkranaHUDTut.animationControler.PripremaSpavanja();
		yield return new WaitForSeconds (4.1666665f);
		AktivirajOvcice();
		KontrolaEkranaHUDTut.animationControler.SpavaLoop();

		OnemoguciKlik = false;
	}

	/// <summary>
	/// Two seconds after start, the avatar turns off the light itself; two more seconds later Zaspi
	/// runs. A press during the first wait cancels it.
	/// </summary>
	private IEnumerator ZaspiSam() {
		
		yield return new WaitForSeconds(2f);
		OnemoguciKlik = true;
		AnimationController.animationControler.SamGasiSvetlo();
		yield return new WaitForSeconds(2f);

		StartCoroutine("Zaspi");
	}

	#region Klikovi i swipe

	private void OnApplicationPause(bool arg) {
		// pauza becomes true only in Start, so pauses before Start are ignored.
		if(pauza) {
			if (arg) { // pause-ovano
			}
			if (!arg) { // unpause-ovana
			}
		}
	}

	private bool IspitivanjeSvajpa() {
		// The threshold is a fifth of the screen width on both axes. Example: on a 1080-wide
		// screen it is 216, so a drag from x 600 to x 350 (250) counts as a swipe.
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5) {
			return true;
		} else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < 0 - Sirina/5) {
			return true;
		} else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5) {
			return true;
		} else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < 0 - Sirina/5) {
			return true;
		} 
		return false;
	}
	
	#region animacija dugmeta na pritisak
	/// <summary>
	/// Holds the name of the object pressed, so the release resets that same animator.
	/// </summary>
	private string pom = string.Empty;
	private void AnimacijaDugmeta(string arg, int on) {
		if(on == 0) {
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		} else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	#endregion
	
	public Camera HUDCamera;
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		// Returns the name of the first collider hit within 30 units, or an empty string; Update
		// compares these names between press and release.
		if (Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	public Camera mainCamera;
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	#endregion

	/// <summary>
	/// Four potion counts, loaded and saved under "kolicinaNamirnicaPotions".
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
	public void PodesiPosleVidea() {
		PodesiBrojPotiona();
	}

	private void PodesiBrojPotiona() {
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	private void AktivirajOvcice () {
		// Looping sound 80 is tied to the sheep object; DeaktivirajOvcice stops it again.
		SoundController.soundController.PustiLoop(80);
		OvciceSve.SetActive(true);
	}

	public void DeaktivirajOvcice () {
		SoundController.soundController.ZaustaviJedanZvuk(80);
		OvciceSve.SetActive(false);
	}

	private bool pauza;
}
