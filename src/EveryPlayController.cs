/*
 * Keeps the record icons in the start scene in line with a static recording flag that every scene
 * reads and writes. Start hides both record buttons and then sets the "snima" animator bool on
 * both icons from snimaSe, and UpaliloSeDugme repeats that sync on demand. SnimanjeDugme only
 * stops the waiting and listening animations and asks the Komunikacija object to start recording.
 * PokreniSnimanje and ZaustaviSnimanje are where the flag and both icons actually change.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class EveryPlayController : MonoBehaviour {

    //Promenljiva u kojoj govorimo da li se snima ili ne

    public static bool snimaSe;

    //Animatori za Ikone na ekranu u pocetnoj sceni

    public Animator recordIco;
    public Animator recordIcoGitara;

    public GameObject recordDugme;
    public GameObject recordDugmeGitara;

    //Skripte u ovoj sceni

    public XmlParserController xml;
    public AnimationController animacije;

    // u drugim scenama
    public KontrolaAnimacija_PranjeZuba animacijePranjeZuba;

    public KontrolaAnimacijaTusiranje animacijeTusiranje;

    //Imena klipova koji se render-uju

    private string[] NaziviKlipova = new string[] { "My Talking Charlie - the cutest dog ever!!", "My Talking Dog 2 - playing this game all day long!", "I enjoy playing with Charlie!! He is just awesome!", "My new favorite virtual pet is My talking Dog Charlie!" };

    public static EveryPlayController everyPlayController = null;


    void Awake() {
    }
    /// <summary>
    /// Hides both record buttons no matter what snimaSe holds, so the buttons stay off while the
    /// icons still show the recording state.
    /// </summary>
    public void OsveziStanjeEveryPlay() {

            recordDugme.SetActive(false);
            recordDugmeGitara.SetActive(false);
    }

    /// <summary>
    /// Either scene controller may be left unassigned, and the null checks let this component work
    /// in a scene that has only one of them, or neither.
    /// </summary>
    private void PosaljiPorukuDaUgasiSlusanje(){

        if (animacijePranjeZuba != null)
        {
            animacijePranjeZuba.PustiIdle();
        }


        if (animacijeTusiranje != null)
        {
            animacijeTusiranje.PustiIdle(string.Empty);
        }

    }

	private void Start () {

        OsveziStanjeEveryPlay();

            // snimaSe is static, so it keeps its value across scene loads; this branch puts the
            // icons back in line with it.
            if (snimaSe)
            {
                recordIco.SetBool("snima", true);
                recordIcoGitara.SetBool("snima", true);
            }
            else
            {
                recordIco.SetBool("snima", false);
                recordIcoGitara.SetBool("snima", false);
            }
	}

    public void UpaliloSeDugme()
    {
        if (snimaSe)
        {
            recordIco.SetBool("snima", true);
            recordIcoGitara.SetBool("snima", true);
        }
        else
        {
            recordIco.SetBool("snima", false);
            recordIcoGitara.SetBool("snima", false);
        }
    }

    public void SnimanjeDugme() {


        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();


     // snimaSe and the icons are left unchanged here; they change only when PokreniSnimanje or
     // ZaustaviSnimanje is called.
     Komunikacija.mainComunication.PozoviSnimanje();
    }


    public void PokreniSnimanje()
    {
        // Puts the other scenes' animations back to idle before the flag is set, so they are not
        // caught mid-listen when recording starts.
        PosaljiPorukuDaUgasiSlusanje();

        snimaSe = true;

        recordIco.SetBool("snima", true);
        recordIcoGitara.SetBool("snima", true);

    }

   public void ZaustaviSnimanje()
    {

        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();


        // The lookup by name is skipped when no object called Komunikacija exists in the loaded
        // scene, so stopping still clears the flag and icons.
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        }
        snimaSe = false;

        recordIco.SetBool("snima", false);

        recordIcoGitara.SetBool("snima", false);

    }

}
