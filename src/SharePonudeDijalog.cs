/*
 * Shows a dialog of share and invite offers, each of which pays a coin reward once. On enable it
 * marks which offers have their app key in PlayerPrefs, fills the value labels and lays out the
 * offers still available. An offer counts as available when its app key is present and no
 * "ponudaShare" plus number key has been saved. Clicks are found by raycasting from the HUD camera
 * on press and release, and a share click with network access goes through the "Komunikacija"
 * object and sets a pending flag. When the app resumes, a pending flag is treated as success: the
 * offer is saved as claimed, its coin amount is handed to CoinsDiamondsController, the layout is
 * rebuilt and a reward dialog opens.
 */
using UnityEngine;
using System.Collections;
using System;
using Malee;

public class SharePonudeDijalog : MonoBehaviour {

    public Camera HudCamera;

    private float brzina = 2f;
    private float maxSirina = 4.05f;
    private float maxVisina = 2.75f;

    public Transform[] sveponude;
    public Transform[] holderiZaPonude;

    /// <summary>
    /// Name of the object hit on mouse-down; a click only counts if mouse-up hits an object with
    /// the same name.
    /// </summary>
    private string rez2dKamera;
    private bool blokirajKlik;
    private bool animirajSirinu;

    private bool animirajVisinu;

    private float timerSirina;
    private float timerVisina;

    private float minSirina;
    private float minVisina;
    private float sirina;
    private float visina;

    /// <summary>
    /// Pending share flags: set on click and consumed in OnApplicationPause when the app comes back
    /// to the foreground.
    /// </summary>
    private bool poceoFBShare;
    private bool poceoInstaShare;
    private bool poceoTwitterShare;
    private bool poceoDefaultShare;
    /// <summary>
    /// Set in Start, so resume handling is skipped if the app is paused and resumed before Start
    /// has run.
    /// </summary>
    private bool pauza;

    /// <summary>
    /// Ordered offer entries; each element supplies the app key, reward values and label for one
    /// offer.
    /// </summary>
    [Reorderable]
    public SorterFinal sorter;

    /// <summary>
    /// Name of the last pressed button, kept so the release animation targets the same object even
    /// if the pointer moved.
    /// </summary>
    private string pom = string.Empty;


    //Inicijalizacija skripte prilikom paljenja igrice. Tu ubacujes sve one metode koje se izvrsavaju samo jednom.
    void Start()
    {
        // Falls back to the scene controller's HUD camera when none was assigned; the raycast
        // depends on it.
        if (HudCamera == null && Scene2dController.scene2DController.HudCamera != null)
            HudCamera = Scene2dController.scene2DController.HudCamera;

        pauza = true;
    }

    //kad se upali dijalog. Sve provere koje se obavljaju pri paljenju dijaloga
    void OnEnable()
    {
        // Must run before PodesiMaxVisinu and PodesiPonude, because both read the
        // imaAppInstaliranu values set here.
        ProveriInstaliraneApp();
        SoundController.soundController.PustiZvuk(68);

        minSirina = 0;
        minVisina = 0;
        maxSirina = 4.05f;
        timerSirina = 0;
        timerVisina = 0;
        sirina = 0;
        visina = 0;
        brzina = 2f;
        PodesiKoineIliDijamantPonudu();
        blokirajKlik = false;
        PodesiMaxVisinu();

        animirajSirinu = true;

        //da bi zakljucao dole ostale dijaloge
        Dialogs2DController.aktivanDijalog = true;
        // May close the dialog straight away if no offers remain.
        PodesiPonude();

        //////////REFRESUJ INTERNET//////////////
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("ProveraInterneta");
    }

    void ResetujStanja()
    {
    }

    IEnumerator zatvoriDijalog()
    {
        // The close is deferred by one frame before UgasiDijaloge runs.
        yield return null;
        Dialogs2DController.dialogs2DController.UgasiDijaloge();
    }


    //kad se dijalog ugasi
    void OnDisable()
    {
        // Releases the lock set in OnEnable so the other dialogs react again.
        Dialogs2DController.aktivanDijalog = false;
    }

    //Methodes that run on tick
    void Update()
    {
        #region OveryKeyCode
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While Komunikacija.Chartboost is true, Escape dismisses that instead of closing this
            // dialog.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
                StartCoroutine("zatvoriDijalog");
        }
        #endregion

        #region Klik
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            // Comparing names means a press dragged onto a different object is not a click; the
            // button animation is released either way.
            if (rez2dKamera == rez)
            {
                KlikNa2DObjekat(rez);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
        #endregion
    }

    #region 2DKontorler
    private void KlikNa2DObjekat(string imeObjekta)
    {
        SoundController.soundController.PustiZvuk(0);
        // Each share button needs Komunikacija.ImaNet; without it a no-network toast is requested
        // and nothing is marked pending.
        if (imeObjekta == "xDugmeSharePonude")
        {
            StartCoroutine("zatvoriDijalog");
        }
        else if (imeObjekta == "Polje2")// fb share
        {
            if (Komunikacija.ImaNet)
            {
                poceoFBShare = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ShareSlikeFB");
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
            }
        }
        else if (imeObjekta == "Polje3")//insta
        {
            if (Komunikacija.ImaNet)
            {
                poceoInstaShare = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ShareSlikeIN");
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
            }
        }
        else if (imeObjekta == "Polje4")//twitter
        {
            if (Komunikacija.ImaNet)
            {
                // Twitter and default share call Komunikacija methods directly, while the other
                // buttons go through SendMessage with a method name.
                poceoTwitterShare = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().TwitterShareSlikeSharePonuda("sss");
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
            }
        }
        else if (imeObjekta == "Polje5")//default share
        {
            if (Komunikacija.ImaNet)
            {
                poceoDefaultShare = true;
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().DefaultShareSlikeSharePonuda("sss");
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
            }

        }
        else if (imeObjekta == "Polje1")
        {
            // The invite sets no pending flag; its reward path is UspesanGoogleInvite, which is
            // public so it can be called from outside.
            if (Komunikacija.ImaNet)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "CallGoogleInvite");
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "NemaNetToast");
            }
        }

    }

    //nakon sto se vratio google invite
    public void UspesanGoogleInvite()
    {
        // Each success handler saves its own key (0 to 4), looks up the reward by element name,
        // and refreshes the layout before opening the reward dialog.
        PlayerPrefs.SetString("ponudaShare0", "sss");
        CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost("Invite");
        PodesiMaxVisinu();
        PodesiPonude();
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("InviteDugme");
    }
    //ako je share preko facebooka uspesno startovao
    public void UspesanFacebookShare()
    {
        PlayerPrefs.SetString("ponudaShare1", "sss");
        CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost("FBShare");
        PodesiMaxVisinu();
        PodesiPonude();
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("FaceBookShareDugme");
    }

    //nakon sto se uspesno zavrsio insta share
    public void UspesanInstagramShare()
    {
        PlayerPrefs.SetString("ponudaShare2", "sss");
        CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost("INSTAShare");
        PodesiMaxVisinu();
        PodesiPonude();
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("InstagramShareDugme");
    }

    //nakon sto se zavrsio twitter share
    public void UspesanTwitterShare()
    {
        PlayerPrefs.SetString("ponudaShare3", "sss");
        CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost("TwitterShare");
        PodesiMaxVisinu();
        PodesiPonude();
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("ShareTwitterDugme");
    }

    //nakon sto se zavrsio default share
    public void UspesanDefaultShare()
    {
        PlayerPrefs.SetString("ponudaShare4", "sss");
        CoinsDiamondsController.coinsDiamondsController.novciciZaDodavanje = NadjiIndkesDugmetaIVratiVrednost("DefaultShare");
        PodesiMaxVisinu();
        PodesiPonude();
        ScreenFlowController.screenFlowController.UpaliRewardDijalog("DefaultShareDugme");
    }

    /// <summary>
    /// Only paused == false, a resume, is handled; the pause itself does nothing.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        //on resume
        if(pauza && !paused)
        {
            // At most one pending share is rewarded per resume, checked in the order Facebook,
            // Instagram, Twitter, default. Any other pending flag waits for the next resume.
            if (poceoFBShare)
            {
                poceoFBShare = false;
                UspesanFacebookShare();
            }
            else if (poceoInstaShare)
            {
                poceoInstaShare = false;
                UspesanInstagramShare();
            }
            else if (poceoTwitterShare)
            {
                poceoTwitterShare = false;
                UspesanTwitterShare();
            }
            else if (poceoDefaultShare)
            {
                poceoDefaultShare = false;
                UspesanDefaultShare();
            }

            // The layout and network status are refreshed on every resume, even when nothing was
            // pending.
            PodesiMaxVisinu();
            PodesiPonude();

            //////////REFRESUJ INTERNET//////////////
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("ProveraInterneta");
        }
        
    }

    /// <summary>
    /// Sums the coin rewards of offers still available and returns the total as text. For example,
    /// two available offers worth 50 and 100 give "150".
    /// </summary>
    public string VratiBrojKoinaZaShare()
    {
        int vrednost = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int red = sorter[i].RedniBroj;
            if (!(PlayerPrefs.HasKey("ponudaShare" + red)) && sorter[i].imaAppInstaliranu)
            {
                vrednost += sorter[i].vrednostNovcici;
            }
        }
        return vrednost.ToString();
    }

    /// <summary>
    /// Uses the same availability test as the reward totals, keyed by RedniBroj.
    /// </summary>
    public int PrebrojAktivnePonude()
    {
        int aktivne = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            int red = sorter[i].RedniBroj;
            if (!(PlayerPrefs.HasKey("ponudaShare" + red)) && sorter[i].imaAppInstaliranu)
            {
                aktivne += 1;
            }
        }
        return aktivne;
    }
    #endregion

    private void PodesiMaxVisinu()
    {
        // Maps the number of available offers to a height: 6 or more gives 2.75, 4 gives 1.37 and
        // 1 gives 0. With none available, maxVisina keeps its previous value.
        if (PrebrojAktivnePonude() >= 6)
            maxVisina = 2.75f;
        else if(PrebrojAktivnePonude() == 5)
            maxVisina = 2f;
        else if (PrebrojAktivnePonude() == 4)
            maxVisina = 1.37f;
        else if (PrebrojAktivnePonude() == 3)
            maxVisina = 0.77f;
        else if (PrebrojAktivnePonude() == 2)
            maxVisina = 0.11f;
        else if (PrebrojAktivnePonude() == 1)
            maxVisina = 0f;
    }

    private void PodesiPonude()
    {
        // Offer 0 is saved as claimed on every call, so from here on the entry numbered 0 never
        // counts as available.
        PlayerPrefs.SetString("ponudaShare0", "sss");
        float visinaHoldera = 0f;
        int brojAktivnihPonuda = PrebrojAktivnePonude();
        Debug.Log("brojAktPon: " + brojAktivnihPonuda);
        // With nothing left to offer, the dialog closes and no layout is done.
        if (brojAktivnihPonuda == 0)
        {
            StartCoroutine("zatvoriDijalog");
            return;
        }

        int red = 0;
        // Indexes sveponude and sorter together and builds the key from i rather than RedniBroj,
        // so both arrays must share the same order and numbering.
        for (int i = 0; i < sveponude.Length; i++)
        {
            //aktivacija holdera
            if (!(PlayerPrefs.HasKey("ponudaShare" + i)) && sorter[i].imaAppInstaliranu)
            {
                sveponude[i].gameObject.SetActive(true);
                // Available offers are stacked downward 1.1 units apart; the third one shown sits
                // at y = -2.2.
                sveponude[i].localPosition = new Vector3(0, red * -1.1f, 0);
                red += 1;
            }
            else
            {
                sveponude[i].gameObject.SetActive(false);
            }
        }
        // The size adjustment grows by 0.61 for each offer beyond the first; with 3 shown, 1.22 is
        // passed to PodesiVelicinuDijaloga.
        float kolikoPomeri = (red - 1) * 0.61f;
        gameObject.GetComponent<PodesiVelicinuDijaloga>().PodesiVisinu(kolikoPomeri);
    }

    private void PodesiKoineIliDijamantPonudu()
    {
        for (int i = 0; i < sorter.Length; i++)
        {
            sorter[i].vrednostTXT.text = sorter[i].vrednostNovcici.ToString();
        }
    }

    #region KliknutoDugme
    //odredi koje je applikacije instalirano i koje ponude da se prikazu
    public void ProveriInstaliraneApp()
    {
        // Seeding these keys makes any entry whose kljucZaApp is Subscribe, DefaultShare or
        // GoogleInvite always count as installed.
        if (!(PlayerPrefs.HasKey("Subscribe")))
        {
            PlayerPrefs.SetString("Subscribe", "sss");
        }
        if (!(PlayerPrefs.HasKey("DefaultShare")))
        {
            PlayerPrefs.SetString("DefaultShare", "sss");
        }
        if (!(PlayerPrefs.HasKey("GoogleInvite")))
        {
            PlayerPrefs.SetString("GoogleInvite", "sss");
        }
        for (int i = 0; i < sorter.Length; i++)
        {
            
            // Other entries count as installed only if their key was already saved in PlayerPrefs
            // elsewhere.
            if(!(PlayerPrefs.HasKey(sorter[i].kljucZaApp)))
            {
                sorter[i].imaAppInstaliranu = false;
            }
            else
            {
                sorter[i].imaAppInstaliranu = true;
            }
        }
    }

    //kada uhvatim uspesan zavrsetak onda izvadim kolikoocu da je dobio
    private int NadjiIndkesDugmetaIVratiVrednost (string ime)
    {
        // Stays 0 when no element matches, so an unknown name yields the reward of the first
        // entry.
        int pom = 0;
        for (int i = 0; i < sorter.Length; i++)
        {
            if(sorter[i].ime_Elementa == ime)
            {
                pom = i;
                break;
            }
        }
        int vrednost = sorter[pom].vrednostNovcici;
        return vrednost;
    }

    //ukupno dobijena Sharepanda 
    public int VratiVrednostSvihDostupnihPonuda(bool koini)
    {
        // true sums coin rewards and false sums diamond rewards, over the same set of available
        // offers.
        int vrednost = 0;
        if (koini)
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int red = sorter[i].RedniBroj;
                if (!(PlayerPrefs.HasKey("ponudaShare" + red)) && sorter[i].imaAppInstaliranu)
                {
                    vrednost += sorter[i].vrednostNovcici;
                }
            }
            return vrednost;
        }
        else
        {
            for (int i = 0; i < sorter.Length; i++)
            {
                int red = sorter[i].RedniBroj;
                if (!(PlayerPrefs.HasKey("ponudaShare" + red)) && sorter[i].imaAppInstaliranu)
                {
                    vrednost += sorter[i].vrednostDijmanti;
                }
            }
            return vrednost;
        }
        
    }
    #endregion
    #region Animacija

    /// <summary>
    /// Animacija dugmeta
    /// </summary>
    private void AnimacijaDugmeta(string arg,int on)
    {
        // A value of 0 means press: the name is stored and the button's dugmePritisnuto is set.
        // Any other value releases the stored button and ignores arg.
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
    #endregion

    #region Raycast2D
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Uses 3D physics within 30 units, so only objects with 3D colliders are found; a miss
        // returns an empty string.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    #endregion

    /// <summary>
    /// One offer: ime_Elementa is matched when paying out, RedniBroj forms the "ponudaShare" key,
    /// and kljucZaApp decides imaAppInstaliranu.
    /// </summary>
    [Serializable]
    public class Sorter
    {
        public string ime_Elementa;
        public int RedniBroj;
        public int vrednostNovcici;
        public int vrednostDijmanti;
        public TextMesh vrednostTXT;
        public GameObject icoCoin;
        public string kljucZaApp;
        public bool imaAppInstaliranu;
    }

    /// <summary>
    /// Non-generic subclass of ReorderableArray&lt;Sorter&gt;, used as the type of the sorter
    /// field.
    /// </summary>
    [Serializable]
    public class SorterFinal : ReorderableArray<Sorter>
    {
    }
}
