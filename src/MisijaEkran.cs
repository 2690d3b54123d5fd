/*
 * Runs the mission screen: enabling it builds the mission rows and disabling it destroys them.
 * Update turns Escape into leaving the screen, and mouse presses into clicks found by raycasting
 * from the HUD camera. A click counts only when press and release hit objects of the same name. A
 * collect click blocks further clicks until the delayed claim has run.
 */
using UnityEngine;
using System.Collections;

public class MisijaEkran : MonoBehaviour {
	private Camera HudCamera;
	private string rez2dKamera;
	private bool blokirajKlik;
	private string pom=string.Empty;
	void Start () {
		
	}

	bool jednomPozovi=true;
	void OnEnable(){
		HudCamera=Scene2dController.scene2DController.HudCamera;
		KontrolaZadataka.kontrolaMisija.PodesiSveMisije();
		
		blokirajKlik=false;
		
		SoundController.soundController.PustiZvuk(0);
		
	}
	
	void OnDisable(){
		KontrolaZadataka.kontrolaMisija.UnistiSveElemente();
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// When Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the
			// "Komunikacija" object and the screen stays open.
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
		}
		}else if(Input.GetKeyUp(KeyCode.K)){
			KontrolaZadataka.kontrolaMisija.TestFunkcijaOtkljucajTri();
		}
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else if(Input.GetMouseButtonUp(0)){
			string provera=RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera==provera){
				KlikNa2DObjekat(provera);
			}
			// Release clears the pressed look on the object stored at press time, even if the
			// pointer has moved off it.
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta=="CloseDugme" && !blokirajKlik){
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();

		}else if(imeObjekta.Contains("CollectDugme") && !blokirajKlik){
			SoundController.soundController.PustiZvuk(1);
			blokirajKlik=true;
			// "CollectDugme" has 12 characters, so the remainder is the mission index:
			// "CollectDugme4" gives 4.
			int XMISIJA=int.Parse(imeObjekta.Substring(12));
			if(GameObject.Find(imeObjekta)!=null){
				if (GameObject.Find(imeObjekta).GetComponent<Animator>()!=null){
					
					GameObject.Find(imeObjekta).GetComponent<Animator>().SetBool("dugmeCollectPritisnuto",true);
				}
			}

			// The 0.5 s delay lets the press animation play; until the claim has run, blokirajKlik
			// makes collect and close clicks do nothing.
			StartCoroutine("PokupiNagradu",XMISIJA);
			
		}else if(imeObjekta=="CloseDuggme" && !blokirajKlik){
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
		}
		
	}
	
	IEnumerator PokupiNagradu(int pom){
				yield return new WaitForSeconds(0.5f);	
		KontrolaZadataka.kontrolaMisija.PokupiNagraduZaMisiju(pom);
		blokirajKlik=false;
	
	
		}
				
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){ //Postavi da je na dugme kliknuto
			pom=arg;
			if(GameObject.Find(pom)!=null){
			if (GameObject.Find(pom).GetComponent<Animator>()!=null){
				
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{ //Postavi da nije pritisnuto dugme
			if(GameObject.Find(pom)!=null){
				if (GameObject.Find(pom).GetComponent<Animator>()!=null){
				
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the object hit within 30 units, or an empty string when nothing is hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray,out hit,30.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
