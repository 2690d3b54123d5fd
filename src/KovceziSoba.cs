/*
 * Runs the chest card-reveal panel. On enable, the static kupioKovceg1 flag picks one of two chest
 * setups, with 20 or 45 cards, and the first card is revealed at once. After that, each mouse
 * release (unless the press began on the close button) starts SkloniIPrikaziNovu, which swaps in
 * the next card and blocks clicks for one second. The card shown is the holder child at index
 * ukupanBrojKarata minus ostaloKarata. Once the count reaches zero, the next release opens the
 * coin shop and deactivates the panel; Escape does the same unless Chartboost is showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KovceziSoba : MonoBehaviour {

    string rez2dKamera;

    public Animator kartaAnim;
    public Animator kovceg1Anim;
    public Animator kovceg2Anim;

    private Animator stvarniKovcegAnim;

    /// <summary>
    /// Remaining cards, counted down from ukupanBrojKarata; OnEnable overwrites both with 20 or 45.
    /// </summary>
    int ostaloKarata = 20;
    int ukupanBrojKarata = 20; 

    public TextMesh ostaloKarataText1;
    public TextMesh ostaloKarataText2;


    bool otvorioKovceg = false;

    bool kartaPrikazana = false;

    public Transform holderSlika1;
    public Transform holderSlika2;

    bool mozeKlik = true;

    public GameObject kovceg1;
    public GameObject kovceg2;

    /// <summary>
    /// Read in OnEnable and PrikaziSliku to choose between chest 1 with holderSlika1 and chest 2
    /// with holderSlika2.
    /// </summary>
    public static bool kupioKovceg1 = true;

    /// <summary>
    /// Name of the object hit on mouse down, kept so the release can un-press that same button.
    /// </summary>
    string pom = string.Empty;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                 ScreenFlowController.screenFlowController.UpaliShopZaCoins();

                 gameObject.SetActive(false);
            }
        }

        // mozeKlik stays false while SkloniIPrikaziNovu runs, so presses and releases in that
        // second are ignored.
        if (Input.GetMouseButtonDown(0) && mozeKlik)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0) && mozeKlik)
        {
            
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);

            // The zero check comes before the close-button check, so once the cards are used up, a
            // release anywhere closes the panel.
            if (ostaloKarata == 0)
            {
                ScreenFlowController.screenFlowController.UpaliShopZaCoins();

                gameObject.SetActive(false);
            }
            else if (rez2dKamera != "CloseDuggme")
            {
                StartCoroutine("SkloniIPrikaziNovu");
            }
            else if (rez2dKamera == rez2dKamera1)  //ovo je close dugme
            {
                ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                gameObject.SetActive(false);
            }


            AnimacijaDugmeta(rez2dKamera, 1);
        }

	}

    /// <summary>
    /// Maps a clicked object name to an action: the chest button reveals a card, the close button
    /// opens the coin shop and hides the panel.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "ChestAnimDugme")
        {
            PrikaziJednuKartuKovceg();
        }
        else if (imeObjekta == "CloseDuggme")
        {
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Counts are reset on every enable, so reopening starts the deck over; OnDisable clears
    /// otvorioKovceg so the opening animation plays again.
    /// </summary>
    void OnEnable()
    {
        if (kupioKovceg1)
        {
            holderSlika1.gameObject.SetActive(true);
            holderSlika2.gameObject.SetActive(false);
            kovceg1.SetActive(true);
            kovceg2.SetActive(false);
            stvarniKovcegAnim = kovceg1Anim;
            ostaloKarata = 20;
            ukupanBrojKarata = 20;
        }
        else
        {
            holderSlika1.gameObject.SetActive(false);
            holderSlika2.gameObject.SetActive(true);
            kovceg1.SetActive(false);
            kovceg2.SetActive(true);
            stvarniKovcegAnim = kovceg2Anim;
            ostaloKarata = 45;
            ukupanBrojKarata = 45;
        }

        stvarniKovcegAnim.transform.parent.gameObject.SetActive(true);

        // Reveals the first card right away, so the counter already shows 19 (or 44) when the
        // panel appears.
        PrikaziJednuKartuKovceg();
    }

    void OnDisable()
    {
        otvorioKovceg = false;
        mozeKlik = true;
    }

    /// <summary>
    /// Called before the decrement, so the first reveal uses index 20-20=0 and the last (remaining
    /// 1) uses index 19; the holder needs at least ukupanBrojKarata children.
    /// </summary>
    void PrikaziSliku()
    {
        int rand = ukupanBrojKarata - ostaloKarata;

        if (kupioKovceg1)
        {
            for (int i = 0; i < ukupanBrojKarata; i++)
            {
                if (i == rand)
                {
                    holderSlika1.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    holderSlika1.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < ukupanBrojKarata; i++)
            {
                if (i == rand)
                {
                    holderSlika2.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    holderSlika2.GetChild(i).gameObject.SetActive(false);
                }

            }
        }
    }

    void PrikaziJednuKartuKovceg()
    {

        // The first reveal after enabling sets the opening bool; later reveals fire the replay
        // trigger instead.
        if (!otvorioKovceg)
        {
            otvorioKovceg = true;
            stvarniKovcegAnim.SetBool("OtvoriKovcegPrviPut",true);
        }
        else
        {
            stvarniKovcegAnim.SetTrigger("PonovoPusti");
        }

        PrikaziSliku();
        kartaAnim.SetBool("show", true);
        SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(2, 0.2f);

        kartaPrikazana = true;
        // Decremented after the card is chosen, so both text labels show the count left after this
        // reveal.
        ostaloKarata--;
        ostaloKarataText1.text = ostaloKarata.ToString();
        ostaloKarataText2.text = ostaloKarata.ToString();


    }

    /// <summary>
    /// Hides the card, waits 0.5 s so the hide animation can play, shows the next card, then waits
    /// another 0.5 s before accepting input again.
    /// </summary>
    IEnumerator SkloniIPrikaziNovu()
    {
        mozeKlik = false;
        kartaAnim.SetBool("show", false);
        yield return new WaitForSeconds(0.5f);
        PrikaziJednuKartuKovceg();
        yield return new WaitForSeconds(0.5f);
        mozeKlik = true;

    }


    /// <summary>
    /// With on == 0 it stores the name and sets the pressed bool; otherwise it clears the bool on
    /// the stored name, even if the pointer has moved off it.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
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

    string RaycastFunct2DCamera(Vector3 tach)
    {
        // Casts a ray from the HUD camera through the pointer for up to 30 units and returns the
        // first hit's object name, or an empty string on a miss.
        Vector3 global = tach + Vector3.forward * 4.71f;
        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(global);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
