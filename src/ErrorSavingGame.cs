/*
 * Shows an error dialog whose xDugme and OKDugme buttons both close all dialogs after the click
 * sound. Update pairs each mouse press with its release through rez2dKamera. The press records the
 * hit name and presses that button's animation, and the release clicks only if it hits the same
 * name.
 */
using UnityEngine;


public class ErrorSavingGame : MonoBehaviour {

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
			if(rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
			}
				AnimacijaDugmeta(rez2dKamera, 1);
		} // mouse up događaj nad prozirnim dodirom
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays before the name is matched, so it also plays when the press and the
		// release both hit nothing and the empty name is passed in.
		SoundController.soundController.PustiZvuk(0);
		if(imeObjekta == "xDugme")// x
		{
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else
		if(imeObjekta == "OKDugme")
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
	
	/// <summary>
	/// Casts a 3D physics ray up to 30 units from the HUD camera through the pointer, and returns
	/// the first hit's name or an empty string.
	/// </summary>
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
