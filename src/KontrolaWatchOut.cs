/*
 * Runs one dodging minigame round after round: each round makes one side's figure big and the
 * other small, moves the two side holders toward each other, and turns taps on either screen half
 * into jumps. Update reads input and moves the holders; ProveriSkok scores a jump once the figures
 * have passed each other, and KrajJedne then Nova reset the click counters and start the next
 * round. Poginuo, reached through a SendMessage from TriggerMali, ends play: it stores the high
 * score, pays coins and opens either the revive screen or the end screen. The flags Kraj and the
 * pause screen's active state gate input and motion throughout.
 */
using System;
using UnityEngine;
using System.Collections;

public class KontrolaWatchOut : MonoBehaviour
{

    public AudioSource NovcicSound, GameOver, Jump, dugme;
    public SpriteRenderer Belo, Sivo, Belo2, Sivo2;

    public GameObject PrvaPozadina, DrugaPozadina;

    public Color[] Boje;

    public TextMesh Brojka, BrojkaCoins, BrojkaCoinsFinal;
    /// <summary>
    /// Score of the current run; Poginuo also pays it out as coins, and Nova and ProveriSkok use it
    /// to shorten delays and raise the speed.
    /// </summary>
    int broj;

    public Transform Levo, Desno;
    /// <summary>
    /// Expected order, from how the jump and show methods use it: 0 is the left big figure, 1 the
    /// left small one, 2 the right big one and 3 the right small one.
    /// </summary>
    public GameObject[] Delovi;
    /// <summary>
    /// Speed is Brzina * Mnozi units per second, so the starting 0.06 * 50 gives 3 units per second
    /// for each holder.
    /// </summary>
    private float Mnozi = 50;
    private float Brzina = 0.06f;

    /// <summary>
    /// Each counter is 0 or 1 within a round, so each side can jump once; Nova and PocniOpet set
    /// them back to 0.
    /// </summary>
    int BrojKlikaLevo, BrojKlikaDesno;
    /// <summary>
    /// True when the left side holds the big figure this round; it picks which Delovi entry and
    /// animator each tap drives.
    /// </summary>
    bool LevoVeliki;
    bool prva = true;
    /// <summary>
    /// Set once the player dies; it stops taps, scoring and the start of new rounds.
    /// </summary>
    bool Kraj;
    public GameObject KrajEkran;
    public TextMesh ScoreText;
    public TextMesh HighscoreText;

    /// <summary>
    /// Index into Boje, advanced before each read by PromeniBoju.
    /// </summary>
    int BojaPoRedu;

    /// <summary>
    /// Name of the object under the latest tap, empty when the ray hit nothing.
    /// </summary>
    string rez = string.Empty;
    bool Pauza;
    public GameObject PauzaEkran, HUD;
    /// <summary>
    /// Name of the last pressed button, kept so the release can clear the same button's animation.
    /// </summary>
    string pom = string.Empty;
    Komunikacija kom;
    #region Watch out
    /// <summary>
    /// ReviveEkranWatchOut reassigns this in its OnEnable, so Poginuo, PoginuoSigurno and
    /// OdgledaoVideoWatchOut act on whichever revive screen last enabled.
    /// </summary>
    public GameObject revivveEkran;
    #endregion
    // Use this for initialization
    void Start()
    {

        // A 50/50 draw decides which side starts big, the same draw Nova makes for each later
        // round.
        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            PustiLevoVeliki();
        }
        else
        {
            PustiDesnoVeliki();
        }

        // The lookup is optional, so the minigame also runs without a Komunikacija object in the
        // scene.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        // Reports progress to the mission controller once per started session.
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(30, 1, 30);
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(93, 1, 93);

    }
    /// <summary>
    /// Since the index is advanced before the read, the first call uses Boje[1], and Boje needs
    /// more entries than the number of calls made.
    /// </summary>
    public void PromeniBoju()
    {
        BojaPoRedu++;
        Belo.color = Boje[BojaPoRedu];

    }
    #region Watch out
    public GameObject novcic;

    public GameObject Levo1, Levo2, Desno1, Desno2, zvezdice;
    public Animator leviAnimatorMali, leviAnimatorVeliki;
    public Animator desniAnimatorMali, desniAnimatorVeliki;

    /// <summary>
    /// Ends the run: hides the HUD, shows the score, adds broj coins, then settles the high score
    /// under the key "HighScoreWatch".
    /// </summary>
    public void Poginuo()
    {
        HUD.SetActive(false);
        Debug.Log("Kraj");
        GameOver.Play();
        Kraj = true;
        ScoreText.text = broj.ToString();
        BrojkaCoinsFinal.text = broj.ToString();
        CoinsDiamondsController.IzmeniStanjeCoina(broj);

        // In every branch the value shown as high score is also the one sent to Komunikacija, so a
        // run scoring 8 against a stored 12 shows and sends 12.
        if (PlayerPrefs.HasKey("HighScoreWatch"))
        {
            int a = PlayerPrefs.GetInt("HighScoreWatch");
            if (a < broj)
            {

                HighscoreText.text = broj.ToString();
                PlayerPrefs.SetInt("HighScoreWatch", broj);
                if (GameObject.Find("Komunikacija"))
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                HighscoreText.text = a.ToString();
                if (GameObject.Find("Komunikacija"))
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", a, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else
        {
            HighscoreText.text = broj.ToString();
            PlayerPrefs.SetInt("HighScoreWatch", broj);
            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaWatchOut", broj, SendMessageOptions.DontRequireReceiver);
            }
        }

        // The revive offer appears only when video ads are available, the game has not been bought
        // and the run scored at least one point; otherwise the end screen follows after the one
        // second in UpaliZadnji.
        if (Komunikacija.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru") && broj > 0)
        {
            ReviveDialog.brojOsvojenihnovcica = broj;
            revivveEkran.SetActive(true);
        }
        else
        {
            StartCoroutine("UpaliZadnji");
        }

        // Removes the star holder spawned by the game, found by its cloned name.
        if (GameObject.Find("HolderZaZvezdiceWatchOut(Clone)") != null)
        {
            Destroy(GameObject.Find("HolderZaZvezdiceWatchOut(Clone)"));
        }
    }
    IEnumerator UpaliZadnji()
    {
        yield return new WaitForSeconds(1.0f);
        KrajEkran.SetActive(true);
    }


    /// <summary>
    /// Half a second after a jump it checks whether the active left figure now lies to the right of
    /// the active right figure, meaning the two have passed each other.
    /// </summary>
    IEnumerator ProveriSkok()
    {
        yield return new WaitForSeconds(0.5f);

        if (!Kraj)
        {
            bool poen = false;
            // Levo1 or Levo2 and Desno1 or Desno2 are paired by which one is active, so the
            // comparison always uses the figures in play this round.
            if (Levo1.activeInHierarchy)
            {
                if (Desno1.activeInHierarchy)
                {
                    if (Levo1.transform.position.x > Desno1.transform.position.x)
                    {
                        poen = true;
                    }
                }
                else
                {
                    if (Levo1.transform.position.x > Desno2.transform.position.x)
                    {
                        poen = true;
                    }
                }
            }
            else
            {
                if (Desno1.activeInHierarchy)
                {
                    if (Levo2.transform.position.x > Desno1.transform.position.x)
                    {
                        poen = true;
                    }
                }
                else
                {
                    if (Levo2.transform.position.x > Desno2.transform.position.x)
                    {
                        poen = true;
                    }
                }
            }

            if (poen)
            {
                // Toggling the coin off and on re-enables it even if it is still showing from the
                // last point.
                novcic.SetActive(false);
                novcic.SetActive(true);
                // Stopping first leaves only one pending Novcic, so the coin hides 0.7 s after the
                // latest point.
                StopCoroutine("Novcic");
                StartCoroutine("Novcic");
                NovcicSound.Play();
                // Each scored jump is worth 2, and the speed grows by 0.003 per point while broj
                // is below 10 and by 0.002 after that.
                broj += 2;
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(39, 2, 39);
                if (broj < 10)
                {
                    Brzina += 0.003f;
                }
                else if (broj < 20)
                {
                    Brzina += 0.002f;
                }
                else
                {
                    Brzina += 0.002f;
                }
                Brojka.text = broj.ToString();
                BrojkaCoins.text = broj.ToString();
            }

            yield return new WaitForSeconds(.5f);
        }
    }

    /// <summary>
    /// After 0.7 s it spawns the star effect at the coin's first child and hides the coin.
    /// </summary>
    IEnumerator Novcic()
    {
        yield return new WaitForSeconds(0.7f);
        GameObject zvez = (Instantiate(zvezdice) as GameObject);
        zvez.transform.position = novcic.transform.GetChild(0).transform.position;
        novcic.SetActive(false);
    }

    /// <summary>
    /// Shows the pause screen when the app loses focus mid-run, unless it is already shown or the
    /// run has ended.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused && (!Kraj) && (!PauzaEkran.activeInHierarchy))
        {
            Debug.Log("pauza");
            Pauza = true;
            PauzaEkran.SetActive(true);
            HUD.SetActive(false);
        }
    }

    void Update()
    {
        bool obradjenKlik = false;
        if (Input.GetMouseButtonDown(0))
        {
            // Taps are ignored only once both sides have jumped this round.
            if ((!(BrojKlikaLevo == 1)) || (!(BrojKlikaDesno == 1)))
            {
                if ((!Kraj) && (!PauzaEkran.activeInHierarchy))
                {
                    obradjenKlik = true;
                    rez = RaycastFunct2D(Input.mousePosition);

                    if (rez == "PauzaDugme")
                    {
                        AnimacijaDugmeta(rez, 0);
                    }
                    else
                    {
                        // The tap's world x picks the side: left of x = 0 jumps the left figure,
                        // otherwise the right one.
                        if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0)
                        {
                            if (BrojKlikaLevo == 0)
                            {
                                Jump.Play();
                                KlikLevo();
                                BrojKlikaLevo++;

                                // A sum of 1 means this is the round's first jump, so a check left
                                // over from an earlier round is stopped; on the second jump the
                                // first check keeps running beside the new one.
                                if (BrojKlikaDesno + BrojKlikaLevo == 1)
                                {
                                    StopCoroutine("ProveriSkok");
                                }
                                StartCoroutine("ProveriSkok");
                            }
                        }
                        else
                        {
                            if (BrojKlikaDesno == 0)
                            {
                                Jump.Play();
                                KlikDesno();
                                BrojKlikaDesno++;
                                if (BrojKlikaDesno + BrojKlikaLevo == 1)
                                {
                                    StopCoroutine("ProveriSkok");
                                }
                                StartCoroutine("ProveriSkok");
                            }
                        }
                    }
                }
            }
        }

        // The release branch is skipped in a frame that already handled a press, and a release
        // over the pause button opens the pause screen.
        if (!obradjenKlik && Input.GetMouseButtonUp(0))
        {
            rez = RaycastFunct2D(Input.mousePosition);

            if (rez == "PauzaDugme")
            {
                Debug.Log("pauza");
                dugme.Play();
                Pauza = true;
                PauzaEkran.SetActive(true);
                HUD.SetActive(false);
            }
            // Clears the pressed look of the button remembered at press time, whatever the release
            // hit.
            AnimacijaDugmeta(rez, 1);

        }

        // While paused nothing moves; after death only the holder carrying the big figure keeps
        // sliding.
        if (!PauzaEkran.activeInHierarchy)
        {
            if (!Kraj)
            {
                // The targets at x = 1000 and -1000 lie far enough away that the holders just keep
                // moving toward each other at constant speed.
                Levo.position = Vector3.MoveTowards(Levo.position, new Vector3(1000f, Levo.position.y, 0f), Brzina * Time.deltaTime * Mnozi);
                Desno.position = Vector3.MoveTowards(Desno.position, new Vector3(-1000f, Desno.position.y, 0f), Brzina * Time.deltaTime * Mnozi);
            }
            else
            {
                if (LevoVeliki)
                {
                    Levo.position = Vector3.MoveTowards(Levo.position, new Vector3(1000f, Levo.position.y, 0f), Brzina * Time.deltaTime * Mnozi);
                }
                else
                {
                    Desno.position = Vector3.MoveTowards(Desno.position, new Vector3(-1000f, Desno.position.y, 0f), Brzina * Time.deltaTime * Mnozi);
                }
            }
        }
    }


    /// <summary>
    /// Restarts the run: score, click counters and positions go back to their starting values.
    /// </summary>
    public void PocniOpet()
    {
        Kraj = false;
        VratiPozicije();
        broj = 0;
        Brojka.text = ("0");
        BrojKlikaLevo = 0;
        BrojKlikaDesno = 0;
    }

    /// <summary>
    /// Plays the jump on whichever left figure is active this round and reports it to the mission
    /// controller.
    /// </summary>
    public void KlikLevo()
    {
        Debug.Log("KlikLevo");
        if (LevoVeliki)
        {
            Delovi[0].GetComponent<Animation>().Play("Skok");
            leviAnimatorVeliki.SetBool("LevoAnimSkok", true);
        }
        else
        {
            Delovi[1].GetComponent<Animation>().Play("Skok");
            leviAnimatorMali.SetBool("LevoAnimSkok", true);
        }

        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(59, 1, 59);
    }

    /// <summary>
    /// Called through SendMessage when a jump or pass finishes; it clears all four jump flags and
    /// schedules one next round, replacing any pending one.
    /// </summary>
    public void KrajJedne()
    {
        leviAnimatorMali.SetBool("LevoAnimSkok", false);
        desniAnimatorMali.SetBool("DesnoAnimSkok", false);


        leviAnimatorVeliki.SetBool("LevoAnimSkok", false);
        desniAnimatorVeliki.SetBool("DesnoAnimSkok", false);
        StopCoroutine("Nova");
        if (!Kraj)
        {
            StartCoroutine("Nova");
        }
    }



    /// <summary>
    /// Waits 0.5, 0.4, 0.3 or 0.2 s by score, so at broj = 12 the next round starts after 0.3 s;
    /// Kraj is checked again after the wait.
    /// </summary>
    IEnumerator Nova()
    {

        if (broj < 5)
        {
            yield return new WaitForSeconds(.5f);
        }
        else if (broj < 10)
        {
            yield return new WaitForSeconds(.4f);
        }
        else if (broj < 20)
        {
            yield return new WaitForSeconds(.3f);
        }
        else
        {
            yield return new WaitForSeconds(.2f);
        }

        if (!Kraj)
        {
            BrojKlikaLevo = 0;
            BrojKlikaDesno = 0;
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                PustiLevoVeliki();
            }
            else
            {
                PustiDesnoVeliki();
            }
        }



    }
    #endregion
    /// <summary>
    /// Mirrors KlikLevo for the right side: with the left big, the right is small and uses
    /// Delovi[3].
    /// </summary>
    public void KlikDesno()
    {
        Debug.Log("KlikDesno");
        if (LevoVeliki)
        {
            Delovi[3].GetComponent<Animation>().Play("Skok");
            desniAnimatorMali.SetBool("DesnoAnimSkok", true);
        }
        else
        {
            Delovi[2].GetComponent<Animation>().Play("Skok");
            desniAnimatorVeliki.SetBool("DesnoAnimSkok", true);
        }
    }

    /// <summary>
    /// Puts the four figures back at x = ±2.55 and both holders at the same starting point; does
    /// nothing once the run has ended.
    /// </summary>
    public void VratiPozicije()
    {
        if (!Kraj)
        {
            Delovi[0].transform.localPosition = new Vector3(-2.55f, 0, 0);
            Delovi[1].transform.localPosition = new Vector3(-2.55f, 0, 0);
            Delovi[2].transform.localPosition = new Vector3(2.55f, 0, 0);
            Delovi[3].transform.localPosition = new Vector3(2.55f, 0, 0);
            Levo.transform.localPosition = new Vector3(-10f, 1.01f, 0);
            Desno.transform.localPosition = new Vector3(-10f, 1.01f, 0);
        }
    }

    /// <summary>
    /// Shows the left small and the right big figure; the two show methods are the only place
    /// Delovi visibility changes.
    /// </summary>
    public void PustiDesnoVeliki()
    {
        LevoVeliki = false;
        VratiPozicije();
        Delovi[0].SetActive(false);
        Delovi[1].SetActive(true);
        Delovi[2].SetActive(true);
        Delovi[3].SetActive(false);
    }

    public void PustiLevoVeliki()
    {

        LevoVeliki = true;
        VratiPozicije();
        Delovi[0].SetActive(true);
        Delovi[1].SetActive(false);
        Delovi[2].SetActive(false);
        Delovi[3].SetActive(true);
    }

    #region Watch out metode za revive

    /// <summary>
    /// Used when the player declines revive: swaps the revive screen for the end screen.
    /// </summary>
    public void PoginuoSigurno()
    {
        revivveEkran.SetActive(false);
        KrajEkran.SetActive(true);
    }

    /// <summary>
    /// Sets the double-coins flag for the end screen before showing it.
    /// </summary>
    public void OdgledaoVideoWatchOut()
    {
        revivveEkran.SetActive(false);
        KrajIgrice.odgledaoVideoZaDoubleCoins = true;
        KrajEkran.SetActive(true);
    }
    #endregion

    /// <summary>
    /// With on == 0 it remembers the button and sets its pressed flag; any other value clears the
    /// flag on the remembered button, ignoring arg.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts a 3D physics ray from the main camera through the tap, up to 30 units, and returns the
    /// name of the first hit object.
    /// </summary>
    private string RaycastFunct2D(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
