/*
 * Legal-and-support dialog. While enabled it blocks input-field clicks and sets the active-dialog
 * flag, and it clears both when disabled. A press and release on the same object, raycast through
 * the Scene2dController HudCamera, count as a click. The contact, privacy and credits buttons
 * forward a "RazneFunkcije" message with a keyword to "Komunikacija", the FAQ button calls
 * PozoviFaq directly, and Escape or "xDugme" returns to settings.
 */
using UnityEngine;

public class LegalAndSuppportDijalog : MonoBehaviour
{
 	private string rez2dKamera;
    string pom = string.Empty;
    void Start()
    {
    }
    
    private void OnEnable()
    {
        ScreenFlowController.screenFlowController.ZabraniKlikNaInputField(true);
        Dialogs2DController.aktivanDijalog = true;
    }
    
    private void OnDisable()
    {
        ScreenFlowController.screenFlowController.ZabraniKlikNaInputField(false);
        Dialogs2DController.aktivanDijalog = false;
    }
    
    void Update ()
	{
	    
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape first dismisses a Chartboost overlay when that flag is set; only otherwise
			// does it leave for settings.
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
        		{
            		GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
	    		}
			}
			else
			{
				ScreenFlowController.screenFlowController.UpaliSettings();
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
	    
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugme")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "ContactDugme")
		{
			SoundController.soundController.PustiZvuk(0);
			// Each forwarding branch checks that "Komunikacija" exists. If it is missing, the
			// click plays the sound and does nothing else.
			if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ContactUs");
            }
		}
		else if(imeObjekta == "PrivacyDugme")
		{
			SoundController.soundController.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "PrivacyPolicy");
            }
        }
		else if(imeObjekta == "CreditsDugme")
		{
			SoundController.soundController.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "Credits");
            }
		}
		else if(imeObjekta == "FAQDugme")
		{
			SoundController.soundController.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null)
            {
                // Unlike the other buttons, FAQ calls the component directly. The object must
                // therefore carry a Komunikacija component, or GetComponent returns null and the
                // call throws.
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PozoviFaq();
            }
        }
	}
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			// A release ignores arg and resets the object saved in pom at press time, so the
			// pressed look clears even if the pointer has moved elsewhere.
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	
}
