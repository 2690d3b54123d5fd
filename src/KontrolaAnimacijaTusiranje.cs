/*
 * Drives the shower-scene character's Animator by setting the integer BrojAnimacije, or
 * BrojAnimacijeLayerUsi for the ears, and plays matching sounds through SoundController after
 * short delays. Public reaction methods first hide the listening object, then start
 * PustiOdgovarajuciAnim. That coroutine resets to the idle number chosen from the EnergyController
 * flags before applying the requested one. UkljuciSlusanje turns listening back on and is called
 * every 0.3 seconds by the listening state behaviour. Other scripts reach this instance through
 * the static field that SceneMainController_Tusiranje assigns on enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class KontrolaAnimacijaTusiranje : MonoBehaviour {
	
    /// <summary>
    /// Assigned in SceneMainController_Tusiranje.OnEnable, not by this class, and null until then,
    /// which the listening state behaviour checks before calling in.
    /// </summary>
    public static KontrolaAnimacijaTusiranje kontrolaAnimacijaTusiranje;
    public SoundController kojiZvuk;
    public TusiranjeSoba tusiranjeSoba;
    public GameObject ObjekatZaSlusanje;
    public GameObject parentRukeZaTut;
    public GameObject ShareEkran;

    /// <summary>
    /// Set true by ZaustaviCekanje and cleared 0.2 seconds later by OdblokirajSlusanje.
    /// </summary>
    bool blokirajSlusanje;

    // Use this for initialization
    void Awake () {

        
		
	}

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update () {


    }

    



    public void PokrenutAnimSlusanje()
    {
        StopCoroutine("PustiOdgovarajuciExtendedIdle");
        parentRukeZaTut.SetActive(false);
    }

    /// <summary>
    /// The argument is ignored. Listening turns on only when the share screen is hidden, no video
    /// blocks it and the character is not soaped; if any of these fails, the object stays as it
    /// was.
    /// </summary>
    public void UkljuciSlusanje (string nesto)
    {
        if ((!ShareEkran.activeInHierarchy) && (!Komunikacija.blokirajSlusanjeZbogVidea) && (!tusiranjeSoba.VratiDaLiJensapunjan()))
        {
            ObjekatZaSlusanje.SetActive(true);
        }
    }
    public void UgasiSlusanje (string nesto)
    {
        ObjekatZaSlusanje.SetActive(false);
    }

    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);

        kojiZvuk.PustiZvuk(zvuk);
    }
	
    /// <summary>
    /// Flags are checked in a fixed order and the first true one wins, so a character both hungry
    /// and sick gets 23, not 34, and with no flag set the idle number is 0. The argument is not
    /// read.
    /// </summary>
    public void PustiIdle (string odakle)
    {
        parentRukeZaTut.SetActive(true);
        UgasiSlusanje("fff");

        if (EnergyController.gladanJe)
        {
            MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", 23);
        }
        else if (EnergyController.bolestanJe)
        {
            MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", 34);
        }
        else if (EnergyController.umoranJe)
        {
            MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", 21);
        }
        else if (EnergyController.smorenJe)
        {
            MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", 20);
        }
        else
        {
            MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
        }

    }

    public void PustiOdgovarajuciExtendedIdle ()
    {
        UgasiSlusanje("fff");

        if (EnergyController.gladanJe)
        {
            // The integer Range excludes its upper bound, so temp runs from 1 to 9999, and the
            // values below 5000 pick animation 24 in 4999 of 9999 cases, about half.
            int temp = UnityEngine.Random.Range(1, 10000);

            if (temp < 5000)
            {
                StartCoroutine("PustiOdgovarajuciAnim", 24);
                StartCoroutine(PustiZvukSaKasnjenjem(62, 0.4f));
            }
            else
            {
                StartCoroutine("PustiOdgovarajuciAnim", 25);
                StartCoroutine(PustiZvukSaKasnjenjem(61, 0.4f));
            }
        }
        else if (EnergyController.bolestanJe)
        {
            StartCoroutine("PustiOdgovarajuciAnim", 28);
            StartCoroutine(PustiZvukSaKasnjenjem(81, 1f));
        }
        else if (EnergyController.umoranJe)
        {
            StartCoroutine("PustiOdgovarajuciAnim", 22);
            StartCoroutine(PustiZvukSaKasnjenjem(70, 0.001f));
        }
        else if (EnergyController.smorenJe)
        {

        }
        else
        {
            StartCoroutine("PustiOdgovarajuciAnim", 18);
            StartCoroutine(PustiZvukSaKasnjenjem(48, 0.2f));
        }
    }


    public void PustiAnimRadujeSeZbogPranja()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 72);
        StartCoroutine(PustiZvukSaKasnjenjem(7, 0.5f));
    }

    public void KlikNaLevoUvo()
    {
        UgasiSlusanje("fff");

        // Ear reactions go through the separate BrojAnimacijeLayerUsi parameter, 1 here and 2 for
        // the right ear, rather than through BrojAnimacije.
        PustiAnimUlayeruUsi(1);

        StartCoroutine(PustiZvukSaKasnjenjem(74, 0.001f));

    }

    public void KlikNaDesnoUvo()
    {
        UgasiSlusanje("fff");

        PustiAnimUlayeruUsi(2);

        StartCoroutine(PustiZvukSaKasnjenjem(74, 0.001f));

    }

    public void KlikNaStomak ()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 33);

        StartCoroutine(PustiZvukSaKasnjenjem(72, 0.001f));

    }

    public void KlikNaGlavu ()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 1);

        StartCoroutine(PustiZvukSaKasnjenjem(58, 0.001f));
    }



    public void TusiraSe ()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 41);
    }
    public void SapunjaSe()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 40);

    }


    public void PokreniPracenjeGlavom()
    {
        UgasiSlusanje("fff");

        StartCoroutine("PustiOdgovarajuciAnim", 71);
    }

    /// <summary>
    /// Writes both distances unchanged into the Animator's horizontal and vertical head-position
    /// floats.
    /// </summary>
    public void StelujPracenjeGlavom (float xDistance, float yDistance)
    {
        MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetFloat("PozicijaGlaveVodoravno", xDistance);

        MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetFloat("PozicijaGlaveUspravno", yDistance);

    }





    /// <summary>
    /// Sets the idle number through PustiIdle at the end of the first frame and keeps it over two
    /// more frame ends before writing brAnim, so the Animator sees the idle value before the new
    /// one. PustiIdle also shows the hands object again.
    /// </summary>
    IEnumerator PustiOdgovarajuciAnim (int brAnim)
    {
        Debug.Log("Ulaz 1");

        yield return new WaitForEndOfFrame();

        PustiIdle("bilosta");
        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();

        UgasiSlusanje("fff");
        MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacije", brAnim);

    }

    void PustiAnimUlayeruUsi (int brAnimLayerUsi)
    {
        UgasiSlusanje("fff");
        // A second ear click restarts the sequence instead of running two at once. The string form
        // matters, because StopCoroutine(string) stops only coroutines started by name.
        StopCoroutine("PustiOdgovarajuciAnimLayerUsi");
        StartCoroutine("PustiOdgovarajuciAnimLayerUsi", brAnimLayerUsi);
    }

    IEnumerator PustiOdgovarajuciAnimLayerUsi (int brAnimLayerUsi)
    {
        UgasiSlusanje("fff");

        yield return new WaitForEndOfFrame();
        
        // The layer parameter goes to 0 and stays there over two frame ends before the side number
        // is set, so the Animator sees 0 between two ear requests.
        MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacijeLayerUsi", 0);


        kojiZvuk.PustiZvuk(74);

        yield return new WaitForEndOfFrame();

        yield return new WaitForEndOfFrame();

        MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>().SetInteger("BrojAnimacijeLayerUsi", brAnimLayerUsi);


        

    }

    #region Cekanje

    /// <summary>
    /// Stops Cekaj at once and, when arg is nonzero, again 0.05 seconds later; blokirajSlusanje
    /// stays true for 0.2 seconds from this call.
    /// </summary>
    public void ZaustaviCekanje (int arg)
    {
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");

        if (arg != 0)
        {
            StartCoroutine("ZaustaviAnimacijeCekanja");
            
        }

        StartCoroutine("OdblokirajSlusanje");
    }


    IEnumerator ZaustaviAnimacijeCekanja ()
    {
        yield return new WaitForSeconds(0.05f);
        StopCoroutine("Cekaj");
    }

    IEnumerator OdblokirajSlusanje ()
    {
        yield return new WaitForSeconds(0.2f);
        blokirajSlusanje = false;
    }
    #endregion
}
