/*
 * Runs a scrollable legal screen. A press records the touched object, the slider and pointer
 * positions and the time; a held press drags the slider vertically; and a quick release on the
 * same object counts as a click. A click returns to the legal and support screen, opens an
 * external page, or asks the Komunikacija object to send mail. Escape returns the same way unless
 * the static flag on Komunikacija is set, in which case it sends SkloniChartboost to that object.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour 
{
	private string rez2dKamera, pom=string.Empty;
	public Transform sliderHolder;

	private Vector3 pocetnaSlider;
	/// <summary>
	/// granicaDole has no initialiser, so the slider range is 0 to 31.
	/// </summary>
	private float granicaDole, granicaGore = 31;
	private Vector3 pocetnaMis;
	private float vremeKlika;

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
				ScreenFlowController.screenFlowController.UpaliLeagalandSupport();
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition );
			
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0))
		{
			
			// The drag offset is in HUD world units. Pressing at y 2 with the slider at 10 and
			// moving to y 5 puts the slider at 13, clamped to the range.
			float troha = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float trcko = Mathf.Clamp(pocetnaSlider.y+troha,granicaDole,granicaGore);
			
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, trcko, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezUpAction = RaycastFunct2DCamera( Input.mousePosition );
			
			// A tap must start and end on the same object within 0.15 s; longer presses only drag.
			if( rez2dKamera == rezUpAction && Time.time - vremeKlika < 0.15f )
			{
				KlikNa2DObjekat(rezUpAction);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmePrivacy")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliLeagalandSupport();
		}
		else if(imeObjekta == "AdMob")
		{
			Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
		}
		else if(imeObjekta == "Facebook")
		{
			Application.OpenURL("https://www.facebook.com/policy.php");
		}
		else if(imeObjekta == "Chartboost")
		{
			Application.OpenURL("https://help.chartboost.com/legal/privacy");
		}
		else if(imeObjekta == "MoPub")
		{
			Application.OpenURL("http://www.mopub.com/legal/privacy/");
		}
		else if(imeObjekta == "Flurry")
		{
			Application.OpenURL("http://www.flurry.com/privacy-policy.html");
		}
		else if(imeObjekta == "MailUs")
		{
			if(GameObject.Find("Komunikacija")!=null){
				GameObject.Find("Komunikacija").SendMessage("RazneFunkcije","PosaljiMail");
			}
		}
		else if(imeObjekta == "MobileCore")
		{
			Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
		}
	}
	void AnimacijaDugmeta(string arg, int on)
	{
		if( on == 0 ){
			
			// The pressed name is kept in pom so the release clears the same button even if the
			// pointer has moved off it.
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
		
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
}
