/*
 * Dialog shown for an empty gallery; enabling it plays sound 68. A mouse press and release,
 * raycast through the shared Scene2dController HudCamera, count as a click only when both land on
 * the same object. "xDugme" just closes the dialogs, while "OkDugme" first asks
 * ScreenShotKontroler to take its empty-gallery shot and then closes them.
 */
using UnityEngine;

public class GalleryEmptyDijalog : MonoBehaviour
{
	private string rez2dKamera;

    string pom = string.Empty;
    void Start()
    {
    }
    
    private void OnEnable()
    {
        SoundController.soundController.PustiZvuk(68);
    }
    
    void Update()
	{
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
		// Sound 0 plays on every completed click, even one on empty space or on an unlisted
		// object.
		SoundController.soundController.PustiZvuk(0);
		if(imeObjekta == "xDugme")
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "OkDugme")
		{
			ScreenShotKontroler.screenShotKontroler.SlikajIzDijalogaPrazneGalerije();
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
