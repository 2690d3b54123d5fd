/*
 * Runs a five-track music screen where one track in pesmeAudio plays at a time. Each start
 * schedules PustiSledecuPesmu to advance, wrapping 4 to 0, when the clip ends. PustiPesmu is the
 * single entry for playback: it switches tracks, restarts a stopped one, or stops the current one,
 * and PustioPesmu updates the avatar animation and the title highlighting. MuteDugme toggles a
 * global mute saved in PlayerPrefs, and the screen pays 5 coins every 15 s while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class SlushanjeMuzikeSoba : MonoBehaviour {
	public Transform PandaModel;
    public Transform Velicina3DModela;
	public XmlParserController xml;
	public EnergyController energija;
    public SoundController kojiZvuk;
    public ScreenShotKontroler slikaj;

	public GameObject soundOfIco;
	public GameObject playDugme;
	public GameObject stopDugme;
    public AnimationController animacije;
    public GameObject[] ikonicePlay;
    public GameObject[] ikoniceStop;

	public Color crnaBoja;
	public Color zlatnaBoja;
    public Camera HudCamera;
    string rez2dKamera;

    public GameObject[] imenaPesama;
	/// <summary>
	/// Index of the current track, -1 when none. It is kept after a stop so that Play resumes the
	/// same track.
	/// </summary>
	int pustenaPesma = -1;
    public TextMesh trenutnaPesmaText;
    public AudioSource[] pesmeAudio;

    public Animator playlistAnim;

	bool playlistaPrikazana = false;
	/// <summary>
	/// True only while a track is audible; PustiPesmu uses it to tell a stopped track from a
	/// playing one.
	/// </summary>
	bool pesmaJePustena = false;
	int[] brojkeZatxt = new int[] { 2, 3, 4, 5, 6 };
	/// <summary>
	/// brojAnim is an offset of 0 to 2 added to PrvaAnimacijaIgranje, so during playback
	/// BrojAnimacije is 52, 53 or 54.
	/// </summary>
	int brojAnim = 0, PrvaAnimacijaIgranje = 52;
	public Animator avatarAnim;

    public ScreenFlowController kontrolaProtokaKrozEkrane;

    public GameObject novcic;
    public GameObject zvezdiceEfekat;

    Komunikacija kom;

    #region obicnekontrole

    private void OnEnable() {

        if (GameObject.Find("Komunikacija") != null) {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        kojiZvuk.ZaustaviSveZvuke();
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        Debug.Log("*********Igraj -------------- igraj ---------- Igraj ********");
        // Starts on state 52, the base of the playback states, before a track is chosen.
        avatarAnim.SetInteger("BrojAnimacije", PrvaAnimacijaIgranje);

        // MuzikaOn defaults to 1 (music on). Any other stored value, such as the 2 that
        // ToggleSound writes, means muted.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
            SettingsScreenController.muzika = true;
        }
        else {
            SettingsScreenController.muzika = false;
        }
        if (SettingsScreenController.muzika) {
            soundOfIco.SetActive(false);
            AudioListener.volume = 1;
        }
        else {
            soundOfIco.SetActive(true);
            AudioListener.volume = 0;
        }
        // Integer Random.Range excludes 5, so one of tracks 0 to 4 starts. Because OnDisable left
        // pustenaPesma at -1, this always takes the switch-track path.
        PustiPesmu(UnityEngine.Random.Range(0, 5));
        // The first payout comes after 15 s and then every 15 s, until CancelInvoke in OnDisable.
        InvokeRepeating("DodajNovcice", 15, 15);
    }

    private void DodajNovcice() {
        StartCoroutine("DajNovcic", 0.7f);
    }

    /// <summary>
    /// Coins are added only after the wait, so stopping this early skips the 5 coins.
    /// </summary>
    IEnumerator DajNovcic(float time) {
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(87);
        yield return new WaitForSeconds(time);
        GameObject zvez = Instantiate(zvezdiceEfekat) as GameObject;
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
        CoinsDiamondsController.IzmeniStanjeCoina(5);

    }

    private void OnDisable()
    {
        CancelInvoke("DodajNovcice");
        if (novcic != null) novcic.SetActive(false);

        for (int i = 0; i < 5; i++) {
            pesmeAudio[i].Stop();
        }
        pesmaJePustena = false;
        pustenaPesma = -1;
        playlistaPrikazana = false;
        playlistAnim.SetBool("playlistPodignut", false);
    }

	void PustiPesmu(int song){
		// There are three cases. A different track stops all sources, plays the new one and
		// schedules the next. The same stopped track is played again, and the same playing track
		// is stopped. Example: with track 2 playing, PesmaDugme2 stops it and PesmaDugme3 switches
		// to 3. Calling StopCoroutine first keeps at most one auto-advance pending.
		if (song != pustenaPesma) {
            StopCoroutine("PustiSledecuPesmu");
			for (int i = 0; i < 5; i++) {
                pesmeAudio[i].Stop();
			}
            pesmeAudio[song].Play();
            PustioPesmu(song);
			pustenaPesma = song;
			pesmaJePustena = true;
            // The wait is the clip length in seconds, so the next track begins as this one ends.
            StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
        }
        else {
			if (!pesmaJePustena) {
                StopCoroutine("PustiSledecuPesmu");
                pesmeAudio[song].Play();
				PustioPesmu (song);
				pustenaPesma = song;
				pesmaJePustena = true;
                StartCoroutine("PustiSledecuPesmu", pesmeAudio[song].clip.length);
            }
            else {
				StopirajPesmu (song);
			}
		}
	}

	void PustioPesmu(int song){
        // The offset never repeats: 0 goes to 1 or 2, 2 goes to 0 or 1, and 1 goes to 0 or 2 at
        // even odds.
        if (brojAnim == 0) {
			brojAnim = UnityEngine.Random.Range (1, 3);
		}
		else if (brojAnim == 2) {
			brojAnim = UnityEngine.Random.Range (0, 2);
		}
		else {
			if (UnityEngine.Random.Range (0, 100) < 50) {
				brojAnim = 0;
			}
			else {
				brojAnim = 2;
			}
		}
		// Enabled before the state is set; for example, offset 2 gives BrojAnimacije 54.
		avatarAnim.enabled = true;
		avatarAnim.SetInteger ("BrojAnimacije", PrvaAnimacijaIgranje + brojAnim);
        stopDugme.SetActive(true);
        playDugme.SetActive(false);

        // The chosen title turns zlatnaBoja, shifts to x 0.362 and shows its play icon. The other
        // four return to crnaBoja, x 0 and no icon.
        for (int i = 0; i < 5; i++) {
            if (i == song) {
                imenaPesama[i].GetComponent<TextMesh>().color = zlatnaBoja;
                imenaPesama[i].transform.localPosition = new Vector3(0.362f, imenaPesama[i].transform.localPosition.y, 0);
                ikonicePlay[i].SetActive(true);
            }
            else {
                imenaPesama[i].GetComponent<TextMesh>().color = crnaBoja;
                imenaPesama[i].transform.localPosition = new Vector3(0, imenaPesama[i].transform.localPosition.y, 0);
                ikonicePlay[i].SetActive(false);
            }
        }

    }

    IEnumerator PustiSledecuPesmu(float vremeTrajanja) {
        yield return new WaitForSeconds(vremeTrajanja);
        // Wraps after the last track: from 4, the next index is 0.
        int pom = pustenaPesma + 1;
        if (pom == 5) {
            pom = 0;
        }
        PustiPesmu(pom);

    }

    #endregion
    void Update()
    {


        // Each press does one thing: it sends SkloniChartboost while Komunikacija.Chartboost is
        // set, else closes an open playlist, else calls UpaliSobuDnevnu.
        if (Input.GetKeyUp(KeyCode.Escape)) {

            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (playlistaPrikazana) {
                playlistaPrikazana = false;
                playlistAnim.SetBool("playlistPodignut", false);
            }
            else {
                kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
            }

        }

        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0)) {
            string imeObjekta = RaycastFunct2DCamera(Input.mousePosition);
            // Unlike the other screens there is no "Dugme" filter, so any matching name passes.
            // That includes an empty name when both press and release miss, which KlikNa2DObjekat
            // uses to close the playlist.
            if (rez2dKamera == imeObjekta) {
                KlikNa2DObjekat(imeObjekta);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    #region playlista prikaz
    void TogglePlaylist() {
        Debug.Log("toggle playlist");
        if (playlistaPrikazana) {
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
        else {
            playlistaPrikazana = true;
            playlistAnim.SetBool("playlistPodignut", true);
        }
    }
    #endregion

    /// <summary>
    /// Cancels the auto-advance and stops only this source. The title keeps its gold colour and
    /// pustenaPesma is unchanged, so PlayDugme restarts the same track from the beginning.
    /// </summary>
    void StopirajPesmu(int song)
    {
        StopCoroutine("PustiSledecuPesmu");
        animacije.PustiMiddleAnim();
        stopDugme.SetActive(false);
        playDugme.SetActive(true);
        pesmaJePustena = false;
        pesmeAudio[song].Stop();
        ikonicePlay[song].SetActive(false);
        imenaPesama[song].transform.localPosition = new Vector3(0, imenaPesama[song].transform.localPosition.y, 0);
    }
    void NastaviPesmu(int song)
    {
        pesmaJePustena = true;
        PustiPesmu(song);
        ikonicePlay[song].SetActive(true);
        imenaPesama[song].transform.localPosition = new Vector3(0, imenaPesama[song].transform.localPosition.y, 0);
    }
    #region zvuk
    void ToggleSound()
    {
        if (SettingsScreenController.muzika){
			SettingsScreenController.muzika = false;
			// Off is stored as 2 and on as 1, matching the check in OnEnable.
			PlayerPrefs.SetInt ("MuzikaOn", 2);
            soundOfIco.SetActive(true);
			AudioListener.volume = 0;
        }
        else{
			SettingsScreenController.muzika = true;
			PlayerPrefs.SetInt ("MuzikaOn", 1);
            soundOfIco.SetActive(false);
            AudioListener.volume = 1;
        }
    }
    #endregion
    private void KlikNa2DObjekat(string imeObjekta) {
        Debug.Log(imeObjekta);
        if (imeObjekta == "BackDugme") {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "PlaylistDugme") {
            kojiZvuk.PustiZvuk(0);
            TogglePlaylist();
        }
        else if (imeObjekta == "PreviousDugme") {
            kojiZvuk.PustiZvuk(0);
            // Previous wraps 0 to 4, and Next wraps 4 to 0.
            int pom = pustenaPesma - 1;
            if (pom == -1) {
                pom = 4;
            }
            PustiPesmu(pom);
        }
        else if (imeObjekta == "NextDugme") {
            kojiZvuk.PustiZvuk(0);
            int pom = pustenaPesma + 1;
            if (pom == 5) {
                pom = 0;
            }
            PustiPesmu(pom);
        }
        else if (imeObjekta == "StopDugme") {
            kojiZvuk.PustiZvuk(0);
            StopirajPesmu(pustenaPesma);
        }
        else if (imeObjekta == "PlayDugme") {
            kojiZvuk.PustiZvuk(0);
            PustiPesmu(pustenaPesma);
            stopDugme.SetActive(true);
            playDugme.SetActive(false);
        }
        else if (imeObjekta.Contains("PesmaDugme")) {
            kojiZvuk.PustiZvuk(0);
            // Reads the index after the 10-character prefix "PesmaDugme", so "PesmaDugme3" gives
            // 3. The suffix must be 0 to 4 or the array lookups fail, and int.Parse throws on
            // non-digits.
            int pom = (int.Parse(imeObjekta.Substring(10)));
            Debug.Log("pom je " + pom);
            PustiPesmu(pom);
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
        else if (imeObjekta == "MuteDugme") {
            kojiZvuk.PustiZvuk(0);
            ToggleSound();
        }
        else if (imeObjekta == "CoinsHolderDugme") {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "ScreenshotDugme") {
            kojiZvuk.PustiZvuk(58);
            slikaj.Slikaj();
        }
        else if ((imeObjekta == string.Empty) && (playlistaPrikazana)) {
            playlistaPrikazana = false;
            playlistAnim.SetBool("playlistPodignut", false);
        }
    }

    #region animacije
    string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on) {


        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
            
        }
        else {
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }

    }

    private string RaycastFunct2DCamera(Vector3 tach) {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f)) {
           return hit.transform.name;
        }
        else {
            return string.Empty;
        }
    }
    #endregion
}
