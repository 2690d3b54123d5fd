/*
 * Runs a confirmation dialog from raw mouse input. Update raycasts from the HUD camera on press
 * and on release, and AnimacijaDugmeta sets the pressed animation of the object under the pointer.
 * KlikNa2DObjekat acts only when the press and the release hit the same name. YesDugme asks
 * LoadGameEkranController to load the progress and then closes the dialogs, while xDugme and
 * NoDugme only close them.
 */
using UnityEngine;

public class AreYouSureToLoad : MonoBehaviour {

	/// <summary>
	/// Holds the name hit on mouse press until the release, so the two names can be compared.
	/// </summary>
	private string rez2dKamera;
	
	private string pom = string.Empty;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		SoundController.soundController.PustiZvuk(68);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			 rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			 AnimacijaDugmeta(rez2dKamera,0);
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			// Pressing on YesDugme and releasing over empty space compares "YesDugme" with "", so
			// nothing is loaded, but the button animation is still released below.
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
		if(imeObjekta == "xDugme")// x
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else
		if(imeObjekta == "YesDugme")
		{
			LoadGameEkranController.loadGameEkranController.UcitajProgress();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else
		if(imeObjekta == "NoDugme")
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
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
