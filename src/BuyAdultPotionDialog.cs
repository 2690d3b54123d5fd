/*
 * Runs a dialog that sends the player to get a potion. PotionDugme closes the dialogs, switches to
 * the kitchen room and then opens the fridge. The X button or Escape only closes the dialogs.
 * OnEnable sets Dialogs2DController.aktivanDijalog and OnDisable clears it, and on close loop 77
 * is started if any of the decor or dress-up rooms is still active.
 */
using UnityEngine;

public class BuyAdultPotionDialog : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		SoundController.soundController.PustiZvuk(68);
		
		Dialogs2DController.aktivanDijalog = true;
	}
	
	void OnDisable()
	{
		Dialogs2DController.aktivanDijalog = false;
		
		// && binds tighter than ||, so a room counts only when its object exists and is active in
		// the hierarchy, and one active room is enough to start the loop.
		if(DecorDnevnaSoba.decorDnevnaSoba.gameObject!=null && DecorDnevnaSoba.decorDnevnaSoba.gameObject.activeInHierarchy  || DecorKuhinjaSoba.decorKuhinjaSoba.gameObject != null && DecorKuhinjaSoba.decorKuhinjaSoba.gameObject.activeInHierarchy  || DecorKupatiloSoba.decorKupatiloSoba.gameObject != null && DecorKupatiloSoba.decorKupatiloSoba.gameObject.activeInHierarchy || DecorSpavacaSoba.decorSpavacaSoba.gameObject != null && DecorSpavacaSoba.decorSpavacaSoba.gameObject.activeInHierarchy || DressUpSoba.dressUpSoba.gameObject != null  && DressUpSoba.dressUpSoba.gameObject.activeInHierarchy)
		{
			SoundController.soundController.PustiLoop(77);	
		}
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Escape, press and release form one else-if chain, so at most one of them is handled in a
		// frame.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
			// While Komunikacija.Chartboost is set, Escape is sent to the Komunikacija object as a
			// SkloniChartboost message instead of closing the dialog.
			if(Komunikacija.Chartboost)
			{
				GameObject komGo = GameObject.Find("Komunikacija");
				if(komGo != null)
				{
					komGo.SendMessage("SkloniChartboost");
				}
			}
			else
			{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		else
		if(Input.GetMouseButtonDown(0))
		{
			 rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			 AnimacijaDugmeta(rez2dKamera,0);
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
			}
				AnimacijaDugmeta(rez2dKamera, 1);
		} // mouse up događaj nad prozirnim dodirom
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		SoundController.soundController.PustiZvuk(0);
		if(imeObjekta == "xxxDugmeAdult")// x
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else
		if(imeObjekta == "PotionDugme")
		{
			// The dialogs close first, then the kitchen is shown, and only then is the fridge
			// opened in it.
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
			
			ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
			
			// ovde fridznem kuhinje da se upali
			ScreenFlowController.screenFlowController.UpaliFrizider();
			
		}
	}
		
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
			
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
