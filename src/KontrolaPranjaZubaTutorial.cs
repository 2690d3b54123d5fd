/*
 * Runs a tutorial tooth-brushing scene: the player drags a brush over the mouth, and the teeth are
 * cleaned one zone at a time until every dirt blend shape reaches 100. OnEnable sets the starting
 * dirt weights and starts the reminders: a looping sound, a delayed brush hint animation and a
 * pointing hand that keeps showing and hiding. While the brush is held, Update moves and tilts it,
 * spawns foam where its tip hits a mouth collider, and passes each hit zone to PogodjeniZubi,
 * which raises one weight. On release the weights decide between the clean reaction (points,
 * achievement, coins) and the dirty one.
 */
using UnityEngine;
using System.Collections;

public class KontrolaPranjaZubaTutorial : MonoBehaviour {


	public CoinsSetter coinsSetter;
	SoundController kojiZvuk;


	public Camera HudCamera;


	// Use this for initialization
	void Start ()
	{
		// Caches the sound singleton; every sound call in this class goes through this reference.
		kojiZvuk = SoundController.soundController;

	}



	public GameObject penaPasta;

	// Ovaj skript zove tutorijal. Nema ni loadanja ni inicijalizacije strukture
	// vec se podrazumeva da je sve vec utvrdjeno, samo nam treba za registrovanje settera
	public KontrolaAnimacija_PranjeZubaTutorial animacijePranjeZuba;

	/// <summary>
	/// Name of the object under the pointer on the last press, or empty when the HUD ray hit
	/// nothing.
	/// </summary>
	string rez2dKamera;

	bool UzeoCetkicu;

	public Transform CetkicaCelaTransform;

	public Transform pozicijaUsta;
	public Transform vrhCetkice;
	/// <summary>
	/// Local rotation of the brush captured on enable, restored each time the brush is released or
	/// the object is disabled.
	/// </summary>
	Quaternion pocetRot;
	float scaleSredine;
	float pomVrednost;
	/// <summary>
	/// Counts frames in which the tip ray hits a mouth collider; foam and cleaning happen only on
	/// every fifth such frame.
	/// </summary>
	int brojac;
	/// <summary>
	/// Counts spawned foam pieces; only every second piece gets its collider enabled.
	/// </summary>
	int brojac1;
	RaycastHit hit;

	float brzinaKretanja;
	/// <summary>
	/// Speed threshold for the scrubbing sound; prekoGranice keeps the loop from restarting every
	/// frame while the speed stays above it.
	/// </summary>
	float granica = 0.5f;
	bool prekoGranice;

	Komunikacija kom;
	/// <summary>
	/// Set after the first complete clean, so the rinse-and-spit sequence plays only once per
	/// instance.
	/// </summary>
	bool opraozubejednom;
	bool prljaviSuMuZubi;

	public MainModelController_PranjeZuba mainModelControllerPranjeZuba;




	// Ovde pocinju ruke i tapkanje

	public GameObject Hand;
	bool activateHand;
	public GameObject rukaBack;

	/// <summary>
	/// Hidden interval of the hand cycle; the coroutine sets it to 5 before the first showing and
	/// 11 after it.
	/// </summary>
	float timeStep = 5f;


	/// <summary>
	/// Hides the hand and restarts its timer, cancels the reward and coin state, and restarts the
	/// reminder sound 4.2 s after enabling and every 6.3 s after that. The dirt weights must be set
	/// before the finished check that picks the idle or dirty animation.
	/// </summary>
	void OnEnable()
	{
		DeactivateHand ();
		StartCoroutine ("ScheduleHandActivation");
		
		mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (false);
		dodajNovcicPoslePranja = false;
		InvokeRepeating ("ZvukKadNijeOpraoZube",4.2f,6.3f);

		pocetRot = CetkicaCelaTransform.localRotation;
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		if (kom != null) {
			kom.LogujFlurryDogadjaj ("UsaoUPranjeZuba");
		}
		PodesiPrljavostZubaNaPocetku ();
		if (DaLiJeZavrsioPranjeZuba ()) {
			animacijePranjeZuba.PustiIdle ();
		} else {
			animacijePranjeZuba.PokazeDaSuMuPrljaviZubi ();
		}
		if (prljaviSuMuZubi) {
			StopCoroutine ("AnimirajCetkicuEnum");
			StartCoroutine ("AnimirajCetkicuEnum", 3f);
		}
	}
	

	/// <summary>
	/// Cancels the reminder, clears foam and puts the brush back at its rest pose, so re-enabling
	/// starts with nothing held.
	/// </summary>
	void OnDisable()
	{
		CancelInvoke ("ZvukKadNijeOpraoZube");
		UnistiPenu ();
		UzeoCetkicu = false;

		CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
		CetkicaCelaTransform.rotation = pocetRot;
	}

	/// <summary>
	/// Maps str to starting weights: below 20 marks the teeth dirty, with 15 to 19 giving 0, 10 to
	/// 14 giving 20 and anything lower 40. 20 or more sets every weight to 100, which counts as
	/// already clean.
	/// </summary>
	void PodesiPrljavostZubaNaPocetku()
	{
		Debug.Log ("trenutna vrednost cistoce zuba je " + PlayerPrefs.GetInt ("trenutnaVrednostCistoceZuba", 25));
		prljaviSuMuZubi = false;
		int str =0;
	
		if (str < 20) {
			prljaviSuMuZubi = true;
		}
		if (prljaviSuMuZubi) {
			for (int i = 0; i < mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length; i++) {
				if (str >= 15) {
					mainModelControllerPranjeZuba.SetBlendShapeW (i, 0);
				} else if (str >= 10) {
					mainModelControllerPranjeZuba.SetBlendShapeW (i, 20);
				} else {
					mainModelControllerPranjeZuba.SetBlendShapeW (i, 40);
				}
			}
		} else {
			for (int i = 0; i < mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length; i++) {
				mainModelControllerPranjeZuba.SetBlendShapeW (i, 100);
			}
		}
	}
		

	/// <summary>
	/// Hit-zone codes passed from Update to PogodjeniZubi; each names a lower or upper mouth region
	/// on the left, middle or right.
	/// </summary>
	const int pogodjeniDoleLevo = 1;
	const int pogodjeniDoleSredina = 2;
	const int pogodjeniDoleDesno = 3;
	const int pogodjeniGoreLevo = 4;
	const int pogodjeniGoreSredina = 5;
	const int pogodjeniGoreDesno = 6;

	void Update()
	{
		if(UzeoCetkicu)
		{
			// Position before this frame's move, used below to measure how fast the brush is being
			// dragged.
			Vector3 pocPoz = CetkicaCelaTransform.position;
			// Pomera se do mesta gde ga je korisnik stavio
			Vector3 pom = HudCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 17));
			float xPrviVrh = pom.x;
			float yPrviVrh = pom.y;


			CetkicaCelaTransform.position = new Vector3(xPrviVrh,yPrviVrh, -8);

			// Speed is 0.05 times the distance moved per second; for example, 0.2 units in a 1/60
			// s frame gives 0.05 × 0.2 × 60 = 0.6, above the 0.5 threshold, so the scrub loop
			// starts.
			brzinaKretanja = 0.05f * Vector3.Distance (CetkicaCelaTransform.position, pocPoz) / Time.deltaTime;


			if (!prekoGranice) {
				if (brzinaKretanja > granica) {
					prekoGranice = true;

					kojiZvuk.PustiLoop(3);

					
				}
			} else {
				if (brzinaKretanja < granica) {
					prekoGranice = false;
				}
			}

			Quaternion naslucenaRot;
			// Picks a target tilt from the world x and the local y of the brush, so it leans
			// differently over each part of the mouth; outside these bands it uses the default
			// tilt.
			if (CetkicaCelaTransform.position.x > 99f && CetkicaCelaTransform.position.x <= 102.4f) {
				if (CetkicaCelaTransform.localPosition.y > 0.083f && CetkicaCelaTransform.localPosition.y < 0.115f) {
					if (CetkicaCelaTransform.position.x < 101f) {
						naslucenaRot = new Quaternion (-0.6f, -0.7f, 0.4f, 0.1f);
					} else {
						naslucenaRot = new Quaternion (-0.7f, -0.7f, 0f, -0.2f);
					}
				} else {
					if (CetkicaCelaTransform.localPosition.y > 0.055f && CetkicaCelaTransform.localPosition.y <= 0.083f) {
						if (CetkicaCelaTransform.position.x < 101f) {
							naslucenaRot = new Quaternion (-0.4f, -0.8f, 0.4f, 0f);
						} else {
							naslucenaRot = new Quaternion (-0.7f, -0.5f, 0.3f, -0.4f);
						}
					} else {
						naslucenaRot = new Quaternion (-0.6f, -0.7f, 0.2f, -0.2f);
					}
				}
			} else {
				naslucenaRot = new Quaternion (-0.6f, -0.7f, 0.2f, -0.2f);
			}
			// Eases toward the target tilt at a rate of ten times the frame time, so band changes
			// turn smoothly instead of snapping.
			CetkicaCelaTransform.localRotation = Quaternion.Lerp (CetkicaCelaTransform.localRotation, naslucenaRot, Time.deltaTime * 10f);



			// Kolizija

			if (Physics.Raycast (vrhCetkice.position, Vector3.forward, out hit) && hit.collider.name.Contains("UstaKol")) {
				brojac++;
					if (brojac % 5 == 0) {
					brojac1++;
					// Foam is parented to the model's foam holder and pushed onto the holder's
					// depth, so all pieces sit on one plane and UnistiPenu can find them.
					GameObject ne = Instantiate (penaPasta, new Vector3 (vrhCetkice.position.x, vrhCetkice.position.y, vrhCetkice.position.z), naslucenaRot) as GameObject;
					ne.transform.parent = mainModelControllerPranjeZuba.drzacPene;

					ne.transform.position = new Vector3 (ne.transform.position.x, ne.transform.position.y, mainModelControllerPranjeZuba.drzacPene.transform.position.z);
					if (brojac1 % 2 == 0) {
						ne.GetComponent<CapsuleCollider> ().enabled = true;
					}



					if (hit.collider.gameObject.name == "UstaKolDoleDesno") {
						float ScaleRandom = UnityEngine.Random.Range (0.07f, 0.09f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);

						PogodjeniZubi (pogodjeniDoleDesno);
					} else if (hit.collider.gameObject.name == "UstaKolDoleLevo") {
						float ScaleRandom = UnityEngine.Random.Range (0.07f, 0.09f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);

						PogodjeniZubi (pogodjeniDoleLevo);
					} else if (hit.collider.gameObject.name == "UstaKolDoleSredina") {
						// Middle zones use larger foam (0.1 to 0.15 instead of 0.07 to 0.09); the
						// lower middle piece is also raised by 0.07.
						float ScaleRandom = UnityEngine.Random.Range (0.1f, 0.15f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);
						ne.transform.position = new Vector3 (ne.transform.position.x, ne.transform.position.y + 0.07f, mainModelControllerPranjeZuba.drzacPene.transform.position.z);

						PogodjeniZubi (pogodjeniDoleSredina);
					} else if (hit.collider.gameObject.name == "UstaKolGoreLevo") {
						float ScaleRandom = UnityEngine.Random.Range (0.07f, 0.09f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);
						ne.transform.position = new Vector3 (ne.transform.position.x, ne.transform.position.y, mainModelControllerPranjeZuba.drzacPene.transform.position.z);

						PogodjeniZubi (pogodjeniGoreLevo);
					} else if (hit.collider.gameObject.name == "UstaKolGoreDesno") {
						float ScaleRandom = UnityEngine.Random.Range (0.07f, 0.09f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);
						ne.transform.position = new Vector3 (ne.transform.position.x, ne.transform.position.y, mainModelControllerPranjeZuba.drzacPene.transform.position.z);

						PogodjeniZubi (pogodjeniGoreDesno);
					} else if (hit.collider.gameObject.name == "UstaKolGoreSredina") {
						float ScaleRandom = UnityEngine.Random.Range (0.1f, 0.15f);
						ne.transform.localScale = new Vector3 (ScaleRandom, ScaleRandom, ScaleRandom);
						ne.transform.position = new Vector3 (ne.transform.position.x, ne.transform.position.y, mainModelControllerPranjeZuba.drzacPene.transform.position.z);
						PogodjeniZubi (pogodjeniGoreSredina);
					}
				}
			}



			Vector2 pocUiVrh = new Vector2 (pozicijaUsta.position.x, pozicijaUsta.position.y);
			Vector2 vrhCetki = new Vector2 (vrhCetkice.position.x, vrhCetkice.position.y);
			// Animiranje lica mrdanja udesno ili ulevo
			float pomeranjex = vrhCetki.x - pocUiVrh.x;
			float pomerajey = vrhCetki.y - pocUiVrh.y;
			animacijePranjeZuba.PoceoPranjeZuba ();

			animacijePranjeZuba.PodesiPomeranjeUstaVodoravno (pomeranjex / 1.5f);
			animacijePranjeZuba.PodesiPomeranjeUstaUspravno (pomerajey / 3);
		
		}

		// Detekcija dodira korisnika i objekta

		if (Input.GetMouseButtonDown (0)) {
			// Any press stops the brush hint and the hand reminder and hides the clean effect;
			// only a press on the object named "Cetkica" picks the brush up.
			StopCoroutine ("AnimirajCetkicuEnum");
			ZavrsiAnimacijuCetkice ();
			DeactivateHandAndStopSchedule ();
			mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (false);
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == "Cetkica") {
				StopCoroutine ("PustiIdlePranjeZuba");
				CancelInvoke ("ZvukKadNijeOpraoZube");
				UzeoCetkicu = true;
				animacijePranjeZuba.PoceoPranjeZuba ();
				kojiZvuk.PustiZvuk(11);
			} else if (rez2dKamera == string.Empty) {
			}
		} else if (Input.GetMouseButtonUp (0)) 
		{
			
			// On every release the hint animation is rearmed for 3 s while dirty, and the hand
			// schedule restarts from its first 5 s wait.
			if (prljaviSuMuZubi) {
				StopCoroutine ("AnimirajCetkicuEnum");
				StartCoroutine ("AnimirajCetkicuEnum", 3f);
			}
			StartCoroutine ("ScheduleHandActivation");
			string rez2d = RaycastFunct2DCamera (Input.mousePosition);
			if (UzeoCetkicu == true) {
				UnistiPenu ();
				UzeoCetkicu = false;
				CetkicaCelaTransform.position = zalepiLevoCasa.pocPozCetkice;
				CetkicaCelaTransform.localRotation = pocetRot;
				// The reward runs only while prljaviSuMuZubi is still set, and clearing the flag
				// inside it makes later clean releases skip it.
				if (DaLiJeZavrsioPranjeZuba()) {
					animacijePranjeZuba.OpraoZube ();
					mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (true);
						if (prljaviSuMuZubi)
						{
							EnergyController.prljaviZubi = false;
							prljaviSuMuZubi = false;
							int poeni = PlayerPrefs.GetInt ("TrenutniPoeni");
							// Adds 25 to the stored points; a missing key reads as 0, so the first
							// reward stores 25.
							PlayerPrefs.SetInt ("TrenutniPoeni", poeni+25);
						if (GameObject.Find ("brojacAchivement") != null) {
							AchCounter ach =  GameObject.Find ("brojacAchivement").GetComponent<AchCounter> ();
							ach.OpraoZube ();
						}
						if (kom != null) {
							kom.LogujFlurryDogadjaj ("ZavrsioPranjeZuba");
						}
						
							if (!opraozubejednom)
							{
							opraozubejednom = true;
							Debug.Log("OVDE UKLJUCI MUCKANJE I PLJUVANJE");
							animacijePranjeZuba.MuckaIPljuje();
								kojiZvuk.PustiZvukSaKasnjenjemFunkcija(37,0.5f);
								kojiZvuk.PustiZvukSaKasnjenjemFunkcija(1,4.6f);
								
								
								StartCoroutine("TutorialRukaZaBack");
							// Returning here skips the idle coroutine, so the rinse-and-spit
							// animation is not cut short by a return to idle.
							return;
							}
						}
						StartCoroutine ("PustiIdlePranjeZuba");
						StartCoroutine ("ZvukKadSuDobroPraniZubi");
					
				} else {
					animacijePranjeZuba.PokazeDaSuMuPrljaviZubi ();
					mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (false);
					Debug.Log ("NIJe");
					StartCoroutine ("ZvukKadNijeOpraoZube");
				}

			} else if (rez2dKamera == string.Empty) {
			}
		}
	}

	/// <summary>
	/// Shows the back-button hand 5 s after the first complete clean.
	/// </summary>
	IEnumerator TutorialRukaZaBack()
	{
		yield return new WaitForSeconds (5f);
		rukaBack.SetActive (true);
	}

	IEnumerator ZvukKadSuDobroPraniZubi()
	{
		yield return new WaitForSeconds (0.2f);
		kojiZvuk.PustiZvuk (6);
	}

	/// <summary>
	/// Deactivating the effect before reactivating it makes its object go through disable and
	/// enable again, even if it was already active.
	/// </summary>
	public void PrikaziDaSuCistiZubiIPustiZvuk()
	{
		
		mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (false);
		animacijePranjeZuba.OpraoZube ();
		StartCoroutine ("ZvukKadSuDobroPraniZubi");
		mainModelControllerPranjeZuba.efekatKadOpereZube.SetActive (true);
		
	}
	IEnumerator ZvukKadNijeOpraoZube()
	{
		yield return new WaitForSeconds (0.6f);
		kojiZvuk.PustiZvuk (2);
	}
	/// <summary>
	/// Returns to idle 2.04 s after a clean release, then restarts the repeating reminder with a
	/// fresh 4.2 s delay.
	/// </summary>
	IEnumerator PustiIdlePranjeZuba()
	{
		yield return new WaitForSeconds (2.04f);
		animacijePranjeZuba.PustiIdle ();
		CancelInvoke ("ZvukKadNijeOpraoZube");
		InvokeRepeating ("ZvukKadNijeOpraoZube",4.2f,6.3f);
	}


	/// <summary>
	/// True only when every weight is at least 100; an empty renderer array also gives true. All
	/// indices below 100 are logged, not just the first.
	/// </summary>
	public bool DaLiJeZavrsioPranjeZuba()
	{
		bool pom = true;
		for (int i = 0; i < mainModelControllerPranjeZuba.prljavstineZubiSkinnedMeshRendererArray.Length; i++) {
			if (mainModelControllerPranjeZuba.GetBlendShapeW (i) < 100) {
				Debug.Log ("Zavrsio pranje zuba indeks i = " + i + " stepen nezavrsenosti " + mainModelControllerPranjeZuba.GetBlendShapeW (i));

				pom = false;
			}
		}
		return pom;
	}

	public void AnimirajCetkicu()
	{
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().enabled = true;
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().SetBool("param",false);
	}
	/// <summary>
	/// Disabling the animator leaves the brush mesh wherever the last frame put it, so child 0 is
	/// reset to a fixed local pose.
	/// </summary>
	public void ZavrsiAnimacijuCetkice()
	{
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().SetBool("param",true);
		CetkicaAnimatorScript.cetkicaAnimatorScript.GetComponent<Animator>().enabled = false;
		CetkicaCelaTransform.GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
		CetkicaCelaTransform.GetChild(0).transform.localRotation = Quaternion.Euler (new Vector3(350.981f,25.5979f,8.2115f));
	}

	/// <summary>
	/// Waits t seconds and then starts the hint only if the teeth are still dirty, so a clean
	/// finished during the wait shows no hint.
	/// </summary>
	IEnumerator AnimirajCetkicuEnum(float t)
	{
		yield return new WaitForSeconds (t);
		if (prljaviSuMuZubi && (!DaLiJeZavrsioPranjeZuba())) {
			AnimirajCetkicu ();
		}
	}
	/// <summary>
	/// Unistava detalje pene sa kacice kada se odradi funkcija
	/// </summary>
	void UnistiPenu()
	{
		// Destroy is deferred until the end of the frame, so childCount stays the same during the
		// loop and every child is visited.
		if (mainModelControllerPranjeZuba.drzacPene.childCount > 0) {
			for (int i = 0; i < mainModelControllerPranjeZuba.drzacPene.childCount; i++) {
				Destroy (mainModelControllerPranjeZuba.drzacPene.GetChild (i).gameObject);
			}
		}
	}
	/// <summary>
	/// Casts from the HUD camera up to 30 units and returns the name of the hit transform; Update
	/// compares this name to choose the action.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		Vector3 scaleDodavanje = Vector3.forward * 4.71f;
		Ray rayCameraKidnaper = HudCamera.ScreenPointToRay (tach+scaleDodavanje);
		RaycastHit hittKameraKidnaper;
		
		if (Physics.Raycast (rayCameraKidnaper, out hittKameraKidnaper, 30)) {
			
			
			
			return hittKameraKidnaper.transform.name;
			
		}
		return string.Empty;
	}
	/// <summary>
	/// Pogadjanje delova zuba cetkicom
	/// </summary>

	bool p1 = true;

	/// <summary>
	/// p1 alternates on each call, so repeated hits on one zone cleaning the same side alternate
	/// between two teeth. For the lower middle zone, Random.Range(0,50) returns 0 to 49, and values
	/// below 25 pick the first of each pair.
	/// </summary>
	void PogodjeniZubi(int pozicijaKojaJePogodjena)
	{
		int indeksZubaZaMenjanje = 4;
		if (p1) {
			p1 = false;
			switch (pozicijaKojaJePogodjena) {
			case pogodjeniDoleLevo:
				indeksZubaZaMenjanje = 6;
				break;
			case pogodjeniDoleSredina:
				int mozdaPretrci = UnityEngine.Random.Range(0,50);
				if (mozdaPretrci < 25) {
					indeksZubaZaMenjanje = 0;
				} else {
					indeksZubaZaMenjanje = 1;	
				}
				break;
			case pogodjeniDoleDesno:
				indeksZubaZaMenjanje = 4;
				break;
			case pogodjeniGoreLevo:
				indeksZubaZaMenjanje = 11;
				break;
			case pogodjeniGoreSredina:
				indeksZubaZaMenjanje = 8;
				break;
			case pogodjeniGoreDesno:
				indeksZubaZaMenjanje = 10;
				break;
			}
		} else {
			p1 = true;
			switch (pozicijaKojaJePogodjena) {
			case pogodjeniDoleLevo:
				indeksZubaZaMenjanje = 7;
				break;
			case pogodjeniDoleSredina:
				int mozdaPretrci = UnityEngine.Random.Range(0,50);
				if (mozdaPretrci < 25) {
					indeksZubaZaMenjanje = 2;
				} else {
					indeksZubaZaMenjanje = 3;	
				}
				break;
			case pogodjeniDoleDesno:
				indeksZubaZaMenjanje = 5;
				break;
			case pogodjeniGoreLevo:
				indeksZubaZaMenjanje = 11;
				break;
			case pogodjeniGoreSredina:
				indeksZubaZaMenjanje = 9;
				break;
			case pogodjeniGoreDesno:
				indeksZubaZaMenjanje = 10;
				break;
			}
		}



		float vrPom = mainModelControllerPranjeZuba.GetBlendShapeW (indeksZubaZaMenjanje);
		// Lower middle hits first clean indices 6, 4, 7 and 5, in that order, while any of them is
		// below 100, and only then the hit tooth. These early returns skip the coin check below.
		if (indeksZubaZaMenjanje == 0 || indeksZubaZaMenjanje == 1 || indeksZubaZaMenjanje == 2 || indeksZubaZaMenjanje == 3) {
			float vr1 = mainModelControllerPranjeZuba.GetBlendShapeW (6);
			float vr2 = mainModelControllerPranjeZuba.GetBlendShapeW (4);
			float vr3 = mainModelControllerPranjeZuba.GetBlendShapeW (7);
			float vr4 = mainModelControllerPranjeZuba.GetBlendShapeW (5);
		
			if (vr1 < 100) {
				vr1 += 20;
				if (vr1 > 50) {
					vr1 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (6, vr1);
				return;
			} else if (vr2 < 100) {
				vr2 += 20;
				if (vr2 > 50) {
					vr2 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (4, vr2);
				return;
			} else if (vr3 < 100) {
				vr3 += 20;
				if (vr3 > 50) {
					vr3 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (7, vr3);
				return;
			} else if (vr4 < 100) {
				vr4 += 20;
				if (vr4 > 50) {
					vr4 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (5, vr4);
				return;
			}
		}
		// Upper middle hits likewise go to 10, then 11, before 8 or 9 themselves.
		if (indeksZubaZaMenjanje == 8 || indeksZubaZaMenjanje == 9) {
			float vr1 = mainModelControllerPranjeZuba.GetBlendShapeW (10);
			float vr2 = mainModelControllerPranjeZuba.GetBlendShapeW (11);
			
			if (vr1 < 100) {
				vr1 += 20;
				if (vr1 > 50) {
					vr1 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (10, vr1);
				return;
			} else if (vr2 < 100) {
				vr2 += 20;
				if (vr2 > 50) {
					vr2 = 100;
				}
				mainModelControllerPranjeZuba.SetBlendShapeW (11, vr2);
				return;
			} 
		}
		// Each hit adds 20, and a result above 50 snaps to 100. From 40 that takes one hit (60
		// becomes 100); from 0 it takes three (20, 40, then 60 becomes 100).
		vrPom += 20;
		if (vrPom > 50) {
			vrPom = 100;
		}
		mainModelControllerPranjeZuba.SetBlendShapeW (indeksZubaZaMenjanje, vrPom);

		// Coins are given once per enable, only when this hit finishes a dirty set.
		if (DaLiJeZavrsioPranjeZuba () && prljaviSuMuZubi&&(!dodajNovcicPoslePranja)) {
			dodajNovcicPoslePranja = true;
			DodajNovcice ();
		}
	}


	/// <summary>
	/// Converts degrees to radians; 180 gives π.
	/// </summary>
	float DegreesToRadians(float degrees) {
		return Mathf.PI / 180 * degrees;
	}
	public GameObject novcic;
	public GameObject novcic2;
	public GameObject novcic3;

	public GameObject zvezdiceEfekat;
	bool dodajNovcicPoslePranja;

	void DodajNovcice()
	{
		StartCoroutine ("DajNovcic", 0.1f);
	}

	/// <summary>
	/// Three coins appear 0.3 s apart, each with sound 87. Then each is replaced in turn by a star
	/// effect, hidden, and has its first child moved to x = 100.
	/// </summary>
	IEnumerator DajNovcic(float time)
	{
		novcic.SetActive (true);
		kojiZvuk.PustiZvuk (87);
		yield return new WaitForSeconds (0.3f);
		novcic2.SetActive (true);
		kojiZvuk.PustiZvuk (87);
		yield return new WaitForSeconds (0.3f);
		novcic3.SetActive (true);
		kojiZvuk.PustiZvuk (87);
		yield return new WaitForSeconds (0.3f);
		novcic3.SetActive (true);
		kojiZvuk.PustiZvuk (87);
		yield return new WaitForSeconds (0.1f);
		
		 GameObject zvez =	Instantiate (zvezdiceEfekat);
		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100f,0,0);
		yield return new WaitForSeconds (0.3f);
		GameObject zvez1 =	Instantiate (zvezdiceEfekat);
		novcic2.SetActive (false);
		novcic2.transform.GetChild (0).position = new Vector3 (100f,0,0);
		yield return new WaitForSeconds (0.3f);
		GameObject zvez2 =	Instantiate (zvezdiceEfekat);
		novcic3.SetActive (false);
		novcic3.transform.GetChild (0).position = new Vector3 (100f,0,0);
	}

	/// <summary>
	/// The hand is shown only while the teeth are not yet clean.
	/// </summary>
	void ActivateHand()
	{
		if (!DaLiJeZavrsioPranjeZuba ()) {
			Hand.SetActive (true);
		}
	}
	void DeactivateHand()
	{
		Hand.SetActive (false);
	}

	/// <summary>
	/// The first showing comes 5 s after the start; after that the hand stays 7 s and is hidden for
	/// 11 s, looping until the coroutine is stopped by name.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{
		timeStep = 5f;
		yield return new WaitForSeconds (timeStep);
		timeStep = 11f;
		ActivateHand ();
		while (true) {
			
			yield return new WaitForSeconds (7f);
			DeactivateHand ();
			yield return new WaitForSeconds (timeStep);
			ActivateHand ();

			
		}
	}

	/// <summary>
	/// Stopping by name works because ScheduleHandActivation is always started with its string
	/// name.
	/// </summary>
	void DeactivateHandAndStopSchedule()
	{
		DeactivateHand ();
		StopCoroutine ("ScheduleHandActivation");
	}
}
