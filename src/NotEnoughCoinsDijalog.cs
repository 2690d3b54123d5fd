/*
 * Dialog shown when coins run short; enabling it plays sound 68 and sets the active-dialog flag.
 * Escape or "xDugmeNotEnough" clears FrizideriSvi.shopIzFrizidera and then closes the dialogs,
 * while "GoDugme" opens the coin shop and then closes them. On disable the flag is cleared, and
 * loop 77 restarts if any of the five room or dress-up screens is active. A click requires press
 * and release on the same raycast hit.
 */
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour
{
 	private string rez2dKamera;

    string pom = string.Empty;
    void Start()
    {
    }
    
    private void OnEnable()
    {
        SoundController.soundController.PustiZvuk(68);
        Dialogs2DController.aktivanDijalog = true;
    }
    
    private void OnDisable()
    {
        Dialogs2DController.aktivanDijalog = false;
        // Every static instance must be assigned, because .gameObject is read on it before the
        // null comparison. The first active screen found is enough to restart the loop.
        if((DecorDnevnaSoba.decorDnevnaSoba.gameObject != null && DecorDnevnaSoba.decorDnevnaSoba.gameObject.activeInHierarchy == true)
           || (DecorKuhinjaSoba.decorKuhinjaSoba.gameObject != null && DecorKuhinjaSoba.decorKuhinjaSoba.gameObject.activeInHierarchy == true)
           || (DecorKupatiloSoba.decorKupatiloSoba.gameObject != null && DecorKupatiloSoba.decorKupatiloSoba.gameObject.activeInHierarchy == true)
           || (DecorSpavacaSoba.decorSpavacaSoba.gameObject != null && DecorSpavacaSoba.decorSpavacaSoba.gameObject.activeInHierarchy == true)
           || (DressUpSoba.dressUpSoba.gameObject != null && DressUpSoba.dressUpSoba.gameObject.activeInHierarchy == true))
        {
             SoundController.soundController.PustiLoop(77);
        }
    }
    
    
    void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
        		{
            		GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
	    		}
			}
			else
			{
				// Escape mirrors the close button, so shopIzFrizidera is reset on both of those
				// paths but not when leaving for the shop.
				FrizideriSvi.shopIzFrizidera = false;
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
		SoundController.soundController.PustiZvuk(0);
		// The close button here is named "xDugmeNotEnough", so a hit on a plain "xDugme" only
		// plays sound 0.
		if(imeObjekta == "xDugmeNotEnough")
		{
			FrizideriSvi.shopIzFrizidera = false;
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "GoDugme")
		{
			ScreenFlowController.screenFlowController.UpaliShopZaCoins();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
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
