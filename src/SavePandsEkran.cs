/*
 * Handles a simple info screen. Escape or the x button returns to settings, and the link button
 * opens an external page. When the static flag on Komunikacija is set, Escape instead sends
 * SkloniChartboost to the Komunikacija object.
 */
using UnityEngine;

public class SavePandsEkran : MonoBehaviour 
{
	private string rez2dKamera, pom=string.Empty;

	void Start () 
	{
	}
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				ScreenFlowController.screenFlowController.UpaliSettings();
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezUpAction = RaycastFunct2DCamera(Input.mousePosition);
			
			// Unlike the scrolling screens there is no time limit: any release on the object that
			// was pressed counts as a click.
			if( rez2dKamera == rezUpAction )
			{
				KlikNa2DObjekat(rezUpAction);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeSavePands")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();
		}
		else if(imeObjekta == "linkPanda")
		{
			Application.OpenURL("https://www.wwf.or.jp/");
		}
	}
	void AnimacijaDugmeta(string arg, int on)
	{
		if( on == 0 ){
			
			// pom keeps the pressed name so the release clears the same button.
			pom = arg;
			
			if( GameObject.Find( pom ) != null && GameObject.Find( pom ).GetComponent<Animator>() != null )
			{
				GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if( GameObject.Find( pom ) != null && GameObject.Find( pom ).GetComponent<Animator>() != null )
			{
				GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
		
		// Rays reach 30 units; the hit object's name is what the click branches compare.
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
}
