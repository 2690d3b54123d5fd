/*
 * Shows a dialog of social follow offers, each worth coins, and hides any offer already done or
 * whose app key is absent from PlayerPrefs. OnEnable first fills each offer's installed flag, then
 * sizes and stacks the visible offers, so a refresh always follows a flag update. A click on an
 * offer online sets a pending flag and asks the Komunikacija object to open the action. On the
 * next resume from pause the first pending flag is taken as done, stored under a ponudaFollow key
 * and rewarded. Done offers drop out of the layout, and the dialog closes once none remain.
 */
using UnityEngine;
using System.Collections;
using Malee;

public class ShareFollowPonude : MonoBehaviour {

	/// <summary>
	/// Used to raycast clicks; Start fills it from Scene2dController if the Inspector left it
	/// empty.
	/// </summary>
	public Camera HudCamera;
	/// <summary>
	/// Name of the object under the pointer at press time, compared with the one under it at
	/// release.
	/// </summary>
	string rez2dKamera;
	bool blokirajKlik;

	bool animirajSirinu;
	bool animirajVisinu;
	float timerSirina;
	float timerVisina;
	float minSirina;
	float minVisina;
	float maxSirina = 4.05f;
	/// <summary>
	/// Chosen from the active offer count by PodesiMaxVisinu.
	/// </summary>
	float maxVisina = 2.75f;
	float brzina = 2.0f;

	float sirina = 0.0f;
	float visina = 0.0f;

	/// <summary>
	/// Pending flags, set when an offer's action is launched and cleared by OnApplicationPause when
	/// it grants that offer.
	/// </summary>
	bool poceoFBLike1, poceoFBLike2, poceoYTLike, poceoTwitterLike, poceoViberLike, poceoVKLike ;

	/// <summary>
	/// Stays false until Start runs, so OnApplicationPause does nothing before that.
	/// </summary>
	bool pauza;

    //---------------------------------------------------------------

    [System.Serializable]
    public class Sorter{
        public string ime_Elementa;
        /// <summary>
        /// Digit appended to "ponudaFollow" to form the PlayerPrefs key that marks this offer done.
        /// </summary>
        public int RedniBroj;
        public int vrednostNovcici;
        public int vrednostDijmanti;

        public TextMesh vrednostTXT;

        public GameObject icoCoin;

        /// <summary>
        /// PlayerPrefs key whose presence marks the offer as installed, read by
        /// ProveriInstaliraneApp.
        /// </summary>
        public string kljucZaApp;
        public bool imaAppInstaliranu;
    }
    
    [System.Serializable]
    public class SorterFinal : ReorderableArray<Sorter>
    {
    }
    [Reorderable]
    public SorterFinal sorter;

    //---------------------------------------------------------------

    string pom = string.Empty;
    
    public Transform[] sveponude;
    public Transform[] holderiZaPonude;



    void Start () {
		// Keeps an Inspector-assigned camera and falls back to the shared HUD camera only when
		// none is set.
		if (HudCamera == null && Scene2dController.scene2DController.HudCamera != null) {
			HudCamera = Scene2dController.scene2DController.HudCamera;
		}
		pauza = true;
	}
	
	void OnEnable () {




        // Must run before PodesiMaxVisinu and PodesiPonude, which both count only offers with
        // imaAppInstaliranu set.
        ProveriInstaliraneApp();

        SoundController.soundController.PustiZvuk(68);

		minSirina = 0.0f;
		minVisina = 0.0f;
		maxSirina = 4.05f;
		timerSirina = 0.0f;
		timerVisina = 0.0f;
		sirina = 0.0f;
		visina = 0.0f;
		brzina = 2.0f;

        PodesiKoineIliDijamantPonudu();

		blokirajKlik = false;
		PodesiMaxVisinu();
		animirajSirinu = true;
		Dialogs2DController.aktivanDijalog = true;

		PodesiPonude();

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveraInterneta");
		}

    }
	
	void ResetujStanja () {

	}

	IEnumerator zatvoriDijalog () {
		yield return null;
		Dialogs2DController.dialogs2DController.UgasiDijaloge ();
	}

	void OnDisable () {
		Dialogs2DController.aktivanDijalog = false;
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost){
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
			else{
				// Closes through the coroutine so the dialogs shut one frame later, not during
				// this Update.
				StartCoroutine ("zatvoriDijalog");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			// A press that hits nothing stores an empty string, as does a release that hits
			// nothing.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez1 = RaycastFunct2DCamera(Input.mousePosition);
			
			// A click counts only when press and release hit the same object, so dragging off a
			// button cancels it. Two misses both give an empty string, so the click sound still
			// plays with no offer matched.
			if (rez2dKamera == rez1) {

				KlikNa2DObjekat (rez1);
				
			}
			// Clears the pressed animation on the object stored at press time, even if release
			// landed elsewhere.
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat (string imeObjekta) {

		SoundController.soundController.PustiZvuk (0);

		if (imeObjekta == "xDugmeSharePonude") {
			StartCoroutine ("zatvoriDijalog");
		}



		else if (imeObjekta == "Polje1") {
			// Offline, no pending flag is set, so a later resume grants nothing for this offer.
			if (Komunikacija.ImaNet) {
				poceoFBLike1 = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallFBLikeCompany");
				}	
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		} 
		else if (imeObjekta == "Polje2") {
			if (Komunikacija.ImaNet) {
				poceoFBLike2 = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallFBLikePage");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		else if (imeObjekta == "Polje3") {
			if (Komunikacija.ImaNet) {
				poceoYTLike = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallSubscribeYoutube");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		else if (imeObjekta == "Polje4") {
			if (Komunikacija.ImaNet) {
				poceoTwitterLike = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallFollowOnTwitter");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		else if (imeObjekta == "Polje5") {
			if (Komunikacija.ImaNet) {
				poceoViberLike = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallViberSubscribe");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		}
		else if (imeObjekta == "Polje6") {
			if (Komunikacija.ImaNet) {
				poceoVKLike = true;
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "CallFollowVK");
				}
			}
			else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("RazneFunkcije", "NemaNetToast");
				}
			}
		}
	}
    

	public void UspesanLikeTaldevo () {
		// Marks the offer done; its key is then seen by every count and layout method, so it
		// vanishes from the dialog.
		PlayerPrefs.SetString ("ponudaFollow0", "sss");
		// Looks up the reward by element name, not by index; the same pattern repeats in each
		// Uspesan method below.
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("LikeTaldevo");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("LikeTaldevo");
	}

	public void UspesanLikePets () {
		PlayerPrefs.SetString ("ponudaFollow1", "sss");
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("LikePets");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("LikePets");
	}

	public void UspesanYTSubscribe () {
		PlayerPrefs.SetString ("ponudaFollow2", "sss");
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("YTSubscribe");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("YTSubscribe");
	}

	public void UspesanTWFollow () {
		PlayerPrefs.SetString ("ponudaFollow3", "sss");
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("TWFollow");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("TWFollow");
	}

	public void UspesanViberFollow () {
		PlayerPrefs.SetString ("ponudaFollow4", "sss");
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("ViberFollow");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("ViberFollow");
	}

	public void UspesanVKFollow () {
		PlayerPrefs.SetString ("ponudaFollow5", "sss");
		CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost ("VKFollow");
		PodesiMaxVisinu ();
		PodesiPonude ();
		ScreenFlowController.screenFlowController.UpaliRewardDijalog ("VKFollow");
	}





	void OnApplicationPause (bool paused) {
		// Resume handling runs only after Start has set pauza.
		if (pauza == true) {

			if (paused == false ) {

				// Only the first pending flag in this order is granted per resume; any others stay
				// set for later resumes.
				if (poceoFBLike1) {
					poceoFBLike1 = false;
					UspesanLikeTaldevo ();
				}
				else if (poceoFBLike2) {
					poceoFBLike2 = false;
					UspesanLikePets ();
				}
				else if (poceoYTLike) {
					poceoYTLike = false;
					UspesanYTSubscribe ();
				}
				else if (poceoTwitterLike) {
					poceoTwitterLike = false;
					UspesanTWFollow ();
				}
				else if (poceoViberLike) {
					poceoViberLike = false;
					UspesanViberFollow ();
				}
				else if (poceoVKLike) {
					poceoVKLike = false;
					UspesanVKFollow ();
				}

				PodesiMaxVisinu ();
				PodesiPonude ();
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("ProveraInterneta");
				}
				
			}
			
		}
	}

	/// <summary>
	/// Sums coins over offers that are both not done and installed; with no such offer the result
	/// is "0".
	/// </summary>
	public string VratiBrojKoinaZaFollow () {
		int brojKoina = 0;
		for (int j = 0; j < sorter.Length; j++) {
			int ord = sorter[j].RedniBroj;
			// The done key is built from RedniBroj, not from the loop index.
			if (!PlayerPrefs.HasKey ("ponudaFollow" + ord.ToString ()) && sorter[j].imaAppInstaliranu) {
				brojKoina += sorter[j].vrednostNovcici;
			}
		}
		return brojKoina.ToString ();
	}




	public int PrebrojAktivnePonude () {
		int brojAktivnihPonniuda = 0;
		for (int j = 0; j < sorter.Length; j++) {
			int ord = sorter[j].RedniBroj;
			if (!PlayerPrefs.HasKey ("ponudaFollow" + ord.ToString ()) && sorter[j].imaAppInstaliranu) {
				brojAktivnihPonniuda += 1;
			}
		}
		return brojAktivnihPonniuda;
	}
	
	void PodesiMaxVisinu () {
		
		// Maps the active count to a height, for example 4 active gives 1.37. With 0 active no
		// branch matches and the previous value stays.
		if (PrebrojAktivnePonude () >= 6) {
			maxVisina = 2.75f;
		}
		else if (PrebrojAktivnePonude() == 5) {
			maxVisina = 2f;
		}
		else if (PrebrojAktivnePonude() == 4) {
			maxVisina = 1.37f;
		}
		else if (PrebrojAktivnePonude() == 3) {
			maxVisina = 0.77f;
		}
		else if (PrebrojAktivnePonude() == 2) {
			maxVisina = 0.11f;
		}
		else if (PrebrojAktivnePonude() == 1) {
			maxVisina = 0.0f;
		}
		
	}

	void PodesiPonude () {

		float ofsetZaTXT = 0.0f;

		int brojPonuda = PrebrojAktivnePonude ();

		Debug.Log ("brojAktPon: " + brojPonuda);

		// StopCoroutine before StartCoroutine keeps only one pending close when several refreshes
		// hit zero offers.
		if (brojPonuda == 0) {
			StopCoroutine ("zatvoriDijalog");
			StartCoroutine ("zatvoriDijalog");
		}
		else {
			int k = 0;
			for (int i = 0; i < sveponude.Length; i++) {
				// Here the done key and the sorter entry both use the position i, so sveponude and
				// sorter are read by the same index.
				if (!PlayerPrefs.HasKey ("ponudaFollow" + i.ToString()) && sorter[i].imaAppInstaliranu) {
					sveponude[i].gameObject.SetActive (true);
					// Visible offers stack downward at 1.1 units each, so three active ones sit at
					// y 0, -1.1 and -2.2.
					sveponude[i].localPosition = new Vector3 (0.0f, k * -1.1f, 0.0f);
					k++;
				}
				else {
					sveponude[i].gameObject.SetActive (false);
				}
				
			}

			

			// Height extra for the dialog: for k = 3 this is 2 * 0.61 = 1.22, and one offer gives
			// 0.
			float ofset1 = (k - 1) * 0.61f;

			gameObject.GetComponent<PodesiVelicinuDijaloga> ().PodesiVisinu (ofset1);
		}
	}


	void PodesiKoineIliDijamantPonudu () {

		for (int i = 0; i < sorter.Length; i++) {

			// Shows only the coin value; vrednostDijmanti is never written to the text.
			sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();

		}

	}


	public void ProveriInstaliraneApp () {


		// Seeds these three keys on first run, so any offer whose kljucZaApp names one of them
		// counts as installed.
		if (!PlayerPrefs.HasKey ("Subscribe")) {
			PlayerPrefs.SetString ("Subscribe", "sss");
		}
		if (!PlayerPrefs.HasKey ("DefaultShare")) {
			PlayerPrefs.SetString ("DefaultShare", "sss");
		}
		if (!PlayerPrefs.HasKey ("GoogleInvite")) {
			PlayerPrefs.SetString ("GoogleInvite", "sss");
		}

		for (int i = 0; i < sorter.Length; i++) {
			// Recomputed on every enable, so a key added to PlayerPrefs meanwhile makes the offer
			// appear.
			if (!PlayerPrefs.HasKey (sorter[i].kljucZaApp)) {
				sorter[i].imaAppInstaliranu = false;
			}
			else {
				sorter[i].imaAppInstaliranu = true;
			}
		}
	}

	int NadjiIndkesDugmetaIVratiVrednost (string ime) {
		// If no element has the given name, the loop leaves indexD at 0 and the first entry's coin
		// value is returned.
		int indexD = 0;

		for (int i = 0; i < sorter.Length; i++) {
			if (sorter[i].ime_Elementa == ime) {
				indexD = i;
				break;
			}
		}

		int vrednostVal = sorter [indexD].vrednostNovcici;


		return vrednostVal;
	}

	/// <summary>
	/// Same filter as VratiBrojKoinaZaFollow, summing coins when koini is true and diamonds
	/// otherwise.
	/// </summary>
	public int VratiVrednostSvihDostupnihPonuda (bool koini) {
		
		int ukupno = 0;
		
		if (koini) {
			for (int j = 0; j < sorter.Length; j++) {
				int ord = sorter[j].RedniBroj;
				if (!PlayerPrefs.HasKey ("ponudaFollow" + ord.ToString ()) && sorter[j].imaAppInstaliranu) {
					ukupno +=  sorter[j].vrednostNovcici;
				}
			}
			return ukupno;
		}
		else {
			for (int j = 0; j < sorter.Length; j++) {
				int ord = sorter[j].RedniBroj;
				if (!PlayerPrefs.HasKey ("ponudaFollow" + ord.ToString ()) && sorter[j].imaAppInstaliranu) {
					ukupno +=  sorter[j].vrednostDijmanti;
				}
			}
			return ukupno;
		}
	}

	void AnimacijaDugmeta (string arg, int on) {
		
		if (on == 0) {
			// Remembers the pressed object so the release call can reset the same one.
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
    
	string RaycastFunct2DCamera (Vector3 tach) {
		
		RaycastHit hitInfo;
		// Casts from the HUD camera; only colliders within 30 units report their transform name,
		// else an empty string comes back.
		Ray jedanluc_ = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (jedanluc_, out hitInfo, 30.0f)) {
			return hitInfo.transform.name;
		} else {
			return string.Empty;
		}
		
	}






}
