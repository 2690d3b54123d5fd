/*
 * Switches the minigame's UI screens and runs the end-of-game sequence. Start clears the static
 * flags on kontrolaMajmuni, starts the looping sound, and shows screen 0, or screen 3 with
 * gameplay on after a restart. When UpaliNoviEkran is called, it either offers a one-time revive
 * on screen 4 or, for argument 1, runs the end steps. KrajIgreMajmuni runs the same end steps.
 * Both end paths open screen 1 after a two-second coroutine delay, and podesiEkran keeps the end
 * steps from running twice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class kontrolaEkrana : MonoBehaviour {

	
	/// <summary>
	/// Indexed by the screen numbers passed to UpaliEkran.
	/// </summary>
	public GameObject[] ekraniSvi;

	public kontrolaMajmuni glavnaKontrola;
	public kontrolaZvukaMajmuni pustiZvuk;

    public GameObject shakeEfekat;
    public GameObject dimGoreEfekat;
    public GameObject dimDoleEfekat;

 
	/// <summary>
	/// Cleared in Start and set by either end path, so the end sequence runs at most once per scene
	/// load.
	/// </summary>
	bool podesiEkran;

    /// <summary>
    /// Lets the revive offer appear only once per scene load.
    /// </summary>
    bool jednomUpaliReviev = true;


    void Awake ()
	{
        // Runs before any Start, so a time scale changed elsewhere does not carry into this scene.
        Time.timeScale = 1f;
        
    }

	void Start () {

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        // These flags are static and outlive the scene, so each load resets them here.
        kontrolaMajmuni.pauza = false;
        kontrolaMajmuni.krajIgre = false;
        kontrolaMajmuni.gamePlay = false;
        kontrolaMajmuni.aktivnaBomba = false;
        kontrolaMajmuni.blokirajPucanje = false;
        kontrolaMajmuni.aktivnoSmanjivanje = false;


        kontrolaMajmuni.scoreBroj = 0;
        kontrolaMajmuni.coinsBroj = 0;
        kontrolaMajmuni.prviUdario = false;
        kontrolaMajmuni.zastaniStartStop = false;
        kontrolaMajmuni.KretanjeMajmuna = false;
        kontrolaMajmuni.animacijaZaKrajIgre = false;

        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(16, 1, 16);
        MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(95, 1, 95);

        //AKTIVIRAJ PODESAVANJA EKRANA

        podesiEkran = false;

        if (pustiZvuk != null)
        {
            pustiZvuk.ZaustaviZvuk(4);
        }

        if (pustiZvuk != null)
        {
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;
        }

        if (pustiZvuk != null)
        {
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().volume = 1f;
        }

        if (pustiZvuk != null)
            pustiZvuk.PustiLoop(0);

		// The restart flag is consumed here: it skips the intro and goes straight to gameplay.
		if(!kontrolaMajmuni.restart)
		{
            //Ekran0 uvod u igru
            UpaliEkran(0);
		}else{

			kontrolaMajmuni.restart = false;
			kontrolaMajmuni.pauza = false;
			kontrolaMajmuni.krajIgre = false;
			kontrolaMajmuni.tutorijal = false;

			kontrolaMajmuni.gamePlay = true;

			//Ekran3
			UpaliEkran(3);
		}
	}


	public void UpaliNoviEkran (int arg)
	{
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        // Revive needs video ads, no earlier offer, no "KupioIgru" key and at least one coin. With
        // coinsBroj 0 it falls through to the end branch, and when it is taken, arg is ignored.
        if ((Komunikacija.imaVideoReklame) && (jednomUpaliReviev) && (!PlayerPrefs.HasKey("KupioIgru")) && (kontrolaMajmuni.coinsBroj > 0))
        {
            jednomUpaliReviev = false;
            kontrolaMajmuni.blokirajPucanje = true;
            ReviveDialog.brojOsvojenihnovcica = kontrolaMajmuni.coinsBroj;
            // An active bomb delays the revive screen to 1.5 s instead of 0.1 s.
            if (kontrolaMajmuni.aktivnaBomba)
            {
                StartCoroutine(UpaliEkranSaKasnjenjem(1.5f, 4));
            }
            else
            {
                StartCoroutine(UpaliEkranSaKasnjenjem(0.1f, 4));
            }
        }
        else
        {
            // Only argument 1 ends the game; any other value does nothing here.
            if ((arg == 1) && (!podesiEkran))
            {
                glavnaKontrola.Promasen();
                podesiEkran = true;

                Debug.Log("******** Kraj Igre ******** ");
                kontrolaMajmuni.krajIgre = true;

                glavnaKontrola.KretanjeMajmunaAnim(false);
                glavnaKontrola.KrajIgreAnimacija();

                StartCoroutine(UpaliEkranSaKasnjenjem(2f, 1));

                if (pustiZvuk != null)
                    pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;

                if (pustiZvuk != null)
                    pustiZvuk.PustiZvuk(4);

                // Reports the collected coin count to mission 78.
                MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(78, kontrolaMajmuni.coinsBroj, 78);
            }
        }
	}


    public void KrajIgreMajmuni()
    {
        // Shows screen 3 at once, then the same end steps as UpaliNoviEkran, with screen 1
        // following two seconds later.
        if (!podesiEkran)
        {
            //Ekran3
            UpaliEkran(3);

            glavnaKontrola.Promasen();
            podesiEkran = true;

            Debug.Log("******** Kraj Igre ******** ");
            kontrolaMajmuni.krajIgre = true;

            glavnaKontrola.KretanjeMajmunaAnim(false);
            glavnaKontrola.KrajIgreAnimacija();

            StartCoroutine(UpaliEkranSaKasnjenjem(2f, 1));

            if (pustiZvuk != null)
                pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1f;

            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(4);

            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(78, kontrolaMajmuni.coinsBroj, 78);
        }
    }


	
	IEnumerator UpaliEkranSaKasnjenjem (float arg, int kojiEkran)
    {
        

        yield return new WaitForSeconds(arg);

        // Both dim effects are hidden just before the delayed screen appears.
        dimGoreEfekat.SetActive(false);
        dimDoleEfekat.SetActive(false);

		UpaliEkran(kojiEkran);
	}
	

	public void UpaliEkran (int arg)
	{
		// For arg 3, screen 3 turns on and every other screen turns off. For arg 0, screen 0 turns
		// on and the rest keep their state.
		for(int a = 0; a<ekraniSvi.Length; a++ ){
			if(a == arg)
				ekraniSvi[a].SetActive(true);
			else if(arg != 0)
				ekraniSvi[a].SetActive(false);
		}
	}

    public void OdgledaoVideoMajmuni()
    {
        // The flag is set even if the end sequence has already run and KrajIgreMajmuni then does
        // nothing.
        KrajIgrice.odgledaoVideoZaDoubleCoins = true;
        KrajIgreMajmuni();
    }
}
