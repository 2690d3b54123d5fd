/*
 * Sets up the toilet room each time this component is enabled. It shows the main model, poses the
 * model and main camera for whichever of four scene indices is loaded, and then runs one of two
 * routines, Sranje or the Pisanje coroutine. It picks between them with the PlayerPrefs key
 * "PrethodnoPisao", so the choice alternates from one enable to the next. Both routines move the
 * model to a routine-specific position and scale, and Pisanje later restores the room pose through
 * zavrsioNuzdu. Disabling plays the entry/exit animation again, stops Pisanje and stops all
 * sounds.
 */
using UnityEngine;
using System.Collections;

public class KlonjaRoom2DController : MonoBehaviour {
	
	public static KlonjaRoom2DController klonjaRoom2DController;

	private string rez2dKamera;
	private string rez3dKamera;


	/// <summary>
	/// The model is placed before the camera. OnEnable calls this before picking a routine, so the
	/// routine's position and scale then replace the room values set here.
	/// </summary>
	void PodesiModelIKameru()
	{

		PodesiModel ();

		PodesiKameruZaSobu ();

	}

	/// <summary>
	/// Always activates the model. If the loaded scene matches none of the four indices, position,
	/// scale and rotation keep whatever values they already had.
	/// </summary>
	void PodesiModel()
	{
		MainModelController.mainModelController.gameObject.SetActive( true );

		// Application.loadedLevel is the build index of the scene that is loaded now.
		int nivoNaKome = Application.loadedLevel;





		if (nivoNaKome == MainSetterController.babySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozMainModelKlonjaSobaBaby;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleMainModelKlonjaSobaBaby;
			// Rotation is reset to zero here and in every branch. Sranje and Pisanje set only
			// position and scale, so they leave this rotation as it is.
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = new Vector3( 0f, 0f, 0f ); 
		}
		else if (nivoNaKome == MainSetterController.boySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozMainModelKlonjaSobaBoy;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleMainModelKlonjaSobaBoy;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = new Vector3( 0f, 0f, 0f ); 
		}
		else if (nivoNaKome == MainSetterController.manSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozMainModelKlonjaSobaMan;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleMainModelKlonjaSobaMan;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = new Vector3( 0f, 0f, 0f ); 
		}
		else if (nivoNaKome == MainSetterController.granpaSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozMainModelKlonjaSobaGranpa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleMainModelKlonjaSobaGranpa;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles = new Vector3( 0f, 0f, 0f ); 
		}
	}

	void PodesiKameruZaSobu()
	{
		// The camera pose does not depend on the scene. Position is set in local space and
		// rotation in world space.
		Camera.main.transform.localPosition =  MainSetterController.PozKamereKlonjaSoba;
		Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereKlonjaSoba;
		Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereKlonjaSoba;
	}




	void OnEnable()
	{

		// The effects parent is switched off, and the entry animation is started before the room
		// is posed.
		MainSetterController.PogasiEffectsPotionsParrent ();

		Scene3dController.scene3dController.mainCamera.GetComponent<UlazakIzlazakAnim> ().UpaliAnimUlazakIzlazak ();


		RenderSettings.ambientLight = Color.white;

		PodesiModelIKameru ();

		// The key works as a toggle that is kept outside this component. Example: on the first
		// enable there is no key, so it is set and Sranje runs. On the second enable the key is
		// found, deleted, and Pisanje runs. On the third enable Sranje runs again.
		if (PlayerPrefs.HasKey("PrethodnoPisao"))
		{
			PlayerPrefs.DeleteKey("PrethodnoPisao");
			// Pisanje is started by its string name so that OnDisable can stop it by the same
			// name.
			StartCoroutine("Pisanje");
		}
		else
		{
			PlayerPrefs.SetString("PrethodnoPisao", "jeste");
			Sranje();
		}

		// Both tasks are reported on every enable, whichever routine ran.
		MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (Enumerisi.zadaci.PusenjeKlonje, 1, 64);
		MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (Enumerisi.zadaci.KobasicaIPustenjeKlonje, 1, 89);
	}



	void OnDisable()
	{

		// The same entry/exit animation call as in OnEnable. StopCoroutine("Pisanje") only works
		// because the coroutine was started by its string name.
		Scene3dController.scene3dController.mainCamera.GetComponent<UlazakIzlazakAnim>().UpaliAnimUlazakIzlazak();

		StopCoroutine("Pisanje");
		SoundController.soundController.ZaustaviSveZvuke ();
	}

	void Update ()
	{

	}

	/// <summary>
	/// Sranje is a plain method with no waits. It hides the stool, poses the model for the scene,
	/// starts the angry-look animation and queues SantaKucka with 8.5f. Unlike Pisanje, it does not
	/// call zavrsioNuzdu.
	/// </summary>
	void Sranje()
	{
		Debug.LogError("********** Poceo Sranje ************* ");
	

		PodesiVidljivostHoklice(false);

		if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozBabyKadaSere;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBabySere;
		}
		else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozBoyKadaSere;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBoySere;
		}
		else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozManKadaSere;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleManSere;
		}
		else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position = MainSetterController.PozGranpaKadaSere;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleGranpaSere;
		}

		AnimationController.animationControler.PogledaLjutitoDokKenja ();

		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija (Enumerisi.    soundController.SantaKucka, 8.5f);
	}

	/// <summary>
	/// Timeline: pose and animation happen at start, then a 0.1 s wait, then two sounds are queued
	/// (0.2f and 3.5f), then a 5 s wait. So zavrsioNuzdu runs about 5.1 s after the start, unless
	/// OnDisable stops the coroutine first.
	/// </summary>
	IEnumerator Pisanje()
	{
		Debug.LogError("********** Poceo PISANJE ************* ");

		PodesiVidljivostHoklice (true);

		if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozBabyKadaPisa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBabyPisa;
		}
		else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozBoyKadaPisa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleBoyPisa;
		}
		else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozManKadaPisa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleManPisa;
		}
		else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index) 
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position =  MainSetterController.PozGranpaKadaPisa;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale =  MainSetterController.ScaleGranpaPisa;
		}

		AnimationController.animationControler.Pisanje ();

		yield return new WaitForSeconds(0.1f);

		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(Enumerisi.soundController.KenjeHot, 0.2f);

		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija (Enumerisi.    soundController.SantaKucka, 3.5f);

		yield return new WaitForSeconds(5f);

		zavrsioNuzdu();
	}
	/// <summary>
	/// Public. Within this class only Pisanje calls it. It records Pishkio(true) on the energy
	/// controller, then PodesiModel puts back the room position, scale and zero rotation before the
	/// OlaksaoSe animation.
	/// </summary>
	public void zavrsioNuzdu()
	{
		EnergyController.energyController.Pishkio (true);

		PodesiModel ();
		AnimationController.animationControler.OlaksaoSe ();
	}

	/// <summary>
	/// The stool is hidden first in every case. It is shown again only when pisanje is true and the
	/// baby scene is loaded.
	/// </summary>
	void PodesiVidljivostHoklice(bool pisanje)
	{
		KlonjaSobaItemController.klonjaSobaItemController.hoklica.SetActive (false);

		if (pisanje) {
			if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index) 
			{
				KlonjaSobaItemController.klonjaSobaItemController.hoklica.SetActive (true);
			}
			else 
			{
				KlonjaSobaItemController.klonjaSobaItemController.hoklica.SetActive (false);
			}
		}
	}
		
}
