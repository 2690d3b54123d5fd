/*
 * Runs the tooth-brushing scene. Pressing on the HUD-camera object named "Cetkica" picks up the
 * brush, and each frame Update moves it to the pointer, tilts it by screen region, spawns foam
 * where its tip's ray hits a mouth collider, and cleans teeth through PogodjeniZubi. All
 * cleanliness lives in blend shape 0 of the renderers held by the MainModelController_PranjeZuba
 * singleton, where 100 means clean. Releasing the mouse resets the brush, destroys the foam and
 * checks DaLiJeZavrsioPranjeZuba to choose the reward or the dirty-teeth reaction. Coroutines
 * started by name run the hint hand, the brush shake and the coin award, and the matching
 * StopCoroutine calls use the same names.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZuba : MonoBehaviour {

	SoundController kojiZvuk;

	/// <summary>
	/// Static, so every instance shares it; it is set true when the idle brush shake starts and
	/// cleared in OnEnable and ZavrsiAnimacijuCetkice.
	/// </summary>
	public static bool ZveciCetkica;

	public Camera HudCamera;
	public GameObject penaPasta;
	public KontrolaAnimacija_PranjeZuba animacijePranjeZuba;
	string rez2dKamera;
	/// <summary>
	/// True only while the brush is held; Update moves the brush and spawns foam only then.
	/// </summary>
	bool UzeoCetkicu;
	
	public Transform CetkicaCelaTransform;
	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	
	/// <summary>
	/// Brush local rotation captured in OnEnable and restored on release and on disable.
	/// </summary>
	Quaternion pocetRot;
	float scaleSredine;
	float pomVrednost;
	/// <summary>
	/// Counts frames in which the tip's ray hits a mouth collider; foam spawns on every fifth one.
	/// </summary>
	int brojac = 0;
	/// <summary>
	/// Counts spawned foam pieces; every second piece gets its capsule collider enabled.
	/// </summary>
	int brojac1 = 0;
	/// <summary>
	/// Filled by RaycastFunct2DCamera.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Region codes that Update passes to PogodjeniZubi, which turns them into renderer indices.
	/// </summary>
	private const int pogodjeniDoleLevo = 1;
	private const int pogodjeniDoleSredina = 2;
	private const int pogodjeniDoleDesno = 3;

	private const int pogodjeniGoreLevo = 4;
	private const int pogodjeniGoreSredina = 5;
	private const int pogodjeniGoreDesno = 6;

	/// <summary>
	/// Brush speed estimate from Update; granica is its threshold and prekoGranice lets loop sound
	/// 3 start only when the speed crosses the threshold upward.
	/// </summary>
	float brzinaKretanja = 0f;
	float granica = 0.5f;
	bool prekoGranice;
	private Komunikacija kom;

	/// <summary>
	/// Never reset in this class, so the rinse-and-spit ending plays at most once per component
	/// instance.
	/// </summary>
	private bool opraozubejednom;


	/// <summary>
	/// Set by PodesiPrljavostZubaNaPocetku and cleared after the first completed brushing; the
	/// shake, the reward and the coins all require it.
	/// </summary>
	private bool prljaviSuMuZubi = false;

	public GameObject Hand;
	private bool activateHand;
	/// <summary>
	/// Reset in each OnEnable so the coin award runs at most once per enable.
	/// </summary>
	private bool dodajNovcicPoslePranja = false;
	public GameObject novcic;
	public GameObject novcic2;
	public GameObject novcic3;
	public GameObject zvezdiceEfekat;

	float timeStep = 5f;

	/// <summary>
	/// Reads the stored cleanliness, default 25 when the key is absent. Below 20 the teeth start
	/// dirty; each renderer's blend shape 0 is then set to 40 (15-19), 20 (10-14) or 0 (under 10).
	/// Otherwise every weight is 100, which DaLiJeZavrsioPranjeZuba treats as clean.
	/// </summary>
	void PodesiPrljavostZubaNaPocetku()
	{
		Debug.Log("trenutna vrednost cistoce zuba je "+PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba",25));
		prljaviSuMuZubi = false;
		int ColourSet = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba",25);
		if(ColourSet < 20)
		{
			prljaviSuMuZubi = true;
		}

		if(prljaviSuMuZubi == true)
		{
			for(int i=0;i<MainModelController_PranjeZuba.mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length;i++) //idu redom
				{
					if (ColourSet >= 15) {
						MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(i,40f);
					} else if (ColourSet >= 10) {
						MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(i,20f);
					} else {
						MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(i,0f);
					}
					
				}
		}else
		{
			for(int i=0;i<MainModelController_PranjeZuba.mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length;i++)
			{
			MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(i,100f);
			}
		}
	
	}
	private void ActivateHand(){
		if(!DaLiJeZavrsioPranjeZuba()){
			Hand.SetActive(true);
		}
	}
	private void DeactivateHand(){
		Hand.SetActive(false);
	}
	/// <summary>
	/// Timeline: after 5 s the hand shows, then the loop hides it after 7 s and shows it again
	/// after 11 s. ActivateHand skips showing it once the teeth are clean. Starting it by name lets
	/// StopCoroutine("ScheduleHandActivation") stop it.
	/// </summary>
	IEnumerator ScheduleHandActivation(){
		timeStep = 5f;
		yield return new WaitForSeconds(timeStep);
		timeStep = 11f;
		ActivateHand();
		while(true){
			yield return new WaitForSeconds(7);
			DeactivateHand();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}
	private void DeactivateHandAndStopSchedule(){
		DeactivateHand();
		StopCoroutine("ScheduleHandActivation");
	}
	/// <summary>
	/// Runs after the first OnEnable, but OnEnable does not use kojiZvuk, so caching the sound
	/// controller here is early enough for Update.
	/// </summary>
	void Start()
	{
		kojiZvuk = SoundController.soundController;
	}

	/// <summary>
	/// Resets the scene state on each enable. PodesiPrljavostZubaNaPocetku must run before
	/// DaLiJeZavrsioPranjeZuba, because it writes the weights that the check reads.
	/// </summary>
	void OnEnable()
	{
		ZveciCetkica = false;
		DeactivateHand();
		StartCoroutine("ScheduleHandActivation");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(false);
		dodajNovcicPoslePranja = false;
		InvokeRepeating("ZvukKadNijeOpraoZube",4.2f,6.3f);
		pocetRot=CetkicaCelaTransform.localRotation;

		// Without a "Komunikacija" object, kom stays null and event logging and the OnDisable call
		// are skipped.
		if(GameObject.Find("Komunikacija")!=null){
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		if(kom!=null)
		{
			kom.LogujFlurryDogadjaj("UsaoUPranjeZuba");
		}

		PodesiPrljavostZubaNaPocetku();
		if(DaLiJeZavrsioPranjeZuba() == true)
		{
			animacijePranjeZuba.PustiIdle();
		}else
		{
			animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
		}

		if(prljaviSuMuZubi == true)
		{
			// Stopping first keeps a repeated enable from running two shake timers.
			StopCoroutine("AnimirajCetkicuEnum");
			StartCoroutine("AnimirajCetkicuEnum",3f);
		}	
	
	}

	/// <summary>
	/// Puts the brush back at the static start position zalepiLevoCasa.pocPozCetkice and its
	/// captured rotation, so the next enable begins with the brush at rest.
	/// </summary>
	void OnDisable(){
		if(kom!=null)
		{
			kom.Reklame("PranjeZuba");
		}

		CancelInvoke("ZvukKadNijeOpraoZube");

		UnistiPenu();
		UzeoCetkicu=false;
		CetkicaCelaTransform.position=zalepiLevoCasa.pocPozCetkice;
		CetkicaCelaTransform.rotation=pocetRot;
	}
	
	bool p1 = true;
	void Update()
	{
		if(UzeoCetkicu == true)
		{
			// Brush position before this frame's move, used for the speed estimate.
			Vector3 lastKursorPosition = new Vector3(CetkicaCelaTransform.position.x,CetkicaCelaTransform.position.y,CetkicaCelaTransform.position.z);
			// The z of 17 is the distance from the HUD camera at which the screen point is turned
			// into world space.
			Vector3 tachKursaPrevodjena = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,15f+2f));
			
			float x = tachKursaPrevodjena.x;
			float y = tachKursaPrevodjena.y;

			//kretanje cetkice - onaj efekat odskoka
			CetkicaCelaTransform.position = new Vector3(x,y,15f-23f);
			// Speed equals 0.05 × distance moved / frame time. For example, 0.2 units in 0.02 s
			// gives 0.5, which equals granica and so does not cross it.
			brzinaKretanja = (0.05f*Vector3.Distance(CetkicaCelaTransform.position,lastKursorPosition))/Time.deltaTime;
			if(!prekoGranice){
				if(brzinaKretanja > granica){
					prekoGranice=true;
					kojiZvuk.PustiLoop(3);
				}
			}
			else{
				if(brzinaKretanja < granica){
					prekoGranice=false;
				}
			}
			Quaternion rotation;
			// Outside world x 99 to 102.4 a default tilt is used. Inside it, bands of local y
			// (0.083 to 0.115, then 0.055 to 0.083) and the x split at 101 pick the tilt. For
			// example, x 100.5 with local y 0.09 gives (-0.6,-0.7,0.4,0.1).
			if(CetkicaCelaTransform.position.x <= 99f || CetkicaCelaTransform.position.x > 102.4f)
			{
				rotation = new Quaternion(-0.6f,-0.7f,0.2f,-0.2f);
			}else
			{
				if(CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f)
				{
					if(CetkicaCelaTransform.position.x < 101f)
					{
						rotation = new Quaternion(-0.6f,-0.7f,0.4f,0.1f);
					}else
					{
						rotation = new Quaternion(-0.7f,-0.7f,0.0f,-0.2f);
					}

				}else if(CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f)
				{
					if(CetkicaCelaTransform.position.x < 101f)
					{
						rotation = new Quaternion(-0.4f,-0.8f,0.4f,0.0f);
					}else
					{
						rotation = new Quaternion(-0.7f,-0.5f,0.3f,-0.4f);
					}
				}else
				{
					rotation = new Quaternion(-0.6f,-0.7f,0.2f,-0.2f);
				}
			}


			// Eases toward the target tilt over several frames. At 60 fps each frame covers about
			// a sixth of the remaining gap.
			CetkicaCelaTransform.localRotation = Quaternion.Lerp(CetkicaCelaTransform.localRotation,rotation,Time.deltaTime*10);

			//sirenje penice
			RaycastHit ray;
			// The ray goes along world +Z from the tip, and any collider whose name contains
			// "UstaKol" counts as the mouth.
			if(Physics.Raycast(vrhCetkice.position,Vector3.forward,out ray))
			{	
				if(ray.collider.name.Contains("UstaKol")){
				brojac++;
				if(brojac % 5 == 0)
				{
					brojac1++;
					// Foam is parented to drzacPene and flattened onto its z so UnistiPenu can
					// remove all of it at once.
					GameObject penaCopy = Instantiate(penaPasta, new Vector3(vrhCetkice.position.x,vrhCetkice.position.y,vrhCetkice.position.z),rotation) as GameObject;
					penaCopy.transform.parent=MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform;

					penaCopy.transform.position = new Vector3(penaCopy.transform.position.x,penaCopy.transform.position.y,MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform.position.z);
					
					if(brojac1 % 2 == 0)
					{
						penaCopy.GetComponent<CapsuleCollider>().enabled = true;
					}
					
					
					// Exact collider names pick the region. The two centre regions get larger foam
					// (0.10 to 0.15) and the lower centre also lifts it by 0.07. PogodjeniZubi
					// runs only on frames that spawn foam.
					if(ray.collider.gameObject.name == "UstaKolDoleDesno")
					{
						float scalePene = Random.Range(0.070f,0.090f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						
						PogodjeniZubi(pogodjeniDoleDesno);
					}else if(ray.collider.gameObject.name == "UstaKolDoleLevo")
					{
						float scalePene = Random.Range(0.070f,0.090f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						
						PogodjeniZubi(pogodjeniDoleLevo);
					}else if(ray.collider.gameObject.name == "UstaKolDoleSredina")
					{
						float scalePene = Random.Range(0.100f,0.150f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						penaCopy.transform.position = new Vector3(penaCopy.transform.position.x,penaCopy.transform.position.y+0.07f,MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform.position.z);
						
						PogodjeniZubi(pogodjeniDoleSredina);
					}else if(ray.collider.gameObject.name == "UstaKolGoreLevo")
					{
						float scalePene = Random.Range(0.070f,0.090f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						penaCopy.transform.position = new Vector3(penaCopy.transform.position.x,penaCopy.transform.position.y,MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform.position.z);
						
						PogodjeniZubi(pogodjeniGoreLevo);
					}else if(ray.collider.gameObject.name == "UstaKolGoreDesno")
					{
						float scalePene = Random.Range(0.070f,0.090f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						penaCopy.transform.position = new Vector3(penaCopy.transform.position.x,penaCopy.transform.position.y,MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform.position.z);
						
					PogodjeniZubi(pogodjeniGoreDesno);
					}else if(ray.collider.gameObject.name == "UstaKolGoreSredina")
					{
						float scalePene = Random.Range(0.100f,0.150f);
						penaCopy.transform.localScale = new Vector3(scalePene,scalePene,scalePene);
						penaCopy.transform.position = new Vector3(penaCopy.transform.position.x,penaCopy.transform.position.y,MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.transform.position.z);
						
						PogodjeniZubi(pogodjeniGoreSredina);
					}
				}
				}
			}
			
			
			
			//animiranje karaktera kako bi više "liči" na čovečule, a ne ta plastični predmet
			
			Vector2 tackaUstaPrevodjen = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector2 tackaCetkicaPrevodjen = new Vector2(vrhCetkice.position.x,vrhCetkice.position.y);
			
			
			float distanceIksIPsi = tackaCetkicaPrevodjen.x - tackaUstaPrevodjen.x;
			float distanceIpsIPsi = tackaCetkicaPrevodjen.y - tackaUstaPrevodjen.y;
			
			animacijePranjeZuba.PoceoPranjeZuba();
			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno(distanceIksIPsi/1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno(distanceIpsIPsi/3f);
		}
		
		//kad stisnem mis
		if(Input.GetMouseButtonDown(0))
		{
			StopCoroutine("AnimirajCetkicuEnum");
			ZavrsiAnimacijuCetkice();
			DeactivateHandAndStopSchedule();

			MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(false);
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera != string.Empty )
			{
				if(rez2dKamera == "Cetkica")
				{
					StopCoroutine("PustiIdlePranjeZuba");
					CancelInvoke("ZvukKadNijeOpraoZube"); //u sluca da je nije opro pa opet pocene da pere zube iteracija
					UzeoCetkicu=true;
					animacijePranjeZuba.PoceoPranjeZuba();
					kojiZvuk.PustiZvuk(11); //uzeo cetkicu
				}
			}
		}
		//kad pustim mis
		else
			if(Input.GetMouseButtonUp(0))
		{

			if(prljaviSuMuZubi == true)
			{
				StopCoroutine("AnimirajCetkicuEnum");
				StartCoroutine("AnimirajCetkicuEnum",3f);
				
			}
			StartCoroutine("ScheduleHandActivation");

			string r= RaycastFunct2DCamera(Input.mousePosition);
			if(UzeoCetkicu==true)
			{
				UnistiPenu();
				UzeoCetkicu=false;
				CetkicaCelaTransform.position=zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;
				// Clean means every renderer weight is at least 100.
				if(DaLiJeZavrsioPranjeZuba() == true)
				{
					animacijePranjeZuba.OpraoZube();
					MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(true);
					// The first finish from a dirty start stores 25, which is the default and
					// above the dirty threshold of 20, and adds 25 points.
					if(prljaviSuMuZubi == true)
					{
						PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba",25);
						EnergyController.prljaviZubi = false;
						prljaviSuMuZubi = false;
						
						int pomPoeni = PlayerPrefs.GetInt("TrenutniPoeni");
						PlayerPrefs.SetInt("TrenutniPoeni",pomPoeni+25);
						
						if(GameObject.Find("brojacAchivement") != null)
						{
							GameObject.Find("brojacAchivement").GetComponent<AchCounter>().OpraoZube();
						}
	
						if(kom!=null)
						{
							kom.LogujFlurryDogadjaj("ZavrsioPranjeZuba");
						}
						// The first time only, this plays rinse and spit, reports mission tasks 41
						// and 83, schedules sounds 37 and 1, and returns early. The idle coroutine
						// and sound 6 below are then skipped.
						if(opraozubejednom==false)
						{
							opraozubejednom=true;
							Debug.Log("OVDE UKLJUCI MUCKANJE I PLJUVANJE");
							animacijePranjeZuba.MuckaIPljuje();
							if(MisijeGlavnaKontrola.kontrolaMisija!=null){
								MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(41,1,41);
								MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(83,1,83);
							}

							kojiZvuk.PustiZvukSaKasnjenjemFunkcija(37, 0.5f);
							kojiZvuk.PustiZvukSaKasnjenjemFunkcija(1, 4.6f);
							return;
						}
						
					}
					// Otherwise idle plays after 2.04 s and the repeating reminder restarts, while
					// sound 6 plays after 0.2 s.
					StartCoroutine("PustiIdlePranjeZuba");
					StartCoroutine("ZvukKadSuDobroPraniZubi");
				}else
				{
					animacijePranjeZuba.PokazeDaSuMuPrljaviZubi();
					MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(false);
					Debug.Log("NIJe");
					StartCoroutine("ZvukKadNijeOpraoZube");
				}
		}
		}
	}

	IEnumerator ZvukKadSuDobroPraniZubi()
	{
		yield return new WaitForSeconds(0.2f);
		kojiZvuk.PustiZvuk(6);
	}
	/// <summary>
	/// Turning the effect off before turning it on gives its components a fresh disable and enable
	/// even when it is already active.
	/// </summary>
	public void PrikaziDaSuCistiZubiIPustiZvuk()
	{
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(false);
		animacijePranjeZuba.OpraoZube();
		StartCoroutine("ZvukKadSuDobroPraniZubi");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive(true);
	}

	IEnumerator ZvukKadNijeOpraoZube()
	{
		yield return new WaitForSeconds(0.6f);
		kojiZvuk.PustiZvuk(2);
	}

	IEnumerator PustiIdlePranjeZuba()
	{
		yield return new WaitForSeconds(2.04f);
		animacijePranjeZuba.PustiIdle();
		CancelInvoke("ZvukKadNijeOpraoZube"); //u sluca da je nije opro pa opet pocene da pere zube iteracija
		InvokeRepeating("ZvukKadNijeOpraoZube",4.2f,6.3f);
	}

	/// <summary>
	/// Returns false if any renderer's weight is below 100 and logs each such index. An empty array
	/// gives true.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba()
	{
		bool pom = true;
		for(int i=0;i<MainModelController_PranjeZuba.mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length;i++)
		{
			if(MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(i) < 100.0f)
			{
				Debug.Log("Zavrsio pranje zuba indeks i = "+i+" stepen nezavrsenosti "+MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(i));
				pom = false;
			}
		}
		
		return pom;
	}


	//CETKICA
	public void AnimirajCetkicu()
	{
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().enabled = true;
		
		if(CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().GetBool("param") == true)
		{
			CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().SetBool("param",false);
		}
	}
	/// <summary>
	/// Stops sound 12 and disables the Animator. Because a disabled Animator leaves the last pose,
	/// the brush's first child is put back to a fixed local pose by hand.
	/// </summary>
	public void ZavrsiAnimacijuCetkice()
	{
		SoundController.soundController.ZaustaviJedanZvuk(12);
		ZveciCetkica = false;
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().SetBool("param",true);
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().enabled = false;
		
		CetkicaCelaTransform.GetChild(0).transform.localPosition = new Vector3(0f,0f,0f);
		CetkicaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(350.981f,25.5979f,8.2115f));
	}

	/// <summary>
	/// After t seconds the brush shakes only if the teeth started dirty and are still not clean.
	/// </summary>
	IEnumerator AnimirajCetkicuEnum(float t)
	{
		yield return new WaitForSeconds(t);

		if(prljaviSuMuZubi == true)
		{
			if(DaLiJeZavrsioPranjeZuba() == false)
			{
				ZveciCetkica = true;
				AnimirajCetkicu();
			}
		}
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay stable and
	/// every foam child is queued for removal.
	/// </summary>
	private void UnistiPenu()
	{
		if(MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.childCount > 0)
		{
			for(int i=0;i<MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.childCount;i++)
			{
				Destroy(MainModelController_PranjeZuba.mainModelControllerPranjeZuba.drzacPene.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// Returns the name of the first object hit within 30 units of the HUD camera ray, or an empty
	/// string if nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		
		if(Physics.Raycast(ray, out hit,30.0f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// p1 flips on each call, so repeated hits in a region alternate renderers: lower left 6/7,
	/// lower right 4/5, lower centre a random pair 0/1 then 2/3, upper centre 8/9. Upper left
	/// always uses 11 and upper right always uses 10.
	/// </summary>
	private	void PogodjeniZubi(int pozicijaKojaJePogodjena)
	{
		int IndexSkinedMesh = 4;
		if(p1)
		{
			p1 = false;
			switch (pozicijaKojaJePogodjena) {
			case pogodjeniDoleLevo:
				IndexSkinedMesh = 6;
				break;

			case pogodjeniDoleSredina:
				int random = Random.Range(0,50);
				
				if(random < 25)
				{
					IndexSkinedMesh = 0;
				}else
				{
					IndexSkinedMesh = 1;
				}
				
				break;
			case pogodjeniDoleDesno:
				IndexSkinedMesh = 4;
				break;
				
			case pogodjeniGoreLevo:
				IndexSkinedMesh = 11;
				break;
				
			case pogodjeniGoreSredina:
				IndexSkinedMesh = 8;
				break;
				
			case pogodjeniGoreDesno:
				IndexSkinedMesh = 10;
				break;
			}
		}
		else
		{
			p1=true;
			switch (pozicijaKojaJePogodjena) {
			case pogodjeniDoleLevo:
				IndexSkinedMesh=7;
				break;
				
			case pogodjeniDoleSredina:
				int random = Random.Range(0,50);
				
				if(random < 25)
				{
					IndexSkinedMesh = 2;
				}else
				{
					IndexSkinedMesh = 3;
				}
				
				break;
				
			case pogodjeniDoleDesno:
				IndexSkinedMesh = 5;
				break;
				
			case pogodjeniGoreLevo:
				IndexSkinedMesh = 11;
				break;
				
			case pogodjeniGoreSredina:
				IndexSkinedMesh = 9;
				break;
			case pogodjeniGoreDesno:
				IndexSkinedMesh = 10;
				break;
			}
		}
		
		float vrednostShape = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(IndexSkinedMesh);
		// A lower-centre hit first cleans the first of 6, 4, 7 and 5 that is below 100. Only when
		// all four are clean does the centre renderer itself change. 8 and 9 defer to 10 and 11 in
		// the same way.
		if (IndexSkinedMesh == 0 || IndexSkinedMesh == 1 || IndexSkinedMesh == 2 || IndexSkinedMesh == 3)
		{
			float pomVrednosti6 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(6);
			float pomVrednosti4 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(4);
			float pomVrednosti7 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(7);
			float pomVrednosti5 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(5);
			
			// Each step adds 20, and anything above 50 jumps to 100. From 0 this gives 20, then
			// 40, then 100 (three hits), and from 40 it takes one hit.
			if(pomVrednosti6 < 100)
			{
				pomVrednosti6 += 20f;
				if(pomVrednosti6 > 50f)
				{
					pomVrednosti6 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(6,pomVrednosti6);
				return;
			}
			if (pomVrednosti4 < 100) {
				pomVrednosti4 += 20f;
				if(pomVrednosti4 > 50f)
				{
					pomVrednosti4 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(4,pomVrednosti4);
				return;
			}
			if (pomVrednosti7 < 100) {
				pomVrednosti7 += 20f;
				if(pomVrednosti7 > 50f)
				{
					pomVrednosti7 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(7,pomVrednosti7);
				return;
			}
			if (pomVrednosti5 < 100) {
				pomVrednosti5 += 20f;
				if(pomVrednosti5 > 50f)
				{
					pomVrednosti5 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(5,pomVrednosti5);
				return;
			}
		}

		if(IndexSkinedMesh == 8 || IndexSkinedMesh == 9)
		{
			float pomVrednosti10 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(10);
			float pomVrednosti11 = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetBlendShapeW(11);
			
			if(pomVrednosti10 < 100)
			{
				pomVrednosti10 += 20f;
				if(pomVrednosti10 > 50f)
				{
					pomVrednosti10 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(10,pomVrednosti10);
				return;
			}
			
			if(pomVrednosti11 < 100)
			{
				pomVrednosti11 += 20f;
				if(pomVrednosti11 > 50f)
				{
					pomVrednosti11 = 100f;
				}
				
				MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(11,pomVrednosti11);
				return;
			}
			
		}
		// Only this path, not the deferred returns above, checks for completion and the coin
		// award.
		vrednostShape += 20f;
		if(vrednostShape > 50f)
		{
			vrednostShape = 100f;
		}

		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.SetBlendShapeW(IndexSkinedMesh,vrednostShape);

		if(DaLiJeZavrsioPranjeZuba() == true )
		{
			// Coins come only when the brushing started dirty, and at most once per enable.
			if(prljaviSuMuZubi && !dodajNovcicPoslePranja)
			{
				dodajNovcicPoslePranja = true;
				DodajNovcice();
			}
		}
	}

	float DegreesToRadians(float degrees)
	{
		// For example, 90 degrees gives about 1.5708.
		const float degToRad = Mathf.PI / 180.0f;
		return degToRad * degrees;
	}
	
	void DodajNovcice()
	{
		StartCoroutine("DajNovcic",0.1f);
	}
	
	/// <summary>
	/// Shows the three coin objects 0.3 s apart, each with sound 87. It then sends a star effect
	/// toward the coin counter for each coin while hiding it, parking its first child at x = 100.
	/// Finally it adds 10 coins and refreshes the display.
	/// </summary>
	IEnumerator DajNovcic(float time)
	{
		novcic.SetActive(true);
		kojiZvuk.PustiZvuk(87);
		yield return new WaitForSeconds(0.3f);
		novcic2.SetActive(true);
		kojiZvuk.PustiZvuk(87);
		yield return new WaitForSeconds(0.3f);
		novcic3.SetActive(true);
		kojiZvuk.PustiZvuk(87);
		yield return new WaitForSeconds(0.3f);
		novcic3.SetActive(true);
		kojiZvuk.PustiZvuk(87);
		Transform parrentDugme = GameObject.Find("GrafikeCoinsHolderDugme").transform;
		Vector3 krajnjapoz = new Vector3(0,0,0);
		// If several holder children are active, the last active one sets the target, namely its
		// last child's position. If none is active, the target stays at the origin.
		for(int i=0;i<parrentDugme.childCount;i++)
		{
			if(parrentDugme.GetChild(i).gameObject.activeInHierarchy == true)
			{
				krajnjapoz = parrentDugme.GetChild(i).GetChild(parrentDugme.GetChild(i).childCount-1).transform.position;
			}
		}
		yield return new WaitForSeconds(0.1f);
				GameObject zvez = Instantiate(zvezdiceEfekat);
				if(zvez.GetComponent<KretanjeZvezdica>() != null)
				{
					zvez.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
				}
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100,0,0);
		yield return new WaitForSeconds(0.3f);
								GameObject zvez1 = Instantiate(zvezdiceEfekat);
								if(zvez1.GetComponent<KretanjeZvezdica>() != null)
								{
									zvez1.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
								}
		novcic2.SetActive(false);
		novcic2.transform.GetChild(0).position = new Vector3(100,0,0);
		yield return new WaitForSeconds(0.3f);
										GameObject zvez2 = Instantiate(zvezdiceEfekat);
		if(zvez2.GetComponent<KretanjeZvezdica>() != null)
		{
			zvez2.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
		}
		novcic3.SetActive(false);
		novcic3.transform.GetChild(0).position = new Vector3(100,0,0);
		CoinsDiamondsController.IzmeniStanjeCoina(10);
		coinsSetter.OsveziBrojKoina();
	}

	/// <summary>
	/// Refreshed at the end of DajNovcic after the coin total changes.
	/// </summary>
	public CoinsSetter coinsSetter;
}
