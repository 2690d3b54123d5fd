/*
 * Locked-until dialog with "xDugme" and "OkDugme", both of which just close the dialogs. Enabling
 * it plays sound 68 and sets the active-dialog flag. A press and release on the same object,
 * raycast through the Scene2dController HudCamera, count as a click. On disable it clears the flag
 * and restarts loop 77 if any of the five room or dress-up screens is active in the hierarchy.
 */
using UnityEngine;

public class LockedUntilChristmasNewYear : MonoBehaviour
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
        
        // Each side reads .gameObject on a static instance before comparing with null, so all five
        // instances must be assigned when this runs. The first active screen found is enough to
        // restart the loop.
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
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		else if (Input.GetMouseButtonDown(0))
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
		// Sound 0 plays on every completed click, including clicks on nothing.
		SoundController.soundController.PustiZvuk(0);
		if(imeObjekta == "xDugme")
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "OkDugme")
		{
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
