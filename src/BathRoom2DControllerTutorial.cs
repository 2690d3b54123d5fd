/*
 * Runs the tutorial version of the bathroom room. When enabled, it places the model and main
 * camera from MainSetterController values, returns the toilet door to its starting spot and loads
 * the potion counts. Depending on KontrolaEkranaHUDTut.bathroomFromKitchenTutorial being 1, 2 or
 * 3, it also shows a tutorial hand and, for steps 2 and 3, a text balloon. Each frame, Update
 * turns a mouse press and its release into raycasts from the HUD camera and the 3D camera. A HUD
 * hit goes to KlikNa2DObjekat and a 3D hit goes to KlikNa3DObjekat, but only when the press and
 * the release hit the same name. The press stores its screen position and the hit names in fields
 * that the release branch and the delayed coroutines read later. Potion counts are read from and
 * written back to PlayerPrefsX under "kolicinaNamirnicaPotions".
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic; 

/// <summary>
/// Enable and disable bracket each visit to the room: OnEnable resets flags and applies the
/// tutorial step, and OnDisable saves the potion counts, returns the door and stops all sounds.
/// </summary>
public class BathRoom2DControllerTutorial : MonoBehaviour
{
    //HIGH LEVEL

    //GLAVNA KONTROLA ULAZA U IGRU
    public static BathRoom2DControllerTutorial bathRoom2DController = null;

    //STRINGOVI
    private string rez2dKamera;
    private string rez3dKamera;

    //BOOLOVI
    private bool PoceoSwipePrazno;
    /// <summary>
    /// While true, Update ignores both mouse press and mouse release.
    /// </summary>
    private bool OnemoguciKlik;
    /// <summary>
    /// Set by a press on the stomach or head collider and cleared at every release; the delayed
    /// coroutines read it to tell a hold from a tap.
    /// </summary>
    private bool drziPristisnuto;
    /// <summary>
    /// When true at release, the release branch calls ZavrsiStomakGolicanje and takes none of the
    /// other branches.
    /// </summary>
    private bool PoceoStomak;
    /// <summary>
    /// When either this flag or kakiTrenutno is true, the door cannot be grabbed and HUD clicks are
    /// not dispatched; both are reset on every enable and disable.
    /// </summary>
    private bool pisaTrenutno;
    private bool kakiTrenutno;
    /// <summary>
    /// Set by a press on "Vrata" and cleared by the next release; while it is set, Update drags the
    /// door every frame.
    /// </summary>
    private bool uhvacenaVrata;
    private bool spustiZavesu;
    private bool podigniZavesu;

    //VECTOR3
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private Vector3 PozicijaKlika;
    /// <summary>
    /// The door's world position captured in Awake; OnEnable and OnDisable put the door back there.
    /// </summary>
    private Vector3 pocPozVrata;
    private Vector3 krajnjaPozVrata;

    //FLOATS
    private float Sirina;
    /// <summary>
    /// Static flag cleared on every enable and set to true just before DressUpDugme opens the
    /// dress-up room.
    /// </summary>
    public static bool DressUpIzKupatilo;
    private float brzinaKretanja;
    private bool prekoGranice;


    //OSTALE SKRIPTE
    public Scene3dControllerTutorial scene3dControllerTutorial;
    public Scene2dControllerTutorial scene2DController;
    public EnergyControllerTutorial energyController;

    /// <summary>
    /// Its children at index 4 and 5 are the balloons shown for tutorial steps 2 and 3 and hidden
    /// again by the matching click.
    /// </summary>
    public Transform textBaloons;

    public DnevnaSobaTutorijal kupatiloTutorial;
    public BathRoomItemController bathRoomItemController;

    //OSTALO
    private int brojac;
    /// <summary>
    /// Set when a press on empty space is still held after the delay, and cleared at the following
    /// release.
    /// </summary>
    private bool pratiGlavom;
    /// <summary>
    /// Local position set per room in PodesiModel; its world x and y are the start point of the
    /// distances computed while a press is held.
    /// </summary>
    public Transform pozicijaUsta;
    public GameObject loader;
    /// <summary>
    /// hudCamera is used for the HUD raycast and mainCamera for the 3D raycast.
    /// </summary>
    public Camera hudCamera;
    public Camera mainCamera;

    // dodato iz main screenflow controllera
    private int[] kolicinaNamirnicaPotions = new int[4];

    // granica za moguci stisak dole odnosno granica koja oznacava da se medje hvatanje za stomak i klizanje i da ce na kraj doci stomak
    float granica = 0.5F;

    // pom string
    string pom = string.Empty;

    //METODE

    // podesavanje kolicine napitaka
    void PodesiBrojPotiona()
    {
        // When the key is missing, the default arguments ask for an array of four zeros; writing
        // the array straight back makes sure the key exists afterwards.
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
    }

    // podesavanje modela i kamere za sobu
    void PodesiModelIKameru()
    {
        PodesiModel();

        PodesiKameruZaSobu();
    }

    /// <summary>
    /// Applies the bathroom position, scale and mouth offset, then zeroes the model's rotation so a
    /// turn left from another room does not carry over.
    /// </summary>
    void PodesiModel()
    {
        scene3dControllerTutorial.mainModelPositionGO.transform.position = MainSetterController.PozMainModelKupatiloSoba;
        scene3dControllerTutorial.mainModelScaleGO.transform.localScale = MainSetterController.ScaleBabyKupatiloSoba;
        pozicijaUsta.localPosition = MainSetterController.pozicijaUstaKupatiloSobaBaby;

        scene3dControllerTutorial.mainModelRotationGO.transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Works on Camera.main and not on the mainCamera field; the position is set in local space.
    /// </summary>
    void PodesiKameruZaSobu()
    {
        Camera.main.transform.localPosition = MainSetterController.PozKamereKupatiloSoba;
        Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereKupatiloSoba;
        Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereKupatiloSoba;
    }

    void OnEnable()
    {
        DressUpIzKupatilo = false;
        pisaTrenutno = false;
        kakiTrenutno = false;
        spustiZavesu = false;
        podigniZavesu = false;

        // Forces white ambient light for this room on every enable.
        RenderSettings.ambientLight = Color.white;

        PodesiModelIKameru();

        // Awake runs before the first OnEnable on the same object, so pocPozVrata already holds
        // the captured position here.
        scene3dControllerTutorial.VrataWcParrent.transform.position = pocPozVrata;
        // The end position uses the same x limit, 6.9, as the clamp used while dragging.
        krajnjaPozVrata = new Vector3(6.9F, 0F, 0F);

        // Both flags were cleared just above, so only the missing key decides this; the marker is
        // written once.
        if (!PlayerPrefs.HasKey("prviputkupatilo") && !pisaTrenutno && !kakiTrenutno)
        {
            PlayerPrefs.SetString("prviputkupatilo", "ss");
        }

        // dodato iz main screenflow controllera
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        // Reads the array again and writes it back, so the stored key always holds four entries
        // from here on.
        PodesiBrojPotiona();

        // mrda animaciju ako se zove promenlejna sobe za tajmer
        bathRoomItemController.WcSign.GetComponent<Animator>().SetBool("SignIsMoving", EnergyControllerTutorial.pishkiMuSe);

        // podesavanje u zavisnosti od koraka tutorijala
        if(KontrolaEkranaHUDTut.bathroomFromKitchenTutorial == 1)
        {
            // palimo pistolj za prskanje
            kupatiloTutorial.UpaliRukuPistolj();
        }
        else if(KontrolaEkranaHUDTut.bathroomFromKitchenTutorial == 2)
        {
            // podiže se mu osnovna
            KontrolaEkranaHUDTut.animationControler.PustiIdle("tutorialZubi");

            // dodavanje cetkice
            kupatiloTutorial.UpaliRukuKupatiloZaPranjeZuba();

            // The balloon for step 2 stays visible until a "Lavaboi" object is clicked.
            textBaloons.GetChild(4).gameObject.SetActive(true);
        }
        else if(KontrolaEkranaHUDTut.bathroomFromKitchenTutorial == 3)
        {
            // podiže se mu osnovna
            KontrolaEkranaHUDTut.animationControler.PustiIdle("tutorialSpavanje");

            // pali dugme za gasenje
            energyController.dugmici.UpaliDugme(3);

            // Step 3 shows the sleep hand and balloon 5; SpavacaSobaDugme hides that balloon
            // again.
            kupatiloTutorial.UpaliRukuKupatiloSpavanje();

            textBaloons.GetChild(5).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Waits 0.05 s before asking the middle energy buttons to arrange themselves.
    /// </summary>
    IEnumerator PodesiDugmice()
    {
        yield return new WaitForSeconds(0.05F);

        MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina>().PodesiDugmice();

    }

    void OnDisable()
    {
        // Saves the counts, including any change made during the visit, before PlayerPrefs.Save
        // writes everything to storage.
        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        
        pisaTrenutno = false;
        kakiTrenutno = false;
        PlayerPrefs.Save();

        // Returns the door to its Awake position so the next visit starts with it closed.
        if (scene3dControllerTutorial.VrataWcParrent.transform != null)
        {
            scene3dControllerTutorial.VrataWcParrent.transform.position = pocPozVrata;
        }

        // Stops every sound when leaving the room.
        KontrolaEkranaHUDTut.soundControler.ZaustaviSveZvuke();
    }

    // Use this for initialization
    void Start()
    {

        // Read once, so a later change of screen size does not update the swipe threshold.
        Sirina = Screen.width; // detekcija sirine ekrana

    }

    /// <summary>
    /// Captures the door position before any OnEnable can move it.
    /// </summary>
    void Awake()
    {
        pocPozVrata = scene3dControllerTutorial.VrataWcParrent.transform.position;
    }

    /// <summary>
    /// Picks exactly one idle in priority order: outfit change, then decor change, then full
    /// bathroom energy (exactly 100), then the plain bathroom idle. Each of the first two flags is
    /// reset before its animation plays, so it fires once.
    /// </summary>
    void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if (AnimationController.PromenioOutfit)
        {
            AnimationController.PromenioOutfit = false;
            AnimationController.animationControler.PromenioOutfitAnim();
        }
        else if (AnimationController.RadujeSeZbogPromeneDekora)
        {
            AnimationController.RadujeSeZbogPromeneDekora = false;
            AnimationController.animationControler.RadujeSeZbogPromeneDekoraAnim();
        }
        // ovde dodato da promeni animaciju ako je energija puna
        else if (energyController.VratiEnergijuKupatilo() == 100)
        {
            AnimationController.animationControler.PustiIdle("promenaSobe");
        }
        else
        {
            AnimationController.animationControler.PustiIdle("KupatiloSoba - Idle");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (uhvacenaVrata)
        {
            // Projects the mouse x at depth 71.058, and only the world x is kept. For example, 8.2
            // is clamped to 6.9 and -1 to 0, while y and z stay at 0.
            Vector3 pm = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0f, 71.058f));
            float mojFloat = pm.x;
            Debug.Log("vrata su uhvacena pozicija x pre clampa je " + mojFloat);
            mojFloat = Mathf.Clamp(mojFloat, 0f, 6.9F);
            Debug.Log("vrata su uhvacena pozicija x je " + mojFloat);
            scene3dControllerTutorial.VrataWcParrent.transform.position = new Vector3(mojFloat, 0f, 0F);
        }

        // On Escape, the Chartboost popup is closed if it is up. Otherwise, when no dialog is
        // open, the energy state is stored as the game exits.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // gasilcemo popup za rating i sobu u kojoj se nalazi
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!Dialogs2DController.aktivanDijalog)
            {
                Debug.Log("ugasi igricu iz Kuhinje");
                energyController.ZapamtiNaIzlazuIzIgre();
            }
        }

        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {

            // Raycasts from both cameras on every press. A HUD hit takes priority, and the 3D name
            // is acted on only when the HUD ray misses.
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            Debug.Log("---->GetMouseButtonDown");

            if (rez2dKamera == string.Empty)
            {
                Debug.Log("---->rez2dKamera prazno");

                // i na 3d i na njegove bubble-ove
                Debug.Log("---->rez3dKamera = " + rez3dKamera);
                // A stomach press starts a coroutine that decides after 0.3 s between a swipe and
                // a hold; a head press only marks the hold.
                if (rez3dKamera == "StomakKol" && !EnergyControllerTutorial.bolestanJe)
                {
                    drziPristisnuto = true;
                    StartCoroutine("ProveriSwipeStomaka");
                }
                else if (rez3dKamera == "GlavaKol" && !EnergyControllerTutorial.bolestanJe)
                {
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "Vrata" && !pisaTrenutno && !kakiTrenutno)
                {
                    Debug.Log("---->Vrata GetMouseButtonDown ");
                    // The door can be grabbed only while neither bathroom action is running.
                    uhvacenaVrata = true;
                }
                else if(rez3dKamera == string.Empty || rez3dKamera == "Tepih")
                {
                    if (!pisaTrenutno && !kakiTrenutno && !EnergyControllerTutorial.bolestanJe && !AnimationController.zabranaKlika)
                    {
                    }
                }
            }
            else            // 2d objekti s menu
            {
                // animacija
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            // The branch is chosen from the press result rez2dKamera, not from this release's HUD
            // hit.
            PozicijaMisKrajnja = Input.mousePosition;
            string rezPomoc2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            string rezPomoc3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // Cleared before the branches, so a coroutine still waiting out its delay will see the
            // press as released.
            drziPristisnuto = false;

            // Earlier states win: stomach, then door, then empty swipe, then head follow; only
            // when none apply is this treated as a 3D click.
            if (rez2dKamera == string.Empty)
            {
                if (PoceoStomak && !EnergyControllerTutorial.bolestanJe)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (uhvacenaVrata)
                {
                    uhvacenaVrata = false;
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrshiSwipePrazno();
                }
                else if (pratiGlavom && !EnergyControllerTutorial.bolestanJe)
                {
                    pratiGlavom = false;
                }
                else  // obrati paznju kad si je radio cesto je bio (1) i prebacivao na sobu
                {
                    // A drag that ends on a differently named object is dropped. Two misses both
                    // give empty strings and still reach KlikNa3DObjekat.
                    if (rez3dKamera == rezPomoc3dKamera)
                    {
                        KlikNa3DObjekat(rezPomoc3dKamera);
                    }
                }
            }
            else            // 2d objekti s menu
            {
                // animacija
                if (rez2dKamera == rezPomoc2dKamera && !pisaTrenutno && !kakiTrenutno)
                {
                    // A HUD click fires only if the release lands on the same button as the press
                    // and no bathroom action is running.
                    KlikNa2DObjekat(rezPomoc2dKamera);
                }

                // The release animation runs whether or not the click fired, so a pressed button
                // never stays held down.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }


        if (drziPristisnuto && !EnergyControllerTutorial.bolestanJe)
        {
            // While held, the x and y distance is measured from the mouth's world position to the
            // mouse point projected by the HUD camera.
            Vector2 pocPoz = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);

            Vector3 mouse_pos = scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);

            Vector2 krajPoz = new Vector2(mouse_pos.x, mouse_pos.y);

            float deltax = krajPoz.x - pocPoz.x;
            float deltay = krajPoz.y - pocPoz.y;
        }

    }

    /// <summary>
    /// After 0.3 s, a swipe ends the empty-space gesture. If the press is still held, the waiting
    /// animation stops and the animator gets 11 when any of the four need flags is set, otherwise
    /// 71.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3F);

        PozicijaMisKrajnja = Input.mousePosition;

        // provera da li je doslo do svajpa
        if (IspitivanjeSvajpa())
        {
            ZavrshiSwipePrazno();
        }
        else if (drziPristisnuto)   // da li se overi posle cekanja da je i dalje pritisnuto ovde da bude komanda za kreciranje
        {
            pratiGlavom = true;

            AnimationController.animationControler.ZaustaviCekanje(0);


            if (EnergyControllerTutorial.bolestanJe || EnergyControllerTutorial.smorenJe || EnergyControllerTutorial.gladanJe || EnergyControllerTutorial.umoranJe)
            {
                MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije", 11);
            }
            else
            {
                MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije", 71);
            }

            Debug.Log("Drzi Pritisnuto na Prazno");
        };
        Debug.Log("ProveriSwipePrazno");

    }

    // Prazno je na swipe funkcija
    void ZavrshiSwipePrazno()
    {
        // Cleared first so a later release cannot reach this branch a second time.
        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;

        // provera da li je doslo do svajpa
        if (IspitivanjeSvajpa())
        {
            // Start minus end greater than a fifth of the width is leftward. For example, with a
            // width of 1000, moving from 700 to 400 gives 300 > 200. A vertical swipe passes
            // IspitivanjeSvajpa but matches neither branch here.
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe Prazno LEVO");

            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                Debug.Log("Swipe Prazno DESNO");

            }
        }
    }

    /// <summary>
    /// After 0.3 s, a swipe ends the stomach gesture with no further action, while a press still
    /// held starts PoceoStomakGolicanje.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.3F);

        PozicijaMisKrajnja = Input.mousePosition;

        // provera da li je doslo do svajpa
        if (IspitivanjeSvajpa())
        {

        }
        else if (drziPristisnuto)   // da li se overi posle cekanja da je i dalje pritisnuto ovde da bude komanda za kreciranje
        {
            PoceoStomakGolicanje();
        }
    }

    /// <summary>
    /// After 0.2 s, a horizontal swipe either way, or a press already released, plays the
    /// head-click animation; a press still held starts PoceoStomakGolicanje. A vertical swipe does
    /// nothing.
    /// </summary>
    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.2F);

        PozicijaMisKrajnja = Input.mousePosition;

        // provera da li je doslo do svajpa
        if (IspitivanjeSvajpa())
        {
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
            {
                Debug.Log("Swipe SAMAR LEVO");
                AnimationController.animationControler.KlikNaGlavu();
            }
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
            {
                Debug.Log("Swipe SAMAR DESNO");
                AnimationController.animationControler.KlikNaGlavu();
            }
        }
        else if (!drziPristisnuto) // provera da li je korisnik samo kliknuo
        {
            AnimationController.animationControler.KlikNaGlavu();
        }
        else if (drziPristisnuto) // da li se overi posle cekanja da je i dalje pritisnuto ovde da bude komanda za kreciranje
        {
            PoceoStomakGolicanje();
        }
    }

    void PoceoStomakGolicanje()
    {
    }

    void ZavrsiStomakGolicanje()
    {
    }

    // nova funkcija za pisanje i sranje
    void SaljiGaNaPisanjeIliSranjeAkoMoze()
    {
        // Switches both the 2D and the 3D controllers to room 3.
        scene2DController.UkljuciSobu(3);
        scene3dControllerTutorial.UkljuciSobu(3);
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        // Checked before the click-ban and sickness tests, so the sign works even then, but only
        // at tutorial step 1.
        if (imeObjekta == "Wc_Znak")
        {
            // hardkodovan tutorial
            if (KontrolaEkranaHUDTut.bathroomFromKitchenTutorial == 1)
            {
                SaljiGaNaPisanjeIliSranjeAkoMoze();
            }

        }

        else if (!AnimationController.zabranaKlika && (!EnergyControllerTutorial.bolestanJe))
        {
            if (imeObjekta == "LeftHandColider" && !EnergyControllerTutorial.bolestanJe)
            {
            }
            else if (imeObjekta == "RightHandColider" && !EnergyControllerTutorial.bolestanJe)
            {
            }
            else if (imeObjekta == "StomakKol")
            {
                if (!drziPristisnuto)
                {
                    // resavanje tacnosti klika na stomak
                    int trenutnaScena = Application.loadedLevel;

                    float javiGranicu = MainSetterController.stomakGranicaKupatiloBaby;
                    if (trenutnaScena == MainSetterController.babySanta_MainScene_Index)
                    {
                        javiGranicu = MainSetterController.stomakGranicaKupatiloBaby;
                    }
                    else if (trenutnaScena == MainSetterController.boySanta_MainScene_Index)
                    {
                        javiGranicu = MainSetterController.stomakGranicaKupatiloBoy;
                    }
                    else if (trenutnaScena == MainSetterController.manSanta_MainScene_Index)
                    {
                        javiGranicu = MainSetterController.stomakGranicaKupatiloMan;
                    }
                    else if (trenutnaScena == MainSetterController.granpaSanta_MainScene_Index)
                    {
                        javiGranicu = MainSetterController.stomakGranicaKupatiloGranpa;
                    }

                    // Returns the world y of the stomach hit, or 1000 when the ray misses within
                    // 30 units, which the > 999 test catches.
                    float pomPocKlik = ProveriPozStomaka(Input.mousePosition);
                    if (pomPocKlik > 999F)
                    {
                        return;
                    }

                    if (pomPocKlik > javiGranicu)
                    {
                        return;
                    }
                }
            }
            else if (imeObjekta.Contains("Lavaboi"))
            {
                // Only at tutorial step 2 does any object whose name contains "Lavaboi" end the
                // tooth-brushing wait, hide balloon 4, turn off the 2D rooms and turn on 3D room
                // 4.
                if (KontrolaEkranaHUDTut.bathroomFromKitchenTutorial == 2)
                {
                    EnergyControllerTutorial.cekaPranjeZuba = false;
                    textBaloons.GetChild(4).gameObject.SetActive(false);

                    scene2DController.UgasiSveSobe();
                    scene3dControllerTutorial.UkljuciSobu(4);
                }
            }
            else if (imeObjekta.Contains("_kada"))
            {
            }
        }
        else if (!AnimationController.zabranaKlika && EnergyControllerTutorial.bolestanJe)
        {
            // While sick and clicks are allowed, any 3D name other than "Wc_Znak", an empty one
            // included, shows bubble 7.
            Bubbles2DController.bubbles2DController.UpaliBubble(7);
        }
    }

    IEnumerator DesnaNogaDokKaki()
    {
        // Plays the leg-click animation first, then switches to Sranje 0.3 s later.
        AnimationController.animationControler.KlikNaDesnuNoguDokKaki();
        yield return new WaitForSeconds(0.3F);
        AnimationController.animationControler.Sranje();
    }

    IEnumerator LevaNogaDokKaki()
    {
        AnimationController.animationControler.KlikNaLevuNoguDokKaki();
        yield return new WaitForSeconds(0.3F);
        AnimationController.animationControler.Sranje();

    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // soko zvuk na dugme HUD
        if(imeObjekta != "ScreenshotDugme")
        {
            // Every button plays a click sound first, with a separate sound for the screenshot
            // button. SettingsDugme and the potion-shop path play the click sound a second time.
            KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
        }
        else
        {
            KontrolaEkranaHUDTut.soundControler.PustiZvuk(76);  // botun za screenshot da se cuje autenticniji zvuk
        }

        // dole
        if (imeObjekta == "SkipSleepDugme")
        {
            // da pije napitak 
            if(kolicinaNamirnicaPotions[2] > 0)
            {
                // With a potion at index 2, one is spent and saved at once, the skip-sleep buttons
                // are hidden, energy is added and the drinking animation plays. With none, the
                // fridge shop opens marked as entered from the bathroom.
                KontrolaEkranaHUDTut.soundControler.PustiZvuk(78); // guk guk zvuk
                Debug.Log("popij");
                // umanji bocu 
                kolicinaNamirnicaPotions[2]--;
                PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

                // gasi se dugme ogrest
                scene2DController.pogasiSveDugmiceZaSkipSleep();

                // palimo energiju
                energyController.PijeSleepNapitakIzAjncera();

                // pustamo anim
                AnimationController.animationControler.KadPijeNapitak();
            }           
            else
            {
                KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);  // soko klik zvuk
                ScreenFlowController.potionShop_EntryType = ScreenFlowController.PotionShop_EntryType.BathRoom;
                ScreenFlowController.screenFlowController.UpaliFrizider();
            }

            // Reloads the counts just saved, so the field and the stored array stay the same.
            PodesiBrojPotiona();

        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            Debug.Log("PALI SOBUUU");

            // Hides balloon 5 and switches both controllers to room 5.
            textBaloons.GetChild(5).gameObject.SetActive(false);

            scene2DController.UkljuciSobu(5);
            scene3dControllerTutorial.UkljuciSobu(5);
        }
        else if (imeObjekta == "LevelDugme")
        {
            ScreenFlowController.screenFlowController.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            Debug.Log("klik na hud: ScreenshotDugme ");
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {
            ScreenFlowController.screenFlowController.UpaliSlikanjeKameromSobu();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            KontrolaEkranaHUDTut.soundControler.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliLevelInfo();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {
            ScreenFlowController.screenFlowController.UpaliMiniGames();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            // The flag is set before the dress-up room opens.
            DressUpIzKupatilo = true;
            ScreenFlowController.screenFlowController.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            ScreenFlowController.screenFlowController.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            // zvuk stop
            AnimationController.animationControler.UgasiSlushanje();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            // zvuk stop
            AnimationController.animationControler.UgasiSlushanje();

            // presnimavanje
            AnimationController.animationControler.PustiIdle("everyPlayRecord");

            EveryPlayController.everyPlayController.SnimanjeDugme();
        }
        else if (imeObjekta == "BuyShopDugme")
        {
            ScreenFlowController.screenFlowController.UpaliBuyFullGame();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            ScreenFlowController.screenFlowController.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DiscountDugme")
        {
            ScreenFlowController.screenFlowController.UpaliSpecialOffer();
        }
        else if (imeObjekta == "TusAnimParrent")
        {
            ScreenFlowController.screenFlowController.KupanjeSoba();
        }
        else if (imeObjekta == "OptionsDugme")
        {
            // da se sakrije
            if (GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().getOptionsButtonState())
            {

                // Toggles the options button: closes it when it reports open, otherwise opens it.
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(false);
            }
            else
            {
                GameObject.Find("OptionsDugme").transform.GetComponent<OptionsButton>().OtvoriZatvoriOptionsDugme(true);
            }
        }
        else if (imeObjekta == "GalleryDugme")
        {
            ScreenShotKontroler.screenShotKontroler.Galerija();
        }
        else if (imeObjekta == "SkipDugme")
        {
            // SkipDugme only switches on the loader object.
            loader.SetActive(true);
        }
    }

    // uzima sliku ekrana preko kontrolera za screenshot
    void TakeScreenshot()
    {
        // Hands the capture to the screenshot controller singleton.
        ScreenShotKontroler.screenShotKontroler.Slikaj();
    }


    // da se odredi da li je mis md vise pomerio od sirine ekrana u neku od strana radi detekcije svajpa
    bool IspitivanjeSvajpa()
    {
        // Both axes use a fifth of the width. For example, with a width of 1000, a vertical move
        // of 250 pixels counts as a swipe and one of 150 does not.
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5)
        {
            return true;
        }

        return false;
    }

    // animacija pritiska i otpustanja dugmeta
    void AnimacijaDugmeta(string arg, int on)
    {
        // On a press (on == 0), the name is stored in pom and the pressed flag is set. Any other
        // value clears the flag on the object stored at the press and ignores arg.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
        }
    }

    // Logika za HUD
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitTouch;
        Ray ray = hudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);

        // Returns the name of the first HUD object within 30 units, or an empty string on a miss.
        if (Physics.Raycast(ray, out hitTouch, 30.0f))
        {
            return hitTouch.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    // logika za provere tashove za kolajder koji drzi stomak
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitTouch;
        Ray ray = mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);

        // No distance limit, unlike the HUD and stomach rays.
        if (Physics.Raycast(ray, out hitTouch))
        {
            return hitTouch.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    float ProveriPozStomaka(Vector3 tach)
    {
        RaycastHit hitTouch;
        Ray ray = scene3dControllerTutorial.mainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);

        if (Physics.Raycast(ray, out hitTouch, 30f))
        {
            // The world height of the hit point is compared with the per-scene threshold in
            // KlikNa3DObjekat.
            return hitTouch.point.y;
        }
        else
        {
            // 1000 marks a miss; any real hit height is expected to stay below 999.
            return 1000f;
        }
    }
}
