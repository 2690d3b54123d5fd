/*
 * Shows a two-step dialog. On enable it resets to the first text, hides the close button and
 * raises Dialogs2DController.aktivanDijalog. The first press of its close or OK button, or the
 * first Escape when Komunikacija.Chartboost is false, swaps to the second text and shows the close
 * button; the next such action closes the dialogs. Button hits come from a HUD-camera raycast on
 * press and release, and only matching names count as a click.
 */
using UnityEngine;

public class PreVezbanjaDijalog : MonoBehaviour {

	string rez2dKamera;
	/// <summary>
	/// Needs at least two entries: index 0 is the text shown first, and index 1 is the one shown
	/// after the first dismiss attempt.
	/// </summary>
	public GameObject[] tekstovi;
	public GameObject closeDugme;
	/// <summary>
	/// False until the first dismiss attempt since the last enable; once it is true, the next
	/// close, OK or Escape closes the dialogs.
	/// </summary>
	bool izlazUslov;
	string pom=string.Empty;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		// Resetting here makes each reopening start again at the first step.
		izlazUslov = false;
		tekstovi[0].SetActive(true);
		tekstovi[1].SetActive(false);
		closeDugme.SetActive(false);
		Dialogs2DController.aktivanDijalog = true;
	}
	
	void OnDisable(){
		Dialogs2DController.aktivanDijalog = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				if(!izlazUslov){
					izlazUslov = true;
					tekstovi[0].SetActive(false);
					tekstovi[1].SetActive(true);
					closeDugme.SetActive(true);
				}else if(izlazUslov){
					Dialogs2DController.dialogs2DController.UgasiDijaloge();
				}
			}
		}
		
		//detekcija taca za 2d scenu
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp (0)) {
			string jdugme = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == jdugme) {
				KlikNa2DObjekat(jdugme);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	
	
	//funkcija za rukovanje klikom na 2d objekte
	void KlikNa2DObjekat(string imeObjekta){
		SoundController.soundController.PustiZvuk(0);
		if (imeObjekta == "xDugmePreVezbanja") {
			// The close and OK buttons share the same two-step logic: the first tap swaps the
			// texts, and a tap on a later release closes the dialogs.
			if(!izlazUslov){
				izlazUslov = true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}else if(izlazUslov){
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}else if(imeObjekta == "OKDugme"){
			if(!izlazUslov){
				izlazUslov = true;
				tekstovi[0].SetActive(false);
				tekstovi[1].SetActive(true);
				closeDugme.SetActive(true);
			}else if(izlazUslov){
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		
	}
	
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	
	
	
	
	//funkcija za raycast
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
