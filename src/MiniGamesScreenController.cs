/*
 * Runs the mini-games menu: a scrollable list of in-app mini games and links to external games.
 * Enabling it hooks the scroll canvas to the HUD camera and asks the Komunikacija object to check
 * which external games are installed. The reply arrives as a flag string in ProverioDonwload,
 * which shows download icons through InstalledGame. PodesiEkran builds the list either from a
 * fixed layout or from downloaded icon files, then labels entries in the saved language. Touch
 * input raycasts on press and release. Matching names start a coroutine that, after 0.1 s, loads a
 * mini-game scene, opens an external game, or leaves the screen.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MiniGamesScreenController : MonoBehaviour {
    public static MiniGamesScreenController miniGamesScreenController;
    public TextMesh coinsNumberTextMesh;

    public Transform sliderHolderOrig;
    public Transform sliderHolderSaNeta;
    /// <summary>
    /// Holds whichever of the two slider roots PodesiEkran activated; it stays unset until
    /// PodesiEkran has run.
    /// </summary>
    Transform sliderHolder;
    Vector3 pocetnaSlider;
    float granicaDole;
    float granicaGore = 5f;
    Vector3 pocetnaMis;
    float vremeKlika;

    string rez2dKamera;


    Komunikacija kom;

    public GameObject canvasScroll;

    public ExternalGame[] externalGames;

    /// <summary>
    /// One external game: its package id, whether it was reported installed, and the icon shown
    /// once it is. index is not read in this class.
    /// </summary>
    [System.Serializable]
    public class ExternalGame
    {
        public string paket;
        public bool instaliran;
        public int index;
        public GameObject downloadIcon;
    }

    /// <summary>
    /// While true, a release only resets the button animation and skips the tap. Every press resets
    /// it to false.
    /// </summary>
    bool aktivanSlajder;

    string proverenString = "ininin";

    /// <summary>
    /// kom stays null if no Komunikacija object exists; the analytics and external-game calls below
    /// check for that.
    /// </summary>
    void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        canvasScroll.GetComponent<Canvas>().worldCamera = Scene2dController.scene2DController.HudCamera;
        PodesiLokalno();
    }

    /// <summary>
    /// Compares pck against every entry, so each entry with a matching package is marked and gets
    /// its icon activated. An unknown package changes nothing.
    /// </summary>
    public void InstalledGame(string pck)
    {
        for(int i=0;i<externalGames.Length;i++){
            if(pck == externalGames[i].paket){
                externalGames[i].instaliran = true;
                externalGames[i].downloadIcon.SetActive(true);
            }
        }
    }
 
    /// <summary>
    /// Chooses between the fixed list and a list built from icon files under
    /// persistentDataPath/IconMiniGames. It sets sliderHolder and granicaGore to match the chosen
    /// list.
    /// </summary>
    private void PodesiEkran()
    {
        int brojFajlova = 0;
        float ukpmH = 0;
        float ukpmEnd = 0;

        // Counts consecutive files Photo0.png, Photo1.png and so on, stopping at the first gap. If
        // Photo2 is missing, only 2 are counted even if Photo3 exists.
        while(File.Exists(Application.persistentDataPath + "/IconMiniGames/Photo"+brojFajlova.ToString()+".png"))
        {
            brojFajlova++;
        }

        Debug.Log("broj slika za mini games je " + brojFajlova);
        int brojIgara = PlayerPrefs.GetInt("NumOfGames");
        // A stored game count under 15 (including a missing key, which reads as 0) keeps the fixed
        // list with an upper bound of 7. It also asks Komunikacija to load the mini-games data.
        if (brojIgara < 15)
        {
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<jsonTest>().UcitajMiniIgre();
            sliderHolderOrig.gameObject.SetActive(true);
            sliderHolderSaNeta.gameObject.SetActive(false);
            sliderHolder = sliderHolderOrig;
            granicaGore = 7f;
        }
        else
        {
            sliderHolderOrig.gameObject.SetActive(false);
            sliderHolderSaNeta.gameObject.SetActive(true);
            sliderHolder = sliderHolderSaNeta;
            // One unit of scroll per entry beyond nine. Example: 12 files give an upper bound of
            // 3; 6 files give -3, clamped to 0.
            granicaGore = (brojFajlova) - 9;
            if (granicaGore < 0)
                granicaGore = 0;
            for (int i = 0; i < brojFajlova; i++)
            {
                GameObject go;
                // Even and odd rows use different prefabs, so the rows alternate in look.
                if (i % 2 == 0)
                {
                    go = (GameObject)Instantiate(Resources.Load("MiniGamesDugmici/ParnoDugme"));
                }
                else
                {
                    go = (GameObject)Instantiate(Resources.Load("MiniGamesDugmici/NeparnoDugme"));
                }
                go.gameObject.name = "MiniIgra" + i.ToString();
                go.transform.parent = sliderHolder;
                go.transform.localScale = new Vector3(1f, 1f, 1f);
                // ukpmEnd stays 0, so row i sits at local y = -i, one unit below the previous row.
                go.transform.localPosition = new Vector3(0f, ukpmEnd - ukpmH, 0f);
                ukpmH += 1f;
            }
            for (int i = 0; i < sliderHolder.transform.childCount; i++)
            {

                // Each texture starts at 128x128 and is then filled from the PNG bytes. Only
                // children whose matching PhotoN.png exists get a texture.
                Texture2D img = new Texture2D(128, 128, TextureFormat.PVRTC_RGB4, false);
                byte[] readByte;

                //ide za svaki
                string nazivFajla = Application.persistentDataPath + "/IconMiniGames/Photo" + (i).ToString() + ".png";
                if (File.Exists(nazivFajla))
                {
                    readByte = File.ReadAllBytes(nazivFajla);
                    img.LoadImage(readByte);
                    // Relies on the prefab's fixed child layout: four first-child levels down,
                    // then the second child holds the icon renderer. The sibling at index 0 of
                    // that level holds the title, which PodesiImenaMiniIgrica sets.
                    sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material.mainTexture = img;

                }
            }
            PodesiImenaMiniIgrica();

            // Called only on the generated-list path, after icons and titles are in place.
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().VratiNakonProvere();
        }
    }

    void ProveriDownload(string arg)
    {
        Debug.Log("Proveri Download za  " + arg);
    }

    /// <summary>
    /// Asks Komunikacija to run the plain download check; the result comes back through
    /// ProverioDonwload.
    /// </summary>
    void PodesiLokalno()
    {
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriDownloadObican();
    }

    /// <summary>
    /// Reads the first four characters of arg as flags for four external games, in the fixed order
    /// also used by positions 13 to 16. An 'n' marks that game installed. The string must be at
    /// least 4 characters long.
    /// </summary>
    public void ProverioDonwload(string arg)
    {
        if(arg[0] == 'n')
            InstalledGame("com.mycatemma.virtualpet");
        
        if(arg[1] == 'n')
            InstalledGame("com.mashathedog.myvirtualpet");
        
        if(arg[2] == 'n')
            InstalledGame("com.mytooth.virtualpet");
        
        if(arg[3] == 'n')
            InstalledGame("com.oscarthecat.myvirtualpet");
    }

    /// <summary>
    /// The position of a language in this array is the number appended to the title keys. Example:
    /// "Francuski" is 1.
    /// </summary>
    string[] ImenaLok = new string[]{"Engleski","Francuski",
                                    "Spanski", "Ruski", "Portugalski", "Nemacki",
                                    "Arapski", "Holandski", "Turski", "Danski",
                                    "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski",
                                    "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski",
                                    "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski",
                                    "Madjarski", "Rumunski"};

    /// <summary>
    /// Titles are read from keys made of a prefix, the row index and the language index. Title
    /// scale is fixed at 1.
    /// </summary>
    void PodesiImenaMiniIgrica()
    {
        int pomjez = 0;
        string staJe = PlayerPrefs.GetString("jezik", "Engleski");
        int nadjenoLok = -1;

        // If the saved language is not in the list, pomjez stays 0 and the first language's titles
        // are used.
        for (int i = 0; i < ImenaLok.Length; i++)
        {
            if (ImenaLok[i] == staJe)
            {
                pomjez = i;
            }
        }

        float velfont = 1f;
        
        Debug.Log("vel " + velfont);
        for (int i = 0; i < sliderHolder.transform.childCount; i++)
        {
            string staPodesavamo = PlayerPrefs.GetString("GamesType" + i.ToString());
            //imenujemo mini igre
            if (staPodesavamo == "mini")
            {
                // Example: row 3 with language index 2 reads "GameNames32". Rows whose type is
                // anything other than "mini", including an empty value, read "GameNamesExt32"
                // instead.
                string imeIgre = PlayerPrefs.GetString("GameNames" + i.ToString() + pomjez.ToString());
                Debug.Log("GameName " + imeIgre);
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = imeIgre;
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(velfont, velfont, velfont);
            }
            else
            {
                string imeIgre = PlayerPrefs.GetString("GameNamesExt" + i.ToString() + pomjez.ToString());
                Debug.Log("GameNamesExt " + imeIgre);
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = imeIgre;
                sliderHolder.transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetChild(0).localScale = new Vector3(velfont, velfont, velfont);
            }
        }
    }

    /// <summary>
    /// The "LogujSeJednom" key marks that the first sign-in message was sent, so the GooglePlay
    /// object is asked to log in only once per install.
    /// </summary>
    void Start()
    {
        if (!PlayerPrefs.HasKey("LogujSeJednom"))
        {
            PlayerPrefs.SetString("LogujSeJednom", "sss");
            if (GameObject.Find("GooglePlay") != null)
                GameObject.Find("GooglePlay").SendMessage("LogujSe", false);
        }
    }

    void OnDisable()
    {
    }

    void Update()
    {
        // With the ad flag set, Escape only dismisses the ad. Otherwise it leaves the screen by
        // the same path as the close button: back to the coin shop if opened from there, else back
        // to the previous room.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (ShopZaCoinsEkran.miniGamesIzShopa)
                {
                    ShopZaCoinsEkran.miniGamesIzShopa = false;
                    ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                }
                else
                    ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
            }
        }

        // Only the press resets aktivanSlajder; nothing in this class sets it to true.
        if (Input.GetMouseButtonDown(0))
        {
            //raycast da bi se izmerila pocetna pozicija dodira
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            aktivanSlajder = false;
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            //raycast da bi se izmerila krajnja pozicija dodira
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            // The release is dropped as a tap when the list was being dragged, but the pressed
            // button is still animated back.
            if (aktivanSlajder)
            {
                aktivanSlajder = false;
                AnimacijaDugmeta(rez2dKamera, 1);
                return;
            }

            if (rez2dKamera == rez)
                KlikNa2DObjekat(rez);
      
                AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Releases over empty space return string.Empty and are ignored here.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta != string.Empty)
        {
            StartCoroutine("UpaliSaZakaznjenjem", imeObjekta);
        }
    }

    /// <summary>
    /// The 0.1 s wait delays the action after release. Names are matched with Contains, so any name
    /// including "MiniGamesDugme" or "CoinsHolderDuggme" is handled; "CloseDuggme" must match
    /// exactly.
    /// </summary>
    IEnumerator UpaliSaZakaznjenjem(string imeObjekta)
    {
        yield return new WaitForSeconds(0.1f);
        if (imeObjekta.Contains("MiniGamesDugme"))
        {
            SoundController.soundController.PustiZvuk(0);


            // The first 14 characters are the "MiniGamesDugme" prefix, so "MiniGamesDugme7" parses
            // to 7. A name with no trailing number makes int.Parse throw.
            int brojPOzicije = int.Parse(imeObjekta.Substring(14));
            if (brojPOzicije < 13)
            {
                Debug.Log("Otvara Igru Kada nisu ucitane " + brojPOzicije);
                UpaliIgru(brojPOzicije);
                zadnjaIgra = brojPOzicije;
            }
            else
            {
                Debug.Log("Otvara Eksternu Igru Kada nisu ucitane " + brojPOzicije);

                // Positions 13 to 16 map, in order, to the four packages checked in
                // ProverioDonwload. Higher numbers do nothing.
                if (brojPOzicije == 13)
                    OtvoriExternuIgru("com.mycatemma.virtualpet");
                else if (brojPOzicije == 14)
                    OtvoriExternuIgru("com.mashathedog.myvirtualpet");
                else if (brojPOzicije == 15)
                    OtvoriExternuIgru("com.mytooth.virtualpet");
                else if (brojPOzicije == 16)
                    OtvoriExternuIgru("com.oscarthecat.myvirtualpet");
            }

        }
        else if (imeObjekta.Contains("CoinsHolderDuggme"))
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
        else if (imeObjekta == "CloseDuggme")
        {
            SoundController.soundController.PustiZvuk(0);
            if (ShopZaCoinsEkran.miniGamesIzShopa)
            {
                ShopZaCoinsEkran.miniGamesIzShopa = false;
                ScreenFlowController.screenFlowController.UpaliShopZaCoins();
            }
            else
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
        }
    }

    public void AktivanSlajder(bool arg)
    {
    }
    int zadnjaIgra;
    /// <summary>
    /// Unloads unused assets and turns off notifications before anything else, even when the game
    /// ends up not starting.
    /// </summary>
    void UpaliIgru(int red_broj)
    {
        Resources.UnloadUnusedAssets();
        Komunikacija.moguNotifikacije = false;
        // Only an avatar that is not tired starts a game. The energy start times are stamped
        // first, so EnergyController can measure play time in both game time and real time.
        if (!EnergyController.umoranJe)
        { 
        EnergyController.vremePaljenjaMiniIgre = Time.time;
        EnergyController.vremePaljenjaMiniIgreRealTime = Time.realtimeSinceStartup;
        EnergyController.odigraoMiniIgricu = true;
        
            // Each of positions 1 to 11 logs its entry event through kom (when present), sets
            // izMiniIgrica and loads a fixed build index. Other positions only stamp the energy
            // fields.
            if (red_broj == 1)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz JucySplash");
                }
                Application.LoadLevel(30);
            }
            else if (red_broj == 2)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Puzzles");
                }
                Application.LoadLevel(31);
            }
            else if (red_broj == 3)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz IksOks");
                }
                Application.LoadLevel(4);
            }
            else if (red_broj == 4)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz CatchTheGift");
                }
                Application.LoadLevel(15);
            }
            else if (red_broj == 5)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz GiftSmash");
                }
                Application.LoadLevel(2);
             }
            else if (red_broj == 6)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz CatchTheCandy");
                }
                Application.LoadLevel(9);
            }
            else if (red_broj == 7)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Jumping");
                }
                Application.LoadLevel(8);
            }
            else if (red_broj == 8)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Flappy");
                }
                Application.LoadLevel(3);
            }
            else if (red_broj == 9)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz WatchOut");
                }
                Application.LoadLevel(7);
            }
            else if (red_broj == 10)
            {
                ScreenFlowController.izMiniIgrica = true;
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz Snake");
                }
                Application.LoadLevel(6);
            }
            else if (red_broj == 11)
            {
                ScreenFlowController.izMiniIgrica = true;
                // Deleting this key before loading the color game makes its tutorial flag absent
                // again.
                PlayerPrefs.DeleteKey("TutorijalTapTheColor");
                if (kom != null)
                {
                    kom.LogujFlurryDogadjaj("MiniIgrice:Ulaz ColorSwitch");
                }
                Application.LoadLevel(33);
            }
        }
        else
        { 
         // A tired avatar gets the tired dialog instead. toTiredIzMiniGames records that the
         // dialog came from here; UpaliMiniIgruPoslePotion can then retry the game stored in
         // zadnjaIgra.
         ScreenFlowController.toTiredIzMiniGames = true;
        ScreenFlowController.screenFlowController.UpaliToTiredDijalog();
        }
    }

    void OtvoriExternuIgru(string arg)
    {
        if (kom != null)
        {
            kom.OtvoriExternuIgru(arg);
        }
    }

    /// <summary>
    /// Replays the last position chosen on this screen. zadnjaIgra is 0 if none was chosen since
    /// this component was created.
    /// </summary>
    public void UpaliMiniIgruPoslePotion()
    {
        UpaliIgru(zadnjaIgra);
    }

    string pom = string.Empty;
    /// <summary>
    /// Stores the pressed name in pom so the release resets the same button, whatever is under the
    /// pointer then.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    /// <summary>
    /// Returns the hit transform's name within 30 units of the HUD camera, or string.Empty. This
    /// name drives every tap decision on this screen.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        //pomocna promenljiva potrebna za raycast
        RaycastHit pogodak;

        //raycast sa prosledjene pozicije dodira
        Ray zrak = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // tada proveravamo da li je ispaljen zrak pogodio neki objekat
        if (Physics.Raycast(zrak, out pogodak, 30f))
        {
            //ako je dohvatimo objekat koji je poptegnut
            return pogodak.transform.name;
        }
        return string.Empty;
    }
}
