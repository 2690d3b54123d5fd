/*
 * Runs the quit dialog. While enabled it plays a sound and sets
 * Dialogs2DController.aktivanDijalog, and it clears that flag when disabled. Buttons are shown
 * pressed and released through their Animator. A click on Yes exits through EnergyController
 * before closing the dialogs, while x and No only close them. Escape hides Chartboost if
 * Komunikacija.Chartboost is set; otherwise it closes the dialogs.
 */
using UnityEngine;

public class QuitDijalog : MonoBehaviour {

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
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else{
		
				Dialogs2DController.dialogs2DController.UgasiDijaloge();	
			}
		}
		
		if (Input.GetMouseButtonDown (0))
		{
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			// The pressed object's name is kept in pom so the release resets that same button.
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezultat = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rezultat)
			{
				KlikNa2DObjekat(rezultat);
			}
			// The release always resets the pressed look, whether or not the click counted.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		SoundController.soundController.PustiZvuk(0);
		if(imeObjekta == "xDugme"){
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else if(imeObjekta == "YesDugme"){
			EnergyController.energyController.IzlaziIzIgreSigurno();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		
		}
		else if(imeObjekta == "NoDugme"){
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
    }
	
	/// <summary>
	/// An on value of 0 sets dugmePritisnuto to true on the named object; any other value clears it
	/// on the object stored in pom. Objects that are not found, or that have no Animator, are
	/// skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on){
		
		if(on == 0)	{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			else
			return;
		}
		else {
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}

	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hitinfo;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
        if (Physics.Raycast(ray, out hitinfo, 30))
        {
			return hitinfo.transform.name;
		}			
		
		return string.Empty;
	}
}
