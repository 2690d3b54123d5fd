/*
 * Drives the tutorial's tooth-brushing character by setting the Animator integer IntSwitch on the
 * main model and by showing or hiding a listening object and a hand parent. Each reaction method
 * hides the listening object, stops the idle loop PustiExtendedAnim and sets its own IntSwitch
 * value; some also queue a sound through PustiZvukSaKasnjenjem. PustiIdle sets IntSwitch back to 0
 * and restarts the idle loop. Every nine seconds that loop plays a wink or a teeth reaction,
 * chosen from a counter and from the brushing state that KontrolaPranjaZuba reports. A separate
 * InvokeRepeating ramp fills blend shape 4 of the drink cup mesh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class KontrolaAnimacija_PranjeZubaTutorial : MonoBehaviour
{



    public static KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;

    public GameObject ObjekatZaSlusanje;
    public GameObject parentRukeZaTut;

    public GameObject ShareEkran;

    public KontrolaPranjaZuba kontrolaPranjaZuba;

    public MainModelController_PranjeZuba mainModelControllerPranjeZuba;
    /// <summary>
    /// Counts idle-loop cycles; only its remainder by 3 is read, so every third cycle is a wink.
    /// </summary>
    int brojacZaOdabirRandomExtendedAnimacije;

    /// <summary>
    /// Weight for blend shape 4 of the drink mesh, in the 0 to 100 range;
    /// AnimKadaPijeNapitakStarted resets it and PovecavajBlendShapeNapitka raises it.
    /// </summary>
    float napitakWeight;



    // Start is called before the first frame update
    void Start()
    {
        // The listening object starts hidden until UkljuciSlusanje shows it.
        ObjekatZaSlusanje.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
         
    }




    public void PokrenutAnimSlusanje()
    {
        StopCoroutine("PustiExtendedAnim");
        // Besides stopping the idle loop, the tutorial hands are hidden while the character
        // listens; PustiIdle shows them again.
        parentRukeZaTut.SetActive(false);
    }

    public void UkljuciSlusanje(string nesto)
    {
        // Listening is shown only while the share screen is not active in the hierarchy and the
        // Komunikacija flag does not block it for a video.
        if (!ShareEkran.activeInHierarchy && !Komunikacija.blokirajSlusanjeZbogVidea)
        {
            ObjekatZaSlusanje.SetActive(true);
        }
        
    }

    public void UgasiSlusanje(string nesto)
    {
        
        ObjekatZaSlusanje.SetActive(false);
    }

    
   
    public void PustiIdle()
    {
        parentRukeZaTut.SetActive(true);
        UgasiSlusanje("fff");
        // IntSwitch 0 returns the Animator to idle before the idle loop restarts.
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 0);
        PustiRandomExtendedAnimaciju();
    }

    public void PoceoPranjeZuba()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 1);
        

    }

    public void OpraoZube()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 2);
        
    }


    public void BrknuoUDesnoOko()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 3);
        // The sound id and delay differ per reaction; a 0.001 second wait still defers the sound
        // until at least the next frame.
        StartCoroutine(PustiZvukSaKasnjenjem(4, 0.001f));
        
    }

    public void BrknuoULevoOko()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 4);
        StartCoroutine(PustiZvukSaKasnjenjem(4, 0.001f));
        
    }

   

    public void UdaracUGlavu()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 5);
        StartCoroutine(PustiZvukSaKasnjenjem(58, 0.001f));
        
    }

    public void PipanjeUsta()
    {
        ObjekatZaSlusanje.SetActive(false);
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 6);
        StartCoroutine(PustiZvukSaKasnjenjem(94, 0.001f));
        
    }

    public void PokazeDaSuMuPrljaviZubi()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 7);
        // This sound waits 0.6 seconds instead of starting almost at once.
        StartCoroutine(PustiZvukSaKasnjenjem(2, 0.6f));
        
    }

    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        // Mouth movement uses float parameters rather than an IntSwitch state, so it can be set
        // alongside the current state.
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetFloat("PomeranjeUstaVodoravno", pomeraj);
    }

    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetFloat("PomeranjeUstaUspravno", pomeraj);
    }


    public void Namigne()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 8);
        StartCoroutine(PustiZvukSaKasnjenjem(5, 0.001f));
        
    }


    public void MuckaIPljuje()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 77);
       

    }


    public void PustiRandomExtendedAnimaciju()
    {
        StopCoroutine("PustiExtendedAnim");
        // The loop is stopped before it starts so only one copy runs. Both calls use the method
        // name because StopCoroutine with a string only stops coroutines started with a string.
        StartCoroutine("PustiExtendedAnim");
    }

    public IEnumerator PustiExtendedAnim()
    {
        // After nine idle seconds IntSwitch is set to 100, then a 0.1 second wait passes before a
        // reaction is chosen.
        yield return new WaitForSeconds(9f);
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 100);
        yield return new WaitForSeconds(0.1f);
        if(!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba())
        {
            // Counter example: 0 and 3 wink, while 1 and 2 show dirty teeth.
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {
                Namigne();
            }
            else
            {
                PokazeDaSuMuPrljaviZubi();
            }
        }
        else
        {
            // Once brushing is finished, non-wink cycles show clean teeth and play their sound
            // instead.
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {
                Namigne();
            }
            else
            {
                kontrolaPranjaZuba.PrikaziDaSuCistiZubiIPustiZvuk();
            }
        }
        
        brojacZaOdabirRandomExtendedAnimacije++;
        // Restarting from its own end keeps the cycles going until a reaction method stops the
        // loop.
        PustiRandomExtendedAnimaciju();
    }

    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        SoundController.soundController.PustiZvuk(zvuk);
    }

    public void AnimKadaPijeNapitakStarted()
    {
        // Cancelling first stops a ramp left over from an earlier drink before the weight is reset
        // to 0.
        CancelInvoke("PovecavajBlendShapeNapitka");
        napitakWeight = 0f;
        mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
    }

    public void SmanjujNapitak()
    {
        // Calls PovecavajBlendShapeNapitka at once and then every 0.1 seconds; at 10 per call the
        // weight reaches 100 on the tenth call, about 0.9 seconds in.
        InvokeRepeating("PovecavajBlendShapeNapitka", 0f, 0.1f);
    }

    void PovecavajBlendShapeNapitka()
    {
        napitakWeight = napitakWeight + 10;
        mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
        if(napitakWeight >= 100)
        {
            // Clamps the final weight at 100 and stops the repeating call.
            mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, 100);
            CancelInvoke("PovecavajBlendShapeNapitka");
        }
    }

    public void PosaljiPoljubac()
    {
        UgasiSlusanje("fff");
        StopCoroutine("PustiExtendedAnim");
        mainModelControllerPranjeZuba.GetComponent<Animator>().SetInteger("IntSwitch", 150);

    }


}
