/*
 * Runs a tap-to-flap minigame. The first tap (or the A key) launches a rigidbody; after that, taps
 * add upward impulses while coroutines add one point every 1.75 seconds, following a first wait of
 * 4.75 seconds. Once both counters pass 3, each point moves the next of ten poles 35 units ahead
 * at a random height and reactivates its pickup. KrajIgre chooses between a single revive screen
 * and the game-over screen, and PoginuoSigurno goes straight to game over. Game over saves and
 * reports the high score, credits coins equal to the score, and stops movement and the background
 * animators a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Kontrola : MonoBehaviour {

	public AudioSource KlikZvuk;
	public AudioSource GameOverZvuk;
	public AudioSource BonusZvuk;
	public AudioSource dugme;

	public Transform KameraSve;

	public Animator Pozadina;
	public Animator Pozadina2;

	public GameObject MajmunSlika;

	/// <summary>
	/// Set at game over; Update then stops turning taps into flaps.
	/// </summary>
	private bool Umro;
	private string rez;

	public Collider MajmunCol;
	public GameObject KrajEkran;

	public GameObject[] Bandere;
	public GameObject[] Bombone;

	/// <summary>
	/// Upward speed cap that Update enforces every frame; falling speed has no cap.
	/// </summary>
	float MaxSpeed = 6;

	/// <summary>
	/// False until the first tap. KrajIgre clears it again when the revive screen opens, so the
	/// next tap runs Pocni again.
	/// </summary>
	private bool PoceoIgru;

	public GameObject Ptica;
	/// <summary>
	/// Score, shown in both HUD texts and credited as coins at game over.
	/// </summary>
	private int Predjeni;

	public TextMesh Broj;
	public TextMesh Broj2;

	/// <summary>
	/// Index of the next pole to move, cycling 0 through 9.
	/// </summary>
	private int KojaBandera;

	private int High;
	public TextMesh ScoreText;
	public TextMesh HighScoreText;

	public GameObject PauzaMeni;
	public GameObject HUD;

	/// <summary>
	/// Ensures the game-over block runs once, whether PoginuoSigurno or KrajIgre reaches it first.
	/// </summary>
	private bool Kraj;

	public GameObject Objashnjenje;

	public TextMesh coinsWon;

	Komunikacija kom;

	public GameObject revievEkran;

	public Animator dedaAnim;

    public AudioSource mraz;

    /// <summary>
    /// Lets the revive screen appear at most once per scene load.
    /// </summary>
    bool jednomUpaliReviev = true;

    /// <summary>
    /// After its first call, KrajIgre does nothing.
    /// </summary>
    bool jednomPozoviKrajIgre = true;

    /// <summary>
    /// Counted alongside Predjeni in PovecajBroj; both must exceed 3 before poles start moving.
    /// </summary>
    int brojOdOzivljavanje = 0;

    /// <summary>
    /// kom is assigned only when an object named Komunikacija exists.
    /// </summary>
    void Start () 
	{
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

		// Sets global gravity to -20 on Y, about twice Unity's default of -9.81, for every
		// rigidbody in the scene.
		Physics.gravity = new Vector3 (0, -20, 0);

		if (PlayerPrefs.HasKey ("HighScoreFlappy")) {
			High = PlayerPrefs.GetInt ("HighScoreFlappy");
		} else {
			// With no saved key, the high score starts at 0.
			High = 0;
		}

		Screen.orientation = ScreenOrientation.Portrait;

		PoredjajBandere ();

        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    /// <summary>
    /// Same game-over sequence as the second branch of KrajIgre, but it also hides the revive
    /// screen first.
    /// </summary>
    public void PoginuoSigurno()
    {
        if (!Kraj)
        {
            revievEkran.SetActive(false);
            HUD.SetActive(false);
            Kraj = true;
            GameOverZvuk.Play();

            MajmunSlika.SetActive(false);
            Umro = true;

            // Stopping by name works only because these coroutines were started by name.
            StopCoroutine("PrvoCekanje");
            StopCoroutine("Cekanje");

            MajmunCol.enabled = false;

            // Example: score 12 and High 9 makes High 12 and saves it. When the score does not
            // beat High, the old High is still reported and shown.
            if (Predjeni > High)
            {
                High = Predjeni;
                PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
            }

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
            }

            HighScoreText.text = High.ToString();
            ScoreText.text = Predjeni.ToString();
            coinsWon.text = Predjeni.ToString();

            Debug.Log("dodaj ovde coine: " + Predjeni);
            CoinsDiamondsController.IzmeniStanjeCoina(Predjeni);

            HUD.SetActive(false);
            KrajEkran.SetActive(true);

            // Freezes the bird and backgrounds one second later, so the game-over screen appears
            // while they are still moving.
            StartCoroutine("ZaustaviOstalo");
        }
    }

    /// <summary>
    /// Turns physics back on and restores the forward speed of 2, keeping the current vertical
    /// speed.
    /// </summary>
    public void Odpauziraj()
    {
        Ptica.GetComponent<Rigidbody>().isKinematic = false;
        Ptica.GetComponent<Rigidbody>().velocity = new Vector3(2, Ptica.GetComponent<Rigidbody>().velocity.y, 0);
    }

    public void KrajIgre()
    {
        if (jednomPozoviKrajIgre)
        {
            jednomPozoviKrajIgre = false;

            if (mraz != null)
            {
                mraz.Play();
            }

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
            }

            // Revive is offered only when video ads are flagged available, revive is unused, no
            // KupioIgru key exists, and the score is above 0. Example: a score of 0 always goes to
            // the game-over screen.
            if (Komunikacija.imaVideoReklame && jednomUpaliReviev == true && PlayerPrefs.HasKey("KupioIgru") == false && Predjeni > 0)
            {
                Debug.Log("Palim revivev Ekran");
                jednomUpaliReviev = false;
                PoceoIgru = false;
                HUD.SetActive(false);

                ReviveDialog.brojOsvojenihnovcica = Predjeni;
                
                revievEkran.SetActive(true);
                // Kinematic mode freezes the bird at height 1.5 until the game resumes.
                Ptica.GetComponent<Rigidbody>().isKinematic = true;
                Ptica.transform.position = new Vector3(Ptica.transform.position.x, 1.5f, Ptica.transform.position.z);
            }
            else
            {
                Debug.Log("Palim Kraj Ekran");
                if (!Kraj)
                {
                    Kraj = true;
                    GameOverZvuk.Play();

                    MajmunSlika.SetActive(false);
                    Umro = true;

                    StopCoroutine("PrvoCekanje");
                    StopCoroutine("Cekanje");

                    MajmunCol.enabled = false;

                    if (Predjeni > High)
                    {
                        High = Predjeni;
                        PlayerPrefs.SetInt("HighScoreFlappy", Predjeni);
                    }

                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("ScoreZaFlappy", High);
                    }

                    HighScoreText.text = High.ToString();
                    ScoreText.text = Predjeni.ToString();
                    coinsWon.text = Predjeni.ToString();

                    Debug.Log("dodaj ovde coine: " + Predjeni);
                    CoinsDiamondsController.IzmeniStanjeCoina(Predjeni);

                    HUD.SetActive(false);
                    KrajEkran.SetActive(true);

                    StartCoroutine("ZaustaviOstalo");
                }
            }
        }
    }

	private IEnumerator ZaustaviOstalo()
	{
		yield return new WaitForSeconds (1);

		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		Pozadina.speed = 0;
		Pozadina2.speed = 0;
	}

	/// <summary>
	/// Needs at least ten entries in Bandere. Each pole gets a random height in [-2, 3).
	/// </summary>
	private void PoredjajBandere() 
	{
		for (int a = 0; a < 10; a++) 
		{
			Bandere [a].transform.position = new Vector3 (Bandere [a].transform.position.x, Random.Range (-2f, 3f), 0);
		}
	}

	public void PovecajBroj()
	{
        if (dedaAnim != null)
        {
            dedaAnim.SetTrigger("BaciPoklon");
        }

        Predjeni++;
        brojOdOzivljavanje++;


		BonusZvuk.Play ();

		Broj.text = Predjeni.ToString ();
		Broj2.text = Predjeni.ToString ();


		// Example: when both counters reach 4, pole 0 is moved first, and the next points move 1,
		// 2 and so on.
		if (Predjeni > 3 && brojOdOzivljavanje > 3) {
			PomeriBanderu ();
		}

        // Reports one step of progress on three mission ids for every point.
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(55, 1, 55);
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(23, 1, 23);
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(38, 1, 38);
    }

    /// <summary>
    /// Sets the static double-coins flag before running game over, so the flag is in place when
    /// coins are credited.
    /// </summary>
    public void OdgledaoFlappyVideo()
    {
        Debug.Log("odgledao double flappy");
        KrajIgrice.odgledaoVideoZaDoubleCoins = true;
        PoginuoSigurno();
    }

	/// <summary>
	/// Moves the pole 35 units further along X and shows its matching entry in Bombone, so the two
	/// arrays must line up by index. The index wraps from 10 back to 0.
	/// </summary>
	private void PomeriBanderu() 
	{
		Bandere[KojaBandera].transform.position = new Vector3 (Bandere [KojaBandera].transform.position.x + 35, Random.Range (-2f, 3f), 0);
		Bombone [KojaBandera].SetActive (true);
		KojaBandera++;
		if (KojaBandera == 10) {
			KojaBandera = 0;
		}
	}
		
	/// <summary>
	/// When the app is backgrounded with no menu, end or revive screen showing, physics is frozen
	/// and the pause menu opens.
	/// </summary>
	void OnApplicationPause(bool paused)
	{
		if (paused && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy) {

			HUD.SetActive (false);
			Objashnjenje.SetActive (false);
			Ptica.GetComponent<Rigidbody> ().isKinematic = true;
			PauzaMeni.SetActive (true);
		}
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy)
        {
            // While Komunikacija.Chartboost is set, Escape asks to dismiss it instead of pausing.
            if (!Komunikacija.Chartboost)
            {
                HUD.SetActive(false);
                Objashnjenje.SetActive(false);
                Ptica.GetComponent<Rigidbody>().isKinematic = true;
                PauzaMeni.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        // Only upward speed above MaxSpeed is clamped, and the Z speed is zeroed here.
        if (Ptica.GetComponent<Rigidbody>().velocity.y > MaxSpeed)
        {
            Ptica.GetComponent<Rigidbody>().velocity = new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x, MaxSpeed, 0);
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The name of the object under the pointer decides between a game tap and a press of
            // the pause button.
            string Odg = RaycastFunct(Input.mousePosition);
            if (Odg != "PauzaDugme" && !revievEkran.activeInHierarchy)
            {
                if (!PoceoIgru && !PauzaMeni.activeInHierarchy)
                {

                    PoceoIgru = true;
                    Pocni();
                    KlikZvuk.Play();
                }
                else if (!Umro && !PauzaMeni.activeInHierarchy)
                {

                    NaGore();
                    KlikZvuk.Play();
                }
            }
            else if (Odg == "PauzaDugme")
            {
                AnimacijaDugmeta(Odg, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string Odg = RaycastFunct(Input.mousePosition);

            // The pause menu opens only if the release lands on the same pause button that was
            // pressed.
            if (pom == Odg && pom == "PauzaDugme")
            {
                dugme.Play();
                HUD.SetActive(false);
                Objashnjenje.SetActive(false);
                Ptica.GetComponent<Rigidbody>().isKinematic = true;
                PauzaMeni.SetActive(true);
            }

            // Returns the last pressed object's animator to its unpressed state.
            AnimacijaDugmeta(pom, 1);
        }

        // The keyboard path starts or flaps without the pause, revive and death checks that the
        // mouse path applies.
        if (Input.GetKeyDown(KeyCode.A))
        {
            if (!PoceoIgru)
            {
                PoceoIgru = true;
                Pocni();
            }
            else
            {
                NaGore();
            }
        }
    }

    /// <summary>
    /// Starts the horizontal speed of 2, gives an initial upward impulse of 7, and begins the
    /// scoring chain.
    /// </summary>
    private void Pocni()
	{
		Objashnjenje.SetActive (false);
		Ptica.GetComponent<Rigidbody> ().isKinematic = false;
		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3(2, 0,0);
		Ptica.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 7f, 0), ForceMode.Impulse);
		StartCoroutine ("PrvoCekanje");
	}

	/// <summary>
	/// The first point comes after 4.75 seconds; Cekanje then takes over.
	/// </summary>
	private IEnumerator PrvoCekanje()
	{
		yield return new WaitForSeconds (4.75f);
		PovecajBroj ();
		StartCoroutine ("Cekanje");
	}

	/// <summary>
	/// Stops and restarts Cekanje so one instance keeps looping, adding a point every 1.75 seconds
	/// until game over stops it.
	/// </summary>
	private void PozoviOpet()
	{
		StopCoroutine ("Cekanje");
		StartCoroutine ("Cekanje");
	}

	private IEnumerator Cekanje()
	{
		yield return new WaitForSeconds (1.75f);
		PovecajBroj ();
		PozoviOpet ();
	}

	/// <summary>
	/// Above height 5.2 taps do nothing, which keeps the bird from rising past that point.
	/// </summary>
	private void NaGore()
	{
		if (Ptica.transform.position.y < 5.2f) 
		{
			Ptica.GetComponent<Rigidbody> ().AddForce (new Vector3 (0, 13f, 0), ForceMode.Impulse);
		}
	}
		
	/// <summary>
	/// Name of the object hit on mouse down, read again on release.
	/// </summary>
	private string pom = string.Empty;
	private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Adds 4.71 to the screen-space Z before building the ray, then casts up to 30 units. Returns
    /// the name of the hit object, or an empty string on a miss.
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
