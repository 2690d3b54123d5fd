/*
 * Plays the model's animations by writing an integer Animator parameter taken from the
 * niz_animacija table, then schedules a return to idle and any delayed sound through coroutines
 * started by name. Most public methods are entry points called by other scripts: they stop the
 * pending "Cekaj" wait, play one fixed table index through PustiAnimacijuBre and zero
 * brojIdleStandardan. PustiAnimaciju chooses between changing the parameter and rewinding the
 * current state when the same index is played again. The static zabranaKlika flag is copied from
 * each entry's blokirajKlik and cleared when Cekaj or the fall coroutine finishes, and the click
 * handlers check it. Start publishes the component in the static animationControler field for
 * other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationControllerTutorial : MonoBehaviour
{
    //promenljiva sa indexima za animator controlle

    public Animacija[] niz_animacija;

    /// <summary>
    /// Idle counters. Every assignment in this class sets them to zero, and ResetujIdleBrojace
    /// clears all of them except brojIdleBolestan, which only the bathing, tickling and petting
    /// methods zero.
    /// </summary>
    private int brojIdleBolestan;
    private int brojIdleStandardan;
    private int brojIdlePiski;
    private int brojIdleGladan;
    private int brojIdleUmoran;
    private int btojIdleSmoren;
    private int brojIdlePrljav;
    /// <summary>
    /// Table index of the entry last passed to PustiAnimaciju. It starts at 0, so a first call with
    /// index 0 is treated as a repeat.
    /// </summary>
    private int trenutnaAnimacija;
    private int brojIdlePrljaviZubi;

    /// <summary>
    /// Static, so it is shared by every instance. PustiAnimaciju overwrites it from the entry's
    /// blokirajKlik, and Cekaj and PadanjePesleUdaracaUGlavu clear it. The click handlers return
    /// early while it is true.
    /// </summary>
    public static bool zabranaKlika;

    /// <summary>
    /// Animator integer that PustiPravuAnimaciju writes. Several methods write the literal
    /// "BrojAnimacije" directly, so if the parameter is renamed, both forms must change.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";
    //kinematic antijitter (da se animacija krece, ali da se zaobide bag u kom se Teddi saja)
    private float maxTransitionTime = 0.15f;

    //ovo je jedna od promenljivih koje pamte pocetni index animacije da bi pustili odgovarajucu nakon sto Teddi pogleda igracku koju mu dadnemo
    private int pocetniIndexAnim = 56;

    private bool pustiPrviAnimZaGutanje = true;

    //ovo je promenljiva koja omogucava da se pusti prva animacija i jos jedna pomeranjem pogleda, pri cemu se razlikuju i zvukovi
    public static bool RadujeSeZbogPromeneDekora;
    public static bool PromenioOutfit;

    /// <summary>
    /// Set true by the level-up, decor, outfit and sound-blocking methods, and by PustiIdle for
    /// "gasenjeDijaloga". OdblokirajSlusanje resets it to false after 0.2 s, and so does the end of
    /// every PustiIdle call.
    /// </summary>
    private bool blokirajSlusanje;

    private int PrvaAnimacijaIgranje = 52;

    /// <summary>
    /// One table row, serializable so it can be filled in the Inspector. Its array position is the
    /// index that callers pass to PustiAnimacijuBre.
    /// </summary>
    [System.Serializable]
    public class Animacija
    {
        public string ime_animacije;
        /// <summary>
        /// Value written to the Animator parameter. Different rows may share a value.
        /// </summary>
        public int brojka_animacije;
        public bool ima_zvuk;
        /// <summary>
        /// Sound id passed to KontrolaEkranaHUDTut.soundControler.PustiZvuk, and only when ima_zvuk
        /// is true.
        /// </summary>
        public int broj_zvuka;
        /// <summary>
        /// Delay in seconds before broj_zvuka plays. It is copied into kashnjenje just before the
        /// sound coroutine starts.
        /// </summary>
        public float kashnjenje_zvuka = 0;

        public bool istaAnimacijaVisePuta = true;   //ako postavimo na false pustice se ista animju, ali bez Play i Crossfade funkcije
        /// <summary>
        /// Copied into the static zabranaKlika every time this row is played.
        /// </summary>
        public bool blokirajKlik = true;
        /// <summary>
        /// Copied into vracaSeUIdle. Only a later VratiUIdlePoPotrebi call turns it into a timed
        /// Cekaj.
        /// </summary>
        public bool vraca_se_u_idle = true;
    }


    /// <summary>
    /// Assigned in Start and holds this component. Other scripts can reach it only after Start has
    /// run.
    /// </summary>
    public static AnimationControllerTutorial animationControler = null;

    /// <summary>
    /// Cancels a pending return to idle, so the animation now playing is not replaced when the wait
    /// runs out.
    /// </summary>
    public void PokrenutAnimSlusanje()
    {
        StopCoroutine("Cekaj");
    }

    // Use this for initialization
    void Start()
    {
        // Searches this GameObject for a component of this type. With a single instance on the
        // object, the result is this component.
        animationControler = gameObject.GetComponent<AnimationControllerTutorial>();
        // Static fields keep their value across scene loads in the same session, so the flag is
        // cleared again here.
        zabranaKlika = false;
    }

    public void UgasiPunchObjekat()
    {
    }
    /// <summary>
    /// Delay of the most recent Cekaj. A repeated entry reuses it. It starts at 0, so a repeat
    /// before any Cekaj has run waits only one frame.
    /// </summary>
    private float lastWaitingTime;

    /// <summary>
    /// One-shot request to return to idle. PustiAnimaciju arms it, VratiUIdlePoPotrebi consumes it,
    /// and PustiIdle disarms it.
    /// </summary>
    private bool vracaSeUIdle;

    public MainModelController modelControll;

    /// <summary>
    /// Public entry for playing a table row. Every table-based play in this class goes through it.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        PustiAnimaciju(anim);
    }

    /// <summary>
    /// Indexes niz_animacija without a bounds check. An index out of range throws on the
    /// zabranaKlika assignment, before trenutnaAnimacija changes.
    /// </summary>
    void PustiAnimaciju(int anim)
    {
        Debug.Log("pusta animaciju: " + anim + " Zabrana Klika: " + zabranaKlika);
        zabranaKlika = niz_animacija[anim].blokirajKlik;
        Debug.Log("********************* " + niz_animacija[anim].ime_animacije + " id : " + anim);


        bool tipAnimacije = false;

        // A repeat means the same index as the previous call. For example, calling 41 twice in a
        // row takes the repeat branch the second time.
        if (anim == trenutnaAnimacija)
        {
            tipAnimacije = true;
        }

        trenutnaAnimacija = anim;

        if (tipAnimacije)
        {
            // When a row is replayed, the Animator parameter keeps its value and no transition
            // fires. This branch therefore rewinds the current state to 3% of its length, restarts
            // Cekaj with the previous delay, and restarts the row's sound.
            if (niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
            {
                vracaSeUIdle = niz_animacija[anim].vraca_se_u_idle;
                StopCoroutine("Cekaj");
                StartCoroutine("Cekaj", lastWaitingTime);
                Debug.Log("********************* anim je tipa vise puta pusta ponovo " + niz_animacija[anim].ime_animacije + " id : " + anim);
                //do ovoga dolazi samo ako odpocetka animacije pustamo istu animaciju i tada se kod u animatoru tranzicije ne desava! 
                //zato moramo ovde da primenimo kinematic antijitter pristup i da zaobidjemo bag u unity animacijama
                modelControll.GetComponent<Animator>().ForceStateNormalizedTime(0.03f);
                // Stopping the coroutine first drops a delayed sound from the earlier play, so
                // only one copy is pending.
                StopCoroutine("PustiZvukSaKashnjenjem");
                if (niz_animacija[anim].ima_zvuk)
                {
                    Debug.Log("IMA ZVUK");
                    // StartCoroutine runs the coroutine up to its first yield at once, so
                    // WaitForSeconds reads kashnjenje here. The field must be assigned before the
                    // coroutine starts.
                    kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
                    StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
                }
            }
            else
            {
                // Rows with istaAnimacijaVisePuta false write the unchanged parameter again
                // through PustiPravuAnimaciju, and Cekaj is restarted with lastWaitingTime.
                Debug.Log("********************* anim je tipa vise puta pusta animaciju standardno" + niz_animacija[anim].ime_animacije + " id : " + anim);
                StopCoroutine("Cekaj");
                PustiPravuAnimaciju(anim);
                StartCoroutine("Cekaj", lastWaitingTime);
            }

        }
        else
        {
            Debug.Log("********************* anim je standardnog tipa pusta animaciju standardno" + niz_animacija[anim].ime_animacije + " id : " + anim);
            // A new index only changes the parameter. No Cekaj starts here, so the return to idle
            // depends on a later VratiUIdlePoPotrebi call.
            PustiPravuAnimaciju(anim);
        }
    }

    /// <summary>
    /// Starts Cekaj with the given duration only if the last played row had vraca_se_u_idle set,
    /// then disarms the request. A second call does nothing until another row is played.
    /// </summary>
    public void VratiUIdlePoPotrebi(float animDuration)
    {
        if (vracaSeUIdle)
        {
            StartCoroutine("Cekaj", animDuration);
            vracaSeUIdle = false;
        }
    }

    private void PustiPravuAnimaciju(int anim)
    {
        // Stopping Cekaj first keeps an earlier row's timer from sending the model to idle partway
        // through this row.
        StopCoroutine("Cekaj");
        vracaSeUIdle = niz_animacija[anim].vraca_se_u_idle;
        // The Animator's transitions react to this integer, so this is the line that actually
        // switches the animation.
        modelControll.GetComponent<Animator>().SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

        StopCoroutine("PustiZvukSaKashnjenjem");
        if (niz_animacija[anim].ima_zvuk)
        {
            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
        }
    }

    /// <summary>
    /// Writes a raw parameter value and bypasses the table. zabranaKlika, trenutnaAnimacija,
    /// vracaSeUIdle and the sounds stay unchanged.
    /// </summary>
    void pustiAnimacijututorijal(int intConditionForAnimator)
    {
        modelControll.GetComponent<Animator>().SetInteger("BrojAnimacije", intConditionForAnimator);
    }

    void ResetujIdleBrojace()
    {
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        btojIdleSmoren = 0;
    }
    public void BlokirajSlusanjeZbogZvuka()
    {
        blokirajSlusanje = true;
        ResetujIdleBrojace();
    }
    /// <summary>
    /// A non-zero arg also stops Cekaj a second time after 0.05 s, which catches one started in
    /// between. blokirajSlusanje is released 0.2 s later in every case.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");
        if (arg != 0)
            StartCoroutine("ZaustaviAnimacijeCekanja");
        StartCoroutine("OdblokirajSlusanje");
    }
    IEnumerator ZaustaviAnimacijeCekanja()
    {
        yield return new WaitForSeconds(.05f);
        StopCoroutine("Cekaj");
    }
    IEnumerator OdblokirajSlusanje()
    {
        yield return new WaitForSeconds(.2f);
        blokirajSlusanje = false;
    }



    private float kashnjenje;

    /// <summary>
    /// Records its delay before waiting, so a replay through PustiAnimaciju can reuse it.
    /// </summary>
    IEnumerator Cekaj(float cekanje)
    {
        lastWaitingTime = cekanje;
        yield return new WaitForSeconds(cekanje);
        zabranaKlika = false;
        // "cekaj" matches none of PustiIdle's named sources, so this call only clears vracaSeUIdle
        // and blokirajSlusanje and plays nothing.
        PustiIdle("cekaj");
    }

    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        // Reset so that a later start without a fresh assignment plays without delay.
        kashnjenje = 0;
        KontrolaEkranaHUDTut.soundControler.PustiZvuk(zvuk);
    }


    //pusta idle animaciju
    public void PustiIdle(string odakle)
    {
        // The odakle string selects the behaviour. The first chain resets counters or blocks
        // listening, and the second chain picks what to play. Any other value plays nothing. The
        // final assignment runs for every value, so the block set for "gasenjeDijaloga" lasts only
        // while this call runs.
        vracaSeUIdle = false;
        //taj string koji se proverava ovde sluzi da vidimo kada je pozvana funkcija pustiIdle
        if (odakle == "PrekinuoTus" || odakle == "zavrsioMazenje" || odakle == "PratioGlavom" || odakle == "PratioIgracku" || odakle == "ZavrsioSaPogledomNaHranu")
        {
            ResetujIdleBrojace();
        }
        else if (odakle == "gasenjeDijaloga")
        {
            blokirajSlusanje = true;
        }
        if (odakle == "kupatilo")
        {
            Debug.Log("Broj IDle Piski " + brojIdlePiski);
            StopCoroutine("Cekaj");
            // Plays table row 5 through the table, unlike the raw parameter writes used by the
            // other branches.
            PustiAnimacijuBre(5);
        }
        else if (odakle == "gladan")
        {
            PustiExtendedAnimaGladan();
        }
        else if (odakle == "tutorialZubi")
        {
            Debug.Log("zove idle prljavi zubi " + brojIdlePrljaviZubi);
            // Sets a static flag on EnergyControllerTutorial before the extended dirty-teeth
            // animation starts.
            EnergyControllerTutorial.cekaPranjeZuba = true;
            PustiExtendedPrljaviZubiAnim();
        }
        else if (odakle == "tutorialSpavanje")
        {
            Debug.Log("zove idle umoran " + brojIdleUmoran);
            StopCoroutine("Cekaj");
            PustiLoopSpavanje();
        }
        blokirajSlusanje = false;
    }
    public void PustiExtendedAnimaGladan()
    {
        // Writes raw value 24 and has the HUD sound controller play sound 25 after 0.3 s.
        pustiAnimacijututorijal(24);
        KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(25, 0.3f);
    }

    public void MenjaStajling()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(63);
        brojIdleStandardan = 0;
    }

    public void AnimRukaviceDressUp()
    {
        PustiAnimacijuBre(42);
    }
    public void PustiMiddleAnimDressUp()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        brojIdleStandardan = 0;
    }



    int indexExtendedGladan;

    //funkcija koja pusta animacije duvanja, ali u rotirajucem redosledu
    int indexExtendedAnimSmoren;
    /// <summary>
    /// Each call plays the next row in a rotation. From a fresh start, three calls play rows 31, 30
    /// and 4, and the fourth call plays 31 again.
    /// </summary>
    public void pustiExtendedSmoren()
    {
        //0 desna_noga
        //1 leva_noga
        //2 na_ustima
        if (indexExtendedAnimSmoren == 0)
        {
            PustiAnimacijuBre(31);
        }
        else if (indexExtendedAnimSmoren == 1)
        {
            PustiAnimacijuBre(30);
        }
        else if (indexExtendedAnimSmoren == 2)
        {
            PustiAnimacijuBre(4);
        }

        // The modulo keeps the index in the range 0 to 2.
        indexExtendedAnimSmoren = (indexExtendedAnimSmoren + 1) % 3;
    }

    public void pustiExtendedPrljav()
    {
        PustiAnimacijuBre(65);
        brojIdlePrljav = 0;
    }

    /// <summary>
    /// Number of head taps in the current window. It resets 5 s after the last tap, or when a fall
    /// finishes.
    /// </summary>
    private int brojUdaracaGlava;
    /// <summary>
    /// Alternates between 0 and 1, so consecutive falls alternate between rows 2 and 3.
    /// </summary>
    private int glava; //promenljiva koja ostati 0 ili 1, da bi se sa udarca u glavu i gledanjem ka true smeru vratio u standardan smer
    /// <summary>
    /// Armed at the end of a fall. The next permitted head tap while the living room is active
    /// plays Grudvanje instead of a hit.
    /// </summary>
    private bool grudvanje;
    public void KlikNaGlavu()
    {
        ResetujIdleBrojace();

        // Cancels a pending fall, so each tap restarts the fall's 0.5 s window.
        StopCoroutine("PadanjePesleUdaracaUGlavu");

        // While a fall is pending, dozvoljenoPonovnoUdaranjeUGlavu lets taps through even though
        // zabranaKlika is true.
        if (!zabranaKlika || dozvoljenoPonovnoUdaranjeUGlavu)
        {

            if (grudvanje && LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)
            {
                Grudvanje();
                grudvanje = false;
                VratiBrojUdarca();

            }
            else
            {

                Debug.Log("KlikNaGlavu");

                //ova linija se dodaje jer ne zelim da se pusti udarac u glavu dok se Teddi cesla 
                //a ovime - resetom idlebrojaca se to izbegava (to se inacne cesta stalnom proverom zabrane klika)
                brojIdleStandardan = 0;

                StopCoroutine("Cekaj");
                // Taps 1, 2 and 3 within the window raise the count to 3. The test "> 2" is then
                // true, and the fall starts in the living room.
                brojUdaracaGlava++;
                KontrolaEkranaHUDTut.soundControler.PustiZvuk(6);
                PustiAnimacijuBre(1);
                //OVA STVAR SE UBACUJE SAMO ZA LIVING ZONU
                if (brojUdaracaGlava > 2 && LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)
                {
                    StartCoroutine("PadanjePesleUdaracaUGlavu");
                }

                //proveravanje jel se pusta ova animacija za tutorial zadatak
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>()
                        .Achievement_poking_time();
                }

                // Cancelling before Invoke makes the 5 s reset slide: every tap pushes the reset
                // back.
                CancelInvoke("VratiBrojUdarca");
                Invoke("VratiBrojUdarca", 5);
            }
        }
    }
    void VratiBrojUdarca()
    {
        Debug.Log("vraca broj udaraca na 0");
        brojUdaracaGlava = 0;
    }
    bool dozvoljenoPonovnoUdaranjeUGlavu;
    IEnumerator PadanjePesleUdaracaUGlavu()
    {
        // For 0.5 s, clicks are blocked, but head taps stay allowed through
        // dozvoljenoPonovnoUdaranjeUGlavu.
        dozvoljenoPonovnoUdaranjeUGlavu = true;
        zabranaKlika = true;
        yield return new WaitForSeconds(0.5f);
        zabranaKlika = false;
        dozvoljenoPonovnoUdaranjeUGlavu = false;
        StopCoroutine("Cekaj");
        //reseta se broj udaraca
        VratiBrojUdarca();
        //nakon pada i ustajanja pusta se gledanje u kameru
        if (glava == 0)
        {
            glava++;
            Debug.Log("pusti onesvesti se2");
            PustiAnimacijuBre(2);
        }
        else if (glava == 1)
        {
            glava = 0;
            Debug.Log("pusti onesvesti se2");
            PustiAnimacijuBre(3);
        }
        grudvanje = true;

    }

    #region UdaracPadanje
    /// <summary>
    /// Shows the second fall shadow and hides the normal and third shadows. Its first child goes
    /// back to the local origin. VratiSenkuNaPocetnu undoes this.
    /// </summary>
    public void PaliSenkuZaPadUdarac2()
    {
        modelControll.senkaNormalna.SetActive(false);
        modelControll.senkaPadaUdarac3.SetActive(false);
        Debug.LogError("Pali senku za pad iz AnimationController-a");
        Transform senkaTransform = modelControll.senkaPadaUdarac2.transform.GetChild(0).transform;
        senkaTransform.localPosition = new Vector3(0,0,0);
        modelControll.senkaPadaUdarac2.SetActive(true);
        
    }
    /// <summary>
    /// Same as the method above, but for the third fall shadow.
    /// </summary>
    public void PaliSenkuZaPadUdarac3()
    {
        modelControll.senkaNormalna.SetActive(false);
        modelControll.senkaPadaUdarac2.SetActive(false);
        Debug.LogError("Pali senku za pad iz AnimationController-a");
        Transform senkaTransform = modelControll.senkaPadaUdarac3.transform.GetChild(0).transform;
        senkaTransform.localPosition = new Vector3(0, 0, 0);
        modelControll.senkaPadaUdarac3.SetActive(true);
    }
    #endregion



    /// <summary>
    /// Cancels the pending petting cycle and stops every sound before playing row 0.
    /// </summary>
    public void PrekidGolicanja()
    {
        StopCoroutine("Cekaj");
        Debug.Log("PrekidGolicanja");
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(0); //nakon gudjenja u svako slucaju se pokrece idle, pa nema potrebe za posebnim klicanjem idlea
        KontrolaEkranaHUDTut.soundControler.ZaustaviSveZvuke();
    }

    public void ResetujVremePocetakMazenja()
    {
        vremePocetkaMazenja = Time.time;
    }

    float vremePocetkaMazenja;
    int stomak;
    int levaRuka;
    int desnaRuka;
    /// <summary>
    /// Writes raw value 16 directly and plays sound 15 at once.
    /// </summary>
    public void PoceoGolicanje()
    {
        StopCoroutine("Cekaj");
        Debug.Log("PoceoGolicanje");

        pustiAnimacijututorijal(16);


        KontrolaEkranaHUDTut.soundControler.PustiZvuk(15);
    }
    /// <summary>
    /// One petting cycle: row 3, then row 2 after about 2.64 s, then the next cycle 5 s later, so
    /// each cycle takes about 7.64 s. Stopping it needs both CancelInvoke and
    /// StopCoroutine("MazenjeExtended1").
    /// </summary>
    void PustiMazenjeEx1()
    {
        Debug.Log("Mazenje Extended");
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(3);
        StartCoroutine("MazenjeExtended1");
    }
    IEnumerator MazenjeExtended1()
    {

        yield return new WaitForSeconds(2.6386666f);
        PustiAnimacijuBre(2);
        Invoke("PustiMazenjeEx1", 5);
    }
    /// <summary>
    /// Ends tickling without playing idle. It stops sounds 86, 20 and 18, ends the petting cycle,
    /// zeroes every counter, and leaves blokirajSlusanje set through BlokirajSlusanjeZbogZvuka.
    /// </summary>
    public void ZavrshioGolicanje()
    {


        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(86);




        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        brojIdleStandardan = 0;

        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(20);
        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(18);
        brojIdleBolestan = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        btojIdleSmoren = 0;

        BlokirajSlusanjeZbogZvuka();


    }

    /// <summary>
    /// Same cleanup as ZavrshioGolicanje. PustiIdle("zavrsioMazenje") then resets the counters
    /// again and releases blokirajSlusanje.
    /// </summary>
    public void PrekiniMazenjeZbogLevelUp()
    {
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        brojIdleStandardan = 0;

        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(20);
        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(18);
        brojIdleBolestan = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        btojIdleSmoren = 0;

        BlokirajSlusanjeZbogZvuka();
        PustiIdle("zavrsioMazenje");

    }
    public void PrekiniGolickanjeZbogLevelUp()
    {

        StopCoroutine("Cekaj");
        brojIdleStandardan = 0;

        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(20);
        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(18);
        brojIdleBolestan = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;
        btojIdleSmoren = 0;

        BlokirajSlusanjeZbogZvuka();
        // "zavrsioGolickanje" is not in PustiIdle's list, so the call only clears vracaSeUIdle and
        // blokirajSlusanje.
        PustiIdle("zavrsioGolickanje");

    }
    void PustiAnimZavrsioMazenje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(72);
    }

    public void PustiAnimGolickanje()
    {
    }

    public void KlikNaStomak()
    {
        if (!zabranaKlika)
        {
            Debug.Log("KlikNaStomak");

            brojIdleStandardan = 0;

            StopCoroutine("Cekaj");
            // Both branches play row 33.
            if (Komunikacija.test)
            {
                PustiAnimacijuBre(33);
            }
            else
            {
                PustiAnimacijuBre(33);
            }
        }
    }

    public void KlikNaLevoUvo()
    {
        bool pustiAnim = false;
        // Reads the saved hat choice, with -1 when none is stored. For values 7, 10 and 11, ear
        // taps are ignored.
        int kapa = PlayerPrefs.GetInt("kojeKape", -1);
        if (kapa == 7 || kapa == 10 || kapa == 11)
        {
            //na kacketine ne mogu da udaraju u usi pa se ovde prvo iskljucuju ostali igraci
            pustiAnim = true;
        }
        if (!zabranaKlika && !pustiAnim)
        {
            Debug.Log("KilikNaLevoUvo");
            PustiAnimUlayeruUsi(1);
        }
    }

    public void KlikNaDesnoUvo()
    {
        bool pustiAnim = false;
        int kapa = PlayerPrefs.GetInt("kojeKape", -1);
        if (kapa == 7 || kapa == 10 || kapa == 11)
        {
            //na kacketine ne mogu da udaraju u usi pa se ovde prvo iskljucuju ostali igraci
            pustiAnim = true;
        }
        if (!zabranaKlika && !pustiAnim)
        {
            PustiAnimUlayeruUsi(2);
        }
    }

    bool VratiRandomTrueIliFalse()
    {
        // Random.Range with int arguments excludes its maximum, so it yields 0 to 999. Exactly 500
        // of those values return true.
        if (UnityEngine.Random.Range(0, 1000) < 500)
        {
            return true;
        }
        return false;
    }

    public void KlikNaLevuNogu()
    {
        if (!zabranaKlika)
        {
            PustiAnimacijuBre(12);
        }
    }

    public void KlikNaDesnuNogu()
    {
        if (!zabranaKlika)
        {
            PustiAnimacijuBre(10);
        }
    }

    public void NeceViseDajede()
    {
        Debug.Log("NeceViseDajede");

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(36);
        brojIdleStandardan = 0;
    }
    public void JedeKrace()
    {
        Debug.Log("JedeKrace");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(4);
        brojIdleStandardan = 0;
    }

    public void Pisanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(6);
        brojIdleStandardan = 0;
        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(29);
        KontrolaEkranaHUDTut.soundControler.ZaustaviJedanZvuk(30);
    }
    public void Sranje()
    {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(78);
        brojIdleStandardan = 0;
    }
    public void PuknePrstimaDaSeVrataZatvore()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(49);
        brojIdleStandardan = 0;
    }
    public void PogledaLjutitoDokKenja()
    {
        modelControll.senkaNormalna.SetActive(false);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(64);
        brojIdleStandardan = 0;
    }
    public void OlaksaoSe()
    {
        modelControll.senkaNormalna.SetActive(true);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(7);
        brojIdleStandardan = 0;
    }
    public void KlikNaDesnuNoguDokKaki()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(30);
        brojIdleStandardan = 0;
    }

    public void KlikNaLevuNoguDokKaki()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(31);
        brojIdleStandardan = 0;
    }
    public void TrljaSapunom()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(40);
        brojIdleStandardan = 0;
    }

    public void TusiraSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        brojIdleStandardan = 0;
    }

    public void KadSeOkupa()
    {
        StopCoroutine("Cekaj");
        PustiIdle("PrekinuoTus");
        brojIdleStandardan = 0;
        brojIdleGladan = 0;
        brojIdleBolestan = 0;
    }


    public void UhvatiMeduKadaSePriblizi()
    {
        //NIJE NI IMPLEMENTIRANO
    }


    public void SkaciNaTopPoziciji()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(65);

        brojIdleStandardan = 0;
    }
    public void ZavrsioSkokNaTopPoziciji()
    {
        StopCoroutine("Cekaj");
        LivingRoom2DController.pratiIgracku = true;
        LivingRoom2DController.usaoUTopZonuZaSkakanje = false;
        modelControll.GetComponent<Animator>().SetInteger("BrojAnimacije", 51);
    }
    public void NaspavaoSe()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(13);
        brojIdleStandardan = 0;
    }

    public void NijeSeNaspavao()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(44);
        brojIdleStandardan = 0;

    }
    public void SpavaLoop()
    {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(12);
        brojIdleStandardan = 0;
        KontrolaEkranaHUDTut.soundControler.PustiLoop(50);
    }
    public void PripremaSpavanja()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(11);
        brojIdleStandardan = 0;
    }
    public void PrekidSpavanja()
    {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(47);
        brojIdleStandardan = 0;
    }

    public void PustiMiddleAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        brojIdleStandardan = 0;
    }


    public void LevelUpAnim()
    {

        StartCoroutine("PustiSaZakasnjenjem");
    }

    IEnumerator PustiSaZakasnjenjem()
    {
        StopCoroutine("Cekaj");
        yield return new WaitForSeconds(0.3f);
        PustiAnimacijuBre(62);
        brojIdleStandardan = 0;
        blokirajSlusanje = true;


    }
    public void SamGasiSvetlo()
    {
    }
    public void RadujeSeZbogPromeneDekoraAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(68);
        brojIdleStandardan = 0;
        blokirajSlusanje = true;

        KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(59, 2.2f);
    }
    public void PromenioOutfitAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(59);
        brojIdleStandardan = 0;
        blokirajSlusanje = true;
    }
    public void ILoveYou()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(13);
        brojIdleStandardan = 0;
        if (LivingRoom2DController.livingRoom2DController.partikliMalihSrca != null)
        {
            LivingRoom2DController.livingRoom2DController.partikliMalihSrca.SetActive(true);
        }
    }

    public void Kiss()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(14);
        Scene3dController.scene3dController.poljubac.SetActive(true);
        brojIdleStandardan = 0;
    }

    public void KadPijeNapitak()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(73);
        brojIdleStandardan = 0;
    }
    public void Lajanje()
    {
    }


    public void HvatanjeMede()
    {
        StopCoroutine("Cekaj");

        PustiAnimacijuBre(49);
        brojIdleStandardan = 0;
    }

    int brojAnim;
    int brojAnimIgranje;
    public void ReakcijaNakonGutanja()
    {
        StopCoroutine("Cekaj");
        // Picks a reaction index from 0 to 2 that always differs from the previous one. From 0 it
        // picks 1 or 2, from 2 it picks 0 or 1, and from 1 it picks 0 or 2 with even odds.
        if (brojAnim == 0)
        {
            brojAnim = UnityEngine.Random.Range(1, 3);
        }
        else if (brojAnim == 2)
        {
            brojAnim = UnityEngine.Random.Range(0, 2);
        }
        else
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                brojAnim = 0;
            }
            else
            {
                brojAnim = 2;
            }
        }


        // Plays one of the rows pocetniIndexAnim to pocetniIndexAnim + 2, which is 56 to 58 with
        // the current start value.
        PustiAnimacijuBre(pocetniIndexAnim + brojAnim);
        brojIdleStandardan = 0;
    }

    public void UdaracLevaRuka()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        brojIdleStandardan = 0;
    }
    public void UdaracDesnaRuka()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(60);
        brojIdleStandardan = 0;
    }
    public void KlikNaRepLevo()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(5);
        brojIdleStandardan = 0;
    }

    public void KlikNaRepDesno()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(4);
        brojIdleStandardan = 0;
    }

    public void TakeASelfie()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(9);
        brojIdleStandardan = 0;
    }


    public void ZakociUSelfieMod()
    {
        Debug.Log("Pozvao zakoci u selfie mod");
        // Switches the Animator into playback mode. It leaves that mode only when StopPlayback is
        // called.
        modelControll.GetComponent<Animator>().StartPlayback();
        Debug.Log("Pozvao funkciju stop playback animatora");

    }

    public void PustiLoopSpavanje()
    {
        pustiAnimacijututorijal(21);
    }

    public void PustiExtendedPrljaviZubiAnim()
    {
        StopCoroutine("Cekaj");
        pustiAnimacijututorijal(48);
        KontrolaEkranaHUDTut.soundControler.PustiZvuk(41);
    }

    public void PaliMeduNakonHvatanja()
    {
        LivingRoom2DController.livingRoom2DController.UpaliMeduNaStartnojPoziciji();
    }

    public void FunnyHeadPunch()
    {
    }
    public void OpaliPistolj()
    {
        // Turns off Animator layer 2 before the pistol row plays.
        modelControll.GetComponent<Animator>().SetLayerWeight(2, 0);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(77);
        brojIdleStandardan = 0;
    }


    public void PokreniLoopFunnyHeadPunch()
    {
        // Rewinds layer 2 to "DefaultState" at time 0 before giving it full weight, so the loop
        // starts from the beginning.
        modelControll.GetComponent<Animator>().Play("DefaultState", 2, 0f);

        modelControll.GetComponent<Animator>().SetLayerWeight(2, 1);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(76);
        brojIdleStandardan = 0;
    }

    public void PokreniLoopGilickanjePercetom()
    {
        Debug.Log("Pusta loop golicanje");
    }
    public void PustidrugiDeoAnimacijeUdarac3()
    {
        Debug.Log("Pusta drugideo animacije udarac 3");
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(75);
        brojIdleStandardan = 0;
    }

    public void PustiOdlazakIzGolicanja()
    {
        Debug.Log("Pusta odlazak golicanje");

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(74);
        brojIdleStandardan = 0;
    }

    public void PustiDolazakGolicanje()
    {
        Debug.Log("Pusta dolazak golicanje");

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(70);
        brojIdleStandardan = 0;
    }

    public void PustiDancingSanta()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(54);
        brojIdleStandardan = 0;
    }

    public void ZavrsioSaRadovanjemNakonNuzde()
    {
        StartCoroutine("SacekajPaGaVratiUKupatilo");
    }

    IEnumerator SacekajPaGaVratiUKupatilo()
    {
        // Writes raw 0 directly, then waits 0.5 s before switching to the bathroom room.
        modelControll.GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
        yield return new WaitForSeconds(0.5f);
        ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
    }


    public void DetektovanSwipeNaGore()
    {
        PustiDancingSanta();
    }
    public void DetektovanSwipeNaDole()
    {
        PustiDancingSanta();
    }

    public void VratiSenkuNaPocetnu()
    {
        modelControll.senkaPadaUdarac2.SetActive(false);
        modelControll.senkaPadaUdarac3.SetActive(false);
        modelControll.senkaNormalna.SetActive(true);

    }


    /************** LAYERED ANIMACIJE USI **************/
    void PustiAnimUlayeruUsi(int brAnimLayerUsi)
    {
        // Restarting the ear coroutine drops a sequence already in progress, so only the newest
        // tap sets the ear layer.
        base.StopCoroutine("PustiOdgovarajuciAnimLayerUsi");
        StartCoroutine("PustiOdgovarajuciAnimLayerUsi", brAnimLayerUsi);
    }

    IEnumerator PustiOdgovarajuciAnimLayerUsi(int brAnimLayerUsi)
    {
        yield return new WaitForEndOfFrame();
        // Writing 0 first and the requested value two frames later gives the Animator a change to
        // see on every tap, even when the same ear is tapped twice. Sound 74 plays on each tap.
        modelControll.GetComponent<Animator>().SetInteger("BrojAnimacijeLayerUsi", 0);
        KontrolaEkranaHUDTut.soundControler.PustiZvuk(74);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        modelControll.GetComponent<Animator>().SetInteger("BrojAnimacijeLayerUsi", brAnimLayerUsi);
    }

    public void Grudvanje()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(76);
        brojIdleStandardan = 0;
    
        // Plays sound 28 after a delay of 3.5 s.
        KontrolaEkranaHUDTut.soundControler.PustiZvukSaKasnjenjemFunkcija(28, 3.5f);
    }

    public void PokazePoklon()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(77);
        brojIdleStandardan = 0;

    }

    public bool igraZaChristmas;
    public void IgraZaChristmasNewYear()
    {
        igraZaChristmas = true;
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(70);
        brojIdleStandardan = 0;
        // Hides the extra living-room and bathroom objects through their static controllers.
        // UkljuciDodatneStvariZaDnevnuIKupatiloSobuKadaZavrsiIgraZaChristmas shows them again.
        PogasiDodatneStvariZaDnevnuIKupatiloSobuKadaIgraZaChristmas();
    }

    public void PogasiDodatneStvariZaDnevnuIKupatiloSobuKadaIgraZaChristmas()
    {
        LivingRoomItemController.livingRoomItemController.AdditionalThings.SetActive(false);
        BathRoomItemController.bathRoomItemController.AdditionalThings.SetActive(false);
    }

    public void UkljuciDodatneStvariZaDnevnuIKupatiloSobuKadaZavrsiIgraZaChristmas()
    {
        LivingRoomItemController.livingRoomItemController.AdditionalThings.SetActive(true);
        BathRoomItemController.bathRoomItemController.AdditionalThings.SetActive(true);
    }

    public void DrziPoklon()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(69);
        brojIdleStandardan = 0;
    }

    public void PokreniPatchZaDuvaljku(float animDuration)
    {
        StartCoroutine("PatchujDuvaljku", animDuration);
    }
    /// <summary>
    /// Hides the blower, shows it after 10% of the duration, and hides it again after a further
    /// 80%. For a 2 s animation, it is visible from 0.2 s to 1.8 s. The model instance is
    /// null-checked at each step because it can change between waits.
    /// </summary>
    IEnumerator PatchujDuvaljku(float animDuration)
    {
        if ( PodesiAvataraKadNeRaste.mainModelInstance != null)
        {
            Debug.LogError("Prolazi kroz patch 1");

             PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController>().Duvaljka.SetActive(false);
        }

        yield return new WaitForSeconds(animDuration * 0.1f);

        if (PodesiAvataraKadNeRaste.mainModelInstance != null)
        {
            Debug.LogError("Prolazi kroz patch 2");

            PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController>().Duvaljka.SetActive(true);
        }

        yield return new WaitForSeconds(animDuration * 0.8f);

        if (PodesiAvataraKadNeRaste.mainModelInstance != null)
        {
            Debug.LogError("Prolazi kroz patch 3");

            PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController>().Duvaljka.SetActive(false);
        }
    }


    #region Achievmenti Horoskop





    public void KadPokazujeNaToughtBubble()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(50);
        brojIdleStandardan = 0;
    }

    #endregion

    public void AnimKadaPijeNapitakStarted()
    {
        // Cancels any running fill and sets blend shape 4 back to weight 0.
        CancelInvoke("PovecavajBlendShapeNapitka");
        napitakWeight = 0;
        modelControll.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
    }
    public void SmanjujNapitak()
    {
        // Starts at once and repeats every 0.1 s until PovecavajBlendShapeNapitka cancels itself.
        InvokeRepeating("PovecavajBlendShapeNapitka", 0, 0.1f);
    }

    private float napitakWeight;
    private void PovecavajBlendShapeNapitka()
    {
        // Adds 10 per tick, so the weight goes from 0 to 100 in ten ticks, about 0.9 s. The final
        // write clamps it to 100.
        napitakWeight += 10;
        modelControll.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
        if (napitakWeight >= 100)
        {
            modelControll.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, 100);
            CancelInvoke("PovecavajBlendShapeNapitka");
        }
    }

    public void VratiGrudvu()
    {
        // The clone is put under the original's parent before its transform is copied. Its world
        // position and rotation then match, and the local scale is taken relative to the same
        // parent. The original is hidden until UpaliOsnovnuGrudvu shows it again.
        GameObject noviObjekatGrudve = Instantiate(modelControll.GrudvaPrefab);
        noviObjekatGrudve.transform.SetParent(modelControll.Grudva.transform.parent);
        noviObjekatGrudve.transform.position = modelControll.Grudva.transform.position;
        noviObjekatGrudve.transform.rotation = modelControll.Grudva.transform.rotation;
        noviObjekatGrudve.transform.localScale = modelControll.Grudva.transform.localScale;
        modelControll.Grudva.SetActive(false);
    }
    public void UpaliOsnovnuGrudvu()
    {
        modelControll.Grudva.SetActive(true);
    }
    public void PartikliGrudva()
    {
        // Spawns the particles at the snowball's world position, without a parent.
        GameObject partikli = Instantiate(modelControll.GrudvaPartikli1);
        partikli.transform.position = modelControll.Grudva.transform.position;
    }

    public void ZavrsioExtendedGladan()
    {
        // Writes raw 0 directly, without the table's bookkeeping.
        pustiAnimacijututorijal(0);
    }
    public void ZavrsioExtendedPrljaviZubi()
    {
        pustiAnimacijututorijal(0);
    }
}
