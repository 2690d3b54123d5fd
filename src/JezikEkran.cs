/*
 * Runs the language picker: a vertical list of flag buttons that the player drags to scroll and
 * taps to choose a language. The choice is saved under the PlayerPrefs key jezik and passed on to
 * XmlParserController. ProveriJezik marks the stored language when the screen is enabled, and
 * PromeniJezik re-colours the flags and saves a new pick. ImenaLok, zastaveDrzava and okvirIkonica
 * are matched by index, so the flag arrays must not be longer than the 26 names.
 */
using UnityEngine;

public class JezikEkran : MonoBehaviour {

	public  Transform sliderHolder;
	Vector3 pocetnaSlider;
	float granicaGore=3.6f;
	float granicaDole;
	Vector3 pocetnaMis;
	float vremeKlika;
	string rez2dKamera;

	public static int brojJezika=0;
	string[] ImenaLok= {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	string prethodniJezik=string.Empty;

	void OnEnable(){
		ProveriJezik();
	}

	/// <summary>
	/// Finds the index of the stored language (default Engleski), tints that flag with Neprovidna,
	/// and parents and moves Obelezivac onto it; every other flag and frame gets Providna. If the
	/// stored name matches nothing, every flag is tinted Providna.
	/// </summary>
	void ProveriJezik(){
		string aktivanJezik=PlayerPrefs.GetString("jezik","Engleski");
		
		int trenutnaLokacija=-1;
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(ImenaLok[i]==aktivanJezik){
				trenutnaLokacija=i;
				prethodniJezik=ImenaLok[i];
			}
		}
	
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(i==trenutnaLokacija){
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color=Neprovidna;
				Obelezivac.transform.parent=zastaveDrzava[i].transform;
				Obelezivac.position=zastaveDrzava[i].transform.position;
			}else{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color=Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color=Providna;
			}

		}
	}
	


	/// <summary>
	/// jezikBroj must be a valid index into all three arrays; the marker is moved but, unlike in
	/// ProveriJezik, not reparented.
	/// </summary>
	void PromeniJezik(int jezikBroj){
		for(int i=0;i<zastaveDrzava.Length;i++){
			if(i==jezikBroj){
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color=Neprovidna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color=Neprovidna;
				Obelezivac.position=zastaveDrzava[i].transform.position;
			}else{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color=Providna;
				okvirIkonica[i].GetComponent<SpriteRenderer>().color=Providna;
			}
		}
		PlayerPrefs.SetString("jezik",ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: "+ImenaLok[jezikBroj]);
		XmlParserController.xmlParserController.PromeniJezik();
	}

	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	public GameObject[] okvirIkonica;
	public Color Providna;
	public Color Neprovidna;

	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape)){
			
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			
			}else{
				ScreenFlowController.screenFlowController.UpaliSettings();
			}
			
		}
		
		if(Input.GetMouseButtonDown(0)){
			
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);

			AnimacijaDugmeta(rez2dKamera,0);
			
			// A press records the slider's start position, the pointer's world position and the
			// time, which the drag and release branches both read.
			pocetnaSlider=sliderHolder.localPosition;
			pocetnaMis=Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika=Time.time;
			
		}else if(Input.GetMouseButton(0)){
			
			float razlika=Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition).y-pocetnaMis.y;
			// The slider follows the vertical pointer offset, clamped between granicaDole (never
			// assigned here, so 0) and 3.6; e.g. slider at 2.0 and pointer moved up 2.5 gives 4.5,
			// which is clamped to 3.6.
			float nova=Mathf.Clamp(pocetnaSlider.y+razlika,granicaDole,granicaGore);
			
			sliderHolder.localPosition=new Vector3(sliderHolder.localPosition.x,nova,sliderHolder.localPosition.z);
			
		}else if(Input.GetMouseButtonUp(0)){
			
			string rez2dKamHold=RaycastFunct2DCamera(Input.mousePosition);
			
			// A tap counts only if press and release hit the same object within 0.2 s, so dragging
			// across a flag does not switch language.
			if(rez2dKamera==rez2dKamHold && Time.time-vremeKlika<0.2f){
				KlikNa2DObjekat(rez2dKamHold);
			}
			AnimacijaDugmeta(rez2dKamera,1);
			
			
		}
	}
	
	
	
	void KlikNa2DObjekat(string imeObjekta){
		
		if(imeObjekta.Contains("JezikDugme")){
			
			SoundController.soundController.PustiZvuk(0);
			
			// Characters after the first ten are parsed as the index, e.g. JezikDugme3 gives 3,
			// which is Ruski; a non-numeric suffix makes int.Parse throw. This local brojJezika is
			// separate from the static field.
			string broj=imeObjekta.Substring(10);
			int brojJezika=int.Parse(broj);
			
			Debug.Log("Prethodni Jezik je "+prethodniJezik);
			Debug.Log("Kliknuti Jezik je "+ImenaLok[brojJezika]);

			if(ImenaLok[brojJezika]!=prethodniJezik){
				prethodniJezik=ImenaLok[brojJezika];
				PromeniJezik(brojJezika);
			}

		} else if(imeObjekta=="xDugme"){
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();
		}
		
	}

	string pom=string.Empty;

	void AnimacijaDugmeta(string arg, int on){
		
		if(on==0){
			pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
		
	}

	string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		}else{
			return string.Empty;
		}
		
	}



}
