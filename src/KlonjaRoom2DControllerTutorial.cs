/*
 * Runs the tutorial bathroom room. Each enable writes a static HUD value, plays the camera entry
 * animation, sets light, places the model and camera, and starts a timed coroutine. The coroutine
 * plays a scripted sequence and then reports to the energy controller. Disabling plays the camera
 * animation again and stops the coroutine, so leaving before it ends skips the report.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
public class KlonjaRoom2DControllerTutorial : MonoBehaviour {

	public static KlonjaRoom2DController klonjaRoom2DController;

	string rez2dKamera;
	
	string rez3dKamera;

	public Scene3dControllerTutorial scene3dControllerTutorial;
	public EnergyControllerTutorial energyController;
	public KlonjaSobaItemController klonjaSobaItemController;

	void PodesiModelIKameru()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}
	
	void PodesiModel()
	{
		scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKlonjaSobaBaby ;
		scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleMainModelKlonjaSobaBaby ;
		// Rotation is always reset to zero here, unlike position and scale, which come from shared
		// settings.
		scene3dControllerTutorial.mainModelRotationGO.transform.eulerAngles =  new Vector3(0,0,0) ;	}
	
	void PodesiKameruZaSobu()
	{
		Camera.main.transform.localPosition = MainSetterController.PozKamereKlonjaSoba ;
		Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereKlonjaSoba ;
		Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereKlonjaSoba ;
	}
	void OnEnable()
	{
		// Writes 2 to a static field on the HUD controller every time this room opens.
		KontrolaEkranaHUDTut.bathroomFromKitchenTutorial = 2;
		
		scene3dControllerTutorial.mainCamera.GetComponent<UlazakIzlazakAnim> ().UpaliAnimUlazakIzlazak ();
		

		RenderSettings.ambientLight = Color.white ;
		PodesiModelIKameru();
		
		// Started by name so that StopCoroutine("Pisanje") in OnDisable can stop it.
		StartCoroutine("Pisanje");
	}

	void OnDisable()
	{
		scene3dControllerTutorial.mainCamera.GetComponent<UlazakIzlazakAnim> ().UpaliAnimUlazakIzlazak ();
		
		StopCoroutine ("Pisanje");

	}
	
	
	
	// Update is called once per frame

	void Update()
	{
		
	}


	/// <summary>
	/// Picks position and scale by the loaded scene index. If no index matches, the model keeps its
	/// current placement. It also hides the stool and plays sound 33 after 8.5 s.
	/// </summary>
	void Sranje()
	{
		Debug.LogError ("********** Poceo Sranje ************* ");
		
		PodesiVidljivostHoklice(false);
		
		if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index) {
			scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozBabyKadaSere;
			scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabySere;
		} else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index) {
			scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozBoyKadaSere;
			scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBoySere;
		} else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index) {
			scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozManKadaSere;
			scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleManSere;
		} else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index) { 
			scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozGranpaKadaSere;
			scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleGranpaSere;
		}

		AnimationController.animationControler.PogledaLjutitoDokKenja ();

		KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija (33,8.5f);
	}
	/// <summary>
	/// Shows the stool, moves the model to the baby placement whatever the scene, and starts the
	/// animation. After 0.1 s it queues sound 32 at 0.2 s and sound 33 at 3.5 s. After 5 more
	/// seconds it finishes, about 5.1 s in total.
	/// </summary>
	IEnumerator Pisanje()
	{
		
		
		PodesiVidljivostHoklice(true);
		
		
		scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozBabyKadaPisa;
		scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabyPisa;
		
		
		KontrolaEkranaHUDTut.animationControler.Pisanje ();
		
		
		yield return new WaitForSeconds(0.1f);

		
		KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija (32,0.2f);
		KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija (33,3.5f);
		yield return new WaitForSeconds(5);
		
		
		zavrsioNuzdu() ;
	}

	/// <summary>
	/// Reports with true to the energy controller, puts the model back to the standard placement
	/// that Pisanje overrode, and plays the relief animation.
	/// </summary>
	public void zavrsioNuzdu(){
		//oglasi se energyController da smo vrsili nuzdu
		energyController.Pishkio(true);
		PodesiModel ();
		KontrolaEkranaHUDTut.animationControler.OlaksaoSe ();
	}
	/// <summary>
	/// Hides the stool first, then shows it only when pisanje is true, so the stool ends in the
	/// state given by the argument.
	/// </summary>
	void PodesiVidljivostHoklice(bool pisanje)
	{
		klonjaSobaItemController.hoklica.SetActive(false);
		if (pisanje) {
			klonjaSobaItemController.hoklica.SetActive(true);
		}
	}
}
