/*
 * Drives an avatar through a listen-then-talk cycle. Enabling the object asks the microphone
 * script for a listening check, and ProverioSlushanje then either starts recording or disables the
 * object. Pushtam plays the talking state for the given duration, and during that time Update
 * turns the audio listener's spectrum into a mouth-opening value. Whichever animation controller
 * is assigned decides which Animator is used, which parameter is set and which idle call follows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class slusanjeIsmaranje : MonoBehaviour
{
    Animator AvatarAnimator;
    public static bool snima=false;
    public AnimationController animacije;
    public KontrolaAnimacija_PranjeZuba animacijePranjeZuba;
    public KontrolaAnimacijaTusiranje animacijeTusiranje;
    public MicControlC MikrofonSkripta;
    private bool PocniSnimanje;

    private bool Slushaj;
    private bool Prica;
    private float VremePoceo;
    private float VremeSnimanja;

    private float[] samples = new float[1024];
    private float pom;
    private float drugipom;
    private float rms;
    private float db;
    private float reff = 0.1f;
    private int count;
    private float diff;
    /// <summary>
    /// Each band's level from the last frame, scaled by 10; only the first three bands drive the
    /// mouth.
    /// </summary>
    private float[] curValues = new float[8];

    /// <summary>
    /// Gain on the summed low-band level before it is clamped to the 0 to 1 mouth range.
    /// </summary>
    [Range(0, 200)]
    public float OtvaranjeUsta = 10;
 
    private int pomSmaranje;
    private int brojac=0;
    private bool pricaoNesto;

    /// <summary>
    /// Both pausing and resuming disable the object, since pauseStatus is not checked.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        gameObject.SetActive(false);
    }
    void Update()
    {
        if (Prica)
        {

            count = 0;
            diff = 0;
            AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);

            // Eight bands of doubling width (2, 4, 8 up to 256 bins) cover the first 510 of the
            // 1024 samples.
            for (int x = 0; x < 8; x++)
            {
                float avg = 0;
                int sampleCount = (int)Mathf.Pow(2, x) * 2;

                for (int y = 0; y < sampleCount; y++)
                {
                    // Each bin is weighted by its one-based index, so higher bins weigh more.
                    avg += samples[count] * (count + 1);
                    count++;
                }

                // count is cumulative across bands, so band 0 with 2 bins is divided by 2, but
                // band 1 with 4 bins is divided by 6.
                avg /= count;

                diff = Mathf.Clamp(avg * 10 - curValues[x], 0, 4);
                curValues[x] = avg * 10;
            }
            pom = 0;
            for (int i = 0; i < 3; i++)
            {
                pom += curValues[i];
            }
            pom = pom * OtvaranjeUsta;
            // Moves 70 percent of the way toward the new value each frame to soften jumps, then
            // clamps so the parameter stays within 0 to 1.
            drugipom = Mathf.Lerp(drugipom, pom, 0.7f);
            drugipom = Mathf.Clamp(drugipom, 0, 1);
            brojac++;
            // brojac runs from 1 to 31 and then resets, so the mouth is forced shut for 14 of
            // every 31 frames (values 11 to 24).
            if (brojac>10&&brojac<25)
            {
                AvatarAnimator.SetFloat("OtvorenaUsta", 0);
            }
            else
            {
                AvatarAnimator.SetFloat("OtvorenaUsta", drugipom);
            }
            if (brojac>30)
            {
                brojac = 0;
            }
        }
    }

    public void PrekiniSlushanje()
    {
        gameObject.SetActive(false);
    }

    void Start()
    {
        // The first assigned controller wins; if none is set, AvatarAnimator stays null.
        if (animacije != null)
        {
            AvatarAnimator = MainModelController.mainModelController.GetComponent<Animator>();
        }
        else if (animacijeTusiranje != null)
        {
            AvatarAnimator = MainModelController_Tusiranje.mainModelController_Tusiranje.GetComponent<Animator>();
        }
        else if ( animacijePranjeZuba != null) {
            AvatarAnimator = MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator>();
        }
    }

    public void Pushtam(float time)
    {
       
        Debug.Log("Snimio je "+ time + " sekundi");
        StartCoroutine(CekajGovor(time));
    }

    IEnumerator CekajGovor(float time)
    {
        // Other sounds are stopped first. Prica then lets Update drive the mouth, and 66 selects
        // the talking state on that scene's parameter.
        SoundController.soundController.ZaustaviSveZvuke();
        Prica = true;
        if (animacijePranjeZuba != null)
        {
            AvatarAnimator.SetInteger("IntSwitch", 66);
        }
        else
        {
            AvatarAnimator.SetInteger("BrojAnimacije", 66);
        }

        yield return new WaitForSeconds(time);

        Prica = false;
        Debug.Log("zavrshava");

        // Closed explicitly, because Update stops writing this parameter once Prica is false.
        AvatarAnimator.SetFloat("OtvorenaUsta", 0);
        if (animacije != null)
        {
            animacije.PustiIdle("izslushanje");
        }

        if (animacijePranjeZuba != null)
        {
            animacijePranjeZuba.PustiIdle();
        }

        if (animacijeTusiranje != null)
        {
            animacijeTusiranje.PustiIdle("izslushanje");
        }
        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(2, 1, 2);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(58, 1, 58);
        }

        // Records that a speech cycle finished before the object disables itself.
        pricaoNesto = true;
        gameObject.SetActive(false);
    }

    public void ProverioSlushanje(bool cuo)
    {

        if (cuo)
        {
            // Recording starts, and listening state 67 is set through whichever controller is
            // assigned.
            MikrofonSkripta.Snimaj();
            snima = true;

            if (animacije != null)
            {
                animacije.PokrenutAnimSlusanje();
                AvatarAnimator.SetInteger("BrojAnimacije", 67);
            }
            else if (animacijePranjeZuba != null)
            {
                animacijePranjeZuba.PokrenutAnimSlusanje();
                AvatarAnimator.SetInteger("IntSwitch", 67);
            }
            else if (animacijeTusiranje != null)
            {
                animacijeTusiranje.PokrenutAnimSlusanje();
                AvatarAnimator.SetInteger("BrojAnimacije", 67);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void OnEnable(){
		pricaoNesto = false;
        snima=false;
        // Each enable clears both flags and restarts the cycle with a listening check.
        MikrofonSkripta.ProveriSlushanje();
    }

	void OnDisable() {
		if (pricaoNesto) {
            gameObject.SetActive(false);
        }
    }
}
