/*
 * Drives the tutorial's tooth-brushing scene. On enable it sets
 * KontrolaEkranaHUDTut.bathroomFromKitchenTutorial to 3 and caches the shared sound controller,
 * then each frame it handles Escape and taps. Taps are raycast from the HUD camera and fire only
 * when press and release hit the same object: names containing Dugme go to the 2D button handler,
 * and all others go to the 3D character handler. Escape first closes an open Chartboost ad or
 * share screen, and only otherwise returns to the main bathroom scene.
 */
using UnityEngine;

public class PranjeZubaSobaPosebnaScenaTutorial : MonoBehaviour {
	
	public GameObject LoaderZaSobuKupatilo;
	
	public Camera HudCamera;
	
	public KontrolaAnimacija_PranjeZuba animacijePranjeZuba;
	
	private SoundController kojiZvuk;
	
	private string pom = string.Empty;
	
	private string rez2dKamera;
	
	public Scene2dControllerTutorial scene2DController;
	public Scene3dControllerTutorial scene3dControllerTutorial;
		
	void OnEnable()
	{
		Debug.Log("Setujem ovaj int na 3");
		KontrolaEkranaHUDTut.bathroomFromKitchenTutorial = 3;
		kojiZvuk = KontrolaEkranaHUDTut.soundControler;
	}
	
	void OnDisable()
	{

	}
	
	void Update()
	{
		
		
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(GameObject.Find("7ShareSlikeEkran")!=null && GameObject.Find("7ShareSlikeEkran").activeInHierarchy)
			{
				if(GameObject.Find("TakeScreenShotDrugeScene")!=null)
				{
					GameObject.Find("TakeScreenShotDrugeScene").SendMessage("UgasiShareEkran","dsds");	
				}
			}
			else
				UpaliKupatiloGlavnaScena();
		}

		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			// Only names containing Dugme count as 2D buttons. Everything else, including an empty
			// name, goes to the 3D handler, which ignores names it does not know.
			if(rez.Contains("Dugme"))
			{
			   if(rez2dKamera==rez)
			      KlikNa2DObjekat(rez);
			}
			else
			{
				if(rez2dKamera==rez)
					KlikNa3DObjekat(rez);
			}	
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		
		if(imeObjekta=="CloseDugme")
		{
			// The 2D and 3D room sets are both switched to index 2, which keeps their visible
			// rooms in step.
			scene2DController.UkljuciSobu(2);
			scene3dControllerTutorial.UkljuciSobu(2);
        }
		else if(imeObjekta=="RecordVideosDugme")
		{
			kojiZvuk.PustiZvuk(0);
		}
		else if(imeObjekta=="ScreenshotDugme")
		{
			animacijePranjeZuba.PustiIdle();
			kojiZvuk.PustiZvuk(76);
			GameObject.Find("TakeScreenShotDrugeScene").SendMessage("Slikaj");
		}
	}
	
	private void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta=="DesnoOkoKoliderZaKlik")
		{
			animacijePranjeZuba.BrknuoUDesnoOko();
		}
		else if(imeObjekta=="LevoOkoKoliderZaKlik")
		{
			animacijePranjeZuba.BrknuoULevoOko();
		}
		else if(imeObjekta=="GlavaKoliderZaKlik")
		{
			animacijePranjeZuba.UdaracUGlavu();
		}
		else if(imeObjekta.Contains("UstaKol"))
		{
			animacijePranjeZuba.PipanjeUsta();
		}
	}
	
	private void UpaliKupatiloGlavnaScena()
	{
		// A PlayerPrefs marker is stored under UsaoUSobuZaPranjeZuba before the bathroom loader is
		// activated.
		PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba","ttttt");
		LoaderZaSobuKupatilo.SetActive(true);
	}
	
	private void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom = arg;
			
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}

	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name; 
		}
		return string.Empty;
	}
}
