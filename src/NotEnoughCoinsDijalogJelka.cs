/*
 * Runs a small 2D dialog whose buttons are found by raycasting the pointer from the HUD camera and
 * matching the hit object's name. A press plays the button's pressed animation, and a release
 * fires the click only if the same object is under the pointer again. Escape sends
 * SkloniChartboost to the "Komunikacija" object while Komunikacija.Chartboost is set; otherwise it
 * hides this dialog by deactivating its own GameObject.
 */
using UnityEngine;

public class NotEnoughCoinsDijalogJelka : MonoBehaviour {

	string rez2dKamera;
    public GameObject loader;

	string pom=string.Empty;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){

	}
	
	void OnDisable(){
		
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
				this.gameObject.SetActive(false);
			}
		}
		
		//detekcija taca za 2d scenu
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if (Input.GetMouseButtonUp (0)) {
			string jdugme = RaycastFunct2DCamera(Input.mousePosition);
			// If both raycasts return an empty string they also match, so a press and release over
			// nothing still reaches KlikNa2DObjekat and calls PustiZvuk(0).
			if (rez2dKamera == jdugme) {
				KlikNa2DObjekat(jdugme);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}

	
	
	//funkcija za rukovanje klikom na 2d objekte
	void KlikNa2DObjekat(string imeObjekta){
		SoundController.soundController.PustiZvuk(0);
		if (imeObjekta == "xDugmeNotEnough") {
			this.gameObject.SetActive(false);
		}

        else if (imeObjekta == "GoDugme")
        {

            // GoDugme leaves this dialog open; it only raises the shared static flag and shows the
            // loader object.
            Komunikacija.upaliShopIzJelku=true;
            loader.SetActive(true);
              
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
