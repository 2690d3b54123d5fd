/*
 * Runs a Unity scene where the player drags a soap object and a shower object over a 3D model with
 * the mouse. Pressing on the collider named Sapunce makes the soap follow the cursor and spawn
 * prefab instances under the shared drzacPene holder. Pressing on TUSSS moves the shower and fades
 * the tint alpha of three materials. Update reads each press and release, raycasts through
 * HudCamera and Camera.main to pick HUD buttons or 3D colliders by name, and the flags PoceoSapun,
 * PoceoTus, drziPristisnuto and pratiGlavom choose which branch runs each frame. Releasing the
 * shower with no children left under drzacPene counts as washed, which writes PlayerPrefs and
 * reports progress; OnEnable resets per-visit state and OnDisable restores the tools.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TusiranjeSoba : MonoBehaviour
{
    /// <summary>
    /// Picks the soap reward threshold in Update: with this true the holder needs more than 35
    /// children, otherwise more than 20.
    /// </summary>
    public bool velikoKuceTusiranje;

    //[========= Unity Stvari =========]
    //LoaderZaSobu
    public GameObject LoaderZaSobuKupatilo;

    //Animacije
    public KontrolaAnimacijaTusiranje animacije;

    //3DModel
    public Transform Pozicija3DModel;
    /// <summary>
    /// Scale and rotation are written by PodesiModel from MainSetterController values chosen by the
    /// loaded scene index.
    /// </summary>
    public Transform Scale3DModela;
    public Transform Rotacija3DModela;
    /// <summary>
    /// Used only for the HUD raycast, which reaches 30 units; any hit there takes precedence over
    /// the 3D camera.
    /// </summary>
    public Camera HudCamera;
    /// <summary>
    /// Cached in Start; OnDisable calls SoundController.soundController directly instead of this
    /// field.
    /// </summary>
    SoundController zvuci;

    //Sapun i Tus
    public Transform SapunCeoTransform;
    /// <summary>
    /// Update picks an entry with Random.Range(0, 4), whose int upper bound is exclusive, so
    /// indices 0 to 3 are used and the array needs at least four entries, each with a child at
    /// index 0.
    /// </summary>
    public GameObject[] penaPrefab;
    /// <summary>
    /// Shown only while a shower drag is in progress; hidden in OnEnable and on release.
    /// </summary>
    public GameObject vodaTus;
    public Transform TusCeoTransform;
    /// <summary>
    /// Blend shape 0 follows the shower height during a drag and is reset to 0 in OnEnable,
    /// OnDisable and on release.
    /// </summary>
    public SkinnedMeshRenderer TusBlandShape;

    //Za klik zivu glavu
    string rez2dKamera = "";
    string rez3dKamera = "";
    /// <summary>
    /// True while a press on empty space is held, with the model not soaped and not ill; while
    /// true, Update steers the head toward the cursor.
    /// </summary>
    bool drziPristisnuto = false;

    //[========= Kod stvari =========]
    bool OnemoguciKlik;
    /// <summary>
    /// A press sets at most one of these two; Update tests PoceoSapun first.
    /// </summary>
    bool PoceoSapun;
    bool PoceoTus;
    /// <summary>
    /// Set when the soap leaves the spawn rectangle, which selects a fixed rotation; cleared
    /// whenever a new instance spawns.
    /// </summary>
    bool SundjerVan;

    Vector3 PozicijaMisPocetna;
    Vector3 PozicijaMisKrajnja;
    Vector3 PozicijaKlika;

    /// <summary>
    /// Captured in OnEnable and again at each press; restored on release and in OnDisable so the
    /// tools return to where the drag began.
    /// </summary>
    Vector3 pocetnaPozSapun;
    Vector3 pocetnaPozTus;

    /// <summary>
    /// Set when a soap release leaves at least one child under the holder, cleared when a shower
    /// release leaves none. While true, an empty press does not start head following and the hint
    /// logic prefers Hand2.
    /// </summary>
    bool nasapunjan;
    /// <summary>
    /// With minVisinaPena this bounds the vertical band where soap spawns instances: y must lie
    /// strictly between -22 and -3.5. PodesiModel writes -3.5 in every branch.
    /// </summary>
    float maxVisinaPena = -3.5f;

    float minVisinaPena = -22f;
    float granica = 0.5f;

    float Sirina;
    Quaternion pocetRot;

    /// <summary>
    /// World distance moved this frame, times 0.05, divided by deltaTime. For example, 2 units in a
    /// 0.02 s frame gives 0.05 * 2 / 0.02 = 5. Spawning requires a value above zero, so a
    /// stationary soap adds nothing.
    /// </summary>
    float brzinaKretanja;
    bool prekoGranice;

    public GameObject Hand1;
    public GameObject Hand2;
    /// <summary>
    /// 5 seconds before the first hint, then 11 seconds as the gap between later hints.
    /// </summary>
    float timeStep = 5f;
    /// <summary>
    /// Once PranjeOpran sets this, ActivateHand shows no hint until OnEnable clears it.
    /// </summary>
    bool washed = false;
    bool activateHand = false;

    /// <summary>
    /// Remembers the button pressed so the release animation clears that same object, even if the
    /// pointer moved to another button.
    /// </summary>
    string pom = "";

    /// <summary>
    /// Active when the saved cleanliness is below 5 at OnEnable. Both coin rewards require it
    /// active, and PranjeOpran hides it.
    /// </summary>
    public GameObject muve;

    //Achivements i chestovi
    public Material strokaMat;
    public Material strokaMatDedaGlava;
    public Material strokaMatDedaTelo; 
    public GameObject ProjektorStrokaDete; 
    public GameObject ProjektorStrokaDedaGlava;
    public GameObject ProjektorStrokaDedaTelo; 

    /// <summary>
    /// Counts frames the soap spends inside the spawn rectangle; an instance can spawn on every
    /// 10th such frame. It is never reset.
    /// </summary>
    int brojac;
    /// <summary>
    /// One-shot reward flags, together with dodajNovciceZaSapun, so each reward is given at most
    /// once per enable.
    /// </summary>
    bool dodatiNovcicZaTusiranje;

    /// <summary>
    /// Set by CekajPaPokreniPratiGlavom after a 0.3 s hold; it makes the next release play the
    /// end-of-follow idle.
    /// </summary>
    bool pratiGlavom;

    /// <summary>
    /// Placed per scene by PodesiModel; head following measures cursor offsets from its x and y.
    /// </summary>
    public Transform pozicijaUsta;

    bool dodajNovciceZaSapun;


    public bool VratiDaLiJensapunjan()
    {
        return nasapunjan;
    }

    void PodesiModelIKameru()
    {
        PodesiModel();
        PodesiKameruZaSobu();
    }

    /// <summary>
    /// Chooses model position, scale and mouth position by Application.loadedLevel. Any
    /// unrecognised index falls back to the baby values, and the rotation is the same for every
    /// scene.
    /// </summary>
    void PodesiModel()
    {
        int trenutniLevel = Application.loadedLevel;

        if (trenutniLevel == MainSetterController.babySanta_TusiranjeScene_Index)
        {
            Debug.Log("=======================================================================");
            Debug.Log("pozicijaUsta.position = MainSetterController.PozMainModelTusiranjeBaby;");
            maxVisinaPena = -3.5f;
            Pozicija3DModel.position = MainSetterController.PozMainModelTusiranjeBaby;

            Scale3DModela.localScale = MainSetterController.ScaleBabyTusiranjeSoba;
           
            pozicijaUsta.position = MainSetterController.pozicijaUstaSobaTusiranjeBaby;
        }
        else if (trenutniLevel == MainSetterController.boySanta_TusiranjeScene_Index)
        {

            Debug.Log("=======================================================================");
            Debug.Log("pozicijaUsta.position = MainSetterController.PozMainModelTusiranjeSobaBoy;");
            maxVisinaPena = -3.5f;
            Pozicija3DModel.position = MainSetterController.PozMainModelTusiranjeSobaBoy;

            Scale3DModela.localScale = MainSetterController.ScaleBoyTusiranjeSoba;
          
            pozicijaUsta.position = MainSetterController.pozicijaUstaSobaTusiranjeBoy;
        }
        else if (trenutniLevel == MainSetterController.manSanta_TusiranjeScene_Index)
        {
            maxVisinaPena = -3.5f;
            Pozicija3DModel.position = MainSetterController.PozMainModelTusiranjeSobaMan;
            Scale3DModela.localScale = MainSetterController.ScaleManTusiranjeSoba;
            pozicijaUsta.position = MainSetterController.pozicijaUstaSobaTusiranjeMan;
        }
        else if (trenutniLevel == MainSetterController.granpaSanta_TusiranjeScene_Index)
        {
            maxVisinaPena = -3.5f;
            Pozicija3DModel.position = MainSetterController.PozMainModelTusiranjeSobaGranpa;
            Scale3DModela.localScale = MainSetterController.ScaleGranpaTusiranjeSoba;
            pozicijaUsta.position = MainSetterController.pozicijaUstaSobaTusiranjeGranpa;
        }
        else//default
        {
            maxVisinaPena = -3.5f;
            Pozicija3DModel.position = MainSetterController.PozMainModelTusiranjeBaby;
            Scale3DModela.localScale = MainSetterController.ScaleBabyTusiranjeSoba;
            
            pozicijaUsta.position = MainSetterController.pozicijaUstaSobaTusiranjeBaby;
        }  
        Rotacija3DModela.eulerAngles = MainSetterController.RotacijaMainModelTusiranjeSoba;
    }

    void PodesiKameruZaSobu()
    {

    }

    /// <summary>
    /// Shows Hand2 when the shower object is active in the hierarchy and the model is soaped,
    /// otherwise Hand1. Nothing is shown once washed is set.
    /// </summary>
    void ActivateHand()
    {
        if (!washed)
        {
            if (TusCeoTransform.gameObject.activeInHierarchy && nasapunjan == true)
            {
                ActivateHand2();
            }
            else
            {
                ActivateHand1();
            }
        }
    }

    void DeactivateHands()
    {
        Hand1.SetActive(false);
        Hand2.SetActive(false);
    }
    void ActivateHand1()
    {
        Hand1.SetActive(true);
    }

    void ActivateHand2()
    {
        Hand2.SetActive(true);
    }

    /// <summary>
    /// Timeline from start: wait 5 s and show a hint, then repeat 7 s visible, hide, 11 s hidden,
    /// show. For example, hints appear at t=5, 23, 41 and hide at t=12, 30.
    /// </summary>
    IEnumerator ScheduleHandActivation()
    {
        timeStep = 5f;
        yield return new WaitForSeconds(timeStep);

        timeStep = 11f;

        ActivateHand();

        while (true)
        {
            yield return new WaitForSeconds(7f);

            DeactivateHands();

            yield return new WaitForSeconds(timeStep);

            ActivateHand();
        }
    }

    void DeactivateHandAndStopSchedule()
    {
        DeactivateHands();
        // Stopping by name matches the string-based StartCoroutine calls in OnEnable and on
        // release, so each press cancels the running schedule.
        StopCoroutine("ScheduleHandActivation");
    }


    /// <summary>
    /// Resets per-visit flags and hint state, places the model, and then sets the dirt visuals from
    /// the saved cleanliness value.
    /// </summary>
    void OnEnable()
    {
        washed = false;
        DeactivateHands();
        StartCoroutine("ScheduleHandActivation");


        dodatiNovcicZaTusiranje = false;
        dodajNovciceZaSapun = false;
        PoceoSapun = false;
        PoceoTus = false;
        vodaTus.SetActive(false);
        nasapunjan = false;
        SundjerVan = false;

        PodesiModelIKameru();


        // Start transforms are captured only after PodesiModel runs, so they reflect the current
        // scene layout.
        pocetnaPozSapun = SapunCeoTransform.position;
        pocetRot = SapunCeoTransform.rotation;


        pocetnaPozTus = TusCeoTransform.position;
        TusBlandShape.SetBlendShapeWeight(0, 0f);

        animacije.PustiIdle("ulaz");

        // PlayerPrefs.GetInt returns 0 for a missing key, which falls in the dirty branch below.
        int vrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce");

        Debug.Log("Vrednost Cistoce u Kupatilo Sceni " + vrednostCistoce);

        Color mojaStrokaColor = strokaMat.GetColor("_TintColor");

        if (vrednostCistoce < 5)
        {
            muve.SetActive(true);
            // Alpha is 1 - v*2*0.01; for example v=3 gives 1 - 0.06 = 0.94 and v=0 gives 1. Values
            // 5 and up take the else branch and get alpha 0.
            strokaMat.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, (1f - (vrednostCistoce * 2) * 0.01f)));
            strokaMatDedaGlava.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, (1f - (vrednostCistoce * 2) * 0.01f)));
            strokaMatDedaTelo.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, (1f - (vrednostCistoce * 2) * 0.01f)));
        }
        else
        {
            muve.SetActive(false);
            strokaMat.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));
            strokaMatDedaGlava.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));
            strokaMatDedaTelo.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));
        }


        // Picks which projectors are visible per scene; an unrecognised index leaves them as they
        // were.
        int trenutniLevel = Application.loadedLevel;

        if (trenutniLevel == MainSetterController.babySanta_TusiranjeScene_Index)
        {
            ProjektorStrokaDete.SetActive(true);
            ProjektorStrokaDedaGlava.SetActive(false);
            ProjektorStrokaDedaTelo.SetActive(false);
        }
        else if (trenutniLevel == MainSetterController.boySanta_TusiranjeScene_Index)
        {
            ProjektorStrokaDete.SetActive(true);
            ProjektorStrokaDedaGlava.SetActive(false);
            ProjektorStrokaDedaTelo.SetActive(false);
        }
        else if (trenutniLevel == MainSetterController.manSanta_TusiranjeScene_Index)
        {
            ProjektorStrokaDete.SetActive(false);
            ProjektorStrokaDedaGlava.SetActive(true);
            ProjektorStrokaDedaTelo.SetActive(true);
        }
        else if (trenutniLevel == MainSetterController.granpaSanta_TusiranjeScene_Index)
        {
            ProjektorStrokaDete.SetActive(false);
            ProjektorStrokaDedaGlava.SetActive(true);
            ProjektorStrokaDedaTelo.SetActive(true);
        }
    }

    void OnDisable()
    {
        PlayerPrefs.Save();

        // Destroy takes effect at the end of the frame, so childCount stays constant during the
        // loop and every child is visited. If the holder is null, only the soaped flag is cleared.
        if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene != null)
        {

            if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount > 0)
            {
                for (int i = 0; i < MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount; i++)
                {
                    if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.GetChild(i) != null)
                    {
                        Destroy(MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.GetChild(i).gameObject);
                    }
                }
            }
        }
        else
        {
            nasapunjan = false;
        }


        // Returns the soap and shower to the transforms captured at the last press or enable.
        SapunCeoTransform.position = pocetnaPozSapun;
        SapunCeoTransform.rotation = pocetRot;
        TusCeoTransform.position = pocetnaPozTus;
        TusBlandShape.SetBlendShapeWeight(0, 0f);

        if (Komunikacija.mainComunication != null)
        {
            Komunikacija.mainComunication.Reklame("Tus");
        }

        SoundController.soundController.ZaustaviSveZvuke();
    }


    void Start()
    {
        zvuci = SoundController.soundController;
        Sirina = Screen.width;
    }

    /// <summary>
    /// Each frame has three parts: move the active tool, handle Escape and press or release, then
    /// run effects for the current hold or drag.
    /// </summary>
    void Update()
    {
        if (PoceoSapun)
        {
            Vector3 PocetnaPos = SapunCeoTransform.position;

            // The cursor is projected at a fixed camera depth, and z is then forced to the soap's
            // fixed plane.
            Vector3 pozicijaMisa = (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 86.38271f)));

           float posX =  pozicijaMisa.x;

           float posY = pozicijaMisa.y;

            SapunCeoTransform.position = new Vector3(posX, posY, 66.29999f);

            Quaternion rotacija = Quaternion.Euler(90, 45, 0);

            // Outside the rectangle the soap snaps toward one fixed pose; inside it uses a left or
            // right pose split at x = 1. Lerp with 0.1 covers 10 percent of the remaining turn
            // each frame.
            if (SundjerVan)
            {
                Debug.Log("Van Lika SAm 1");
                rotacija = Quaternion.Euler(348.6f, 191.2015f, 90.00001f);
                
                
            }
            else if (SapunCeoTransform.position.x < 1f)
            {
                Debug.Log("Levo");
                rotacija = Quaternion.Euler(349.7001f, 199.9f, 102.6f);
            }
            else
            {
                Debug.Log("Desno");
                rotacija = Quaternion.Euler(341.4028f, 149.5203f, 98.85759f);
            }

            SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, rotacija, 0.1f);
        

            brzinaKretanja = (0.05f * Vector3.Distance(SapunCeoTransform.position, PocetnaPos)) / Time.deltaTime;

            Debug.Log("Sirina " + SapunCeoTransform.position.x);
            Debug.Log("Visina " + SapunCeoTransform.position.y);
            
            
            // The nested checks form the rectangle -4 < x < 6 and minVisinaPena < y <
            // maxVisinaPena. Leaving it on any side marks the soap outside and stops the loop
            // started at spawn time.
            if (SapunCeoTransform.position.x > -4f)
            {
                if (SapunCeoTransform.position.x < 6)
                {
                    if (SapunCeoTransform.position.y > minVisinaPena)
                    {
                        if (SapunCeoTransform.position.y < maxVisinaPena)
                        {
                            brojac++;

                            // For example, 30 moving frames inside the band from brojac = 0 reach
                            // 10, 20 and 30 and spawn three instances, as long as the holder has
                            // fewer than 100 children.
                            if (brojac % 10 == 0 && brzinaKretanja > 0f && MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount < 100)
                            {
                                SundjerVan = false;

                                GameObject pena;
                                int slucajnaPozZaPenu = Random.Range(0, 4);

                                // Placed at the soap's x and y on the holder's z, parented to the
                                // holder, and then shifted 8 units down.
                                pena = (Instantiate(penaPrefab[slucajnaPozZaPenu], new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.position.z), rotacija)) as GameObject;
                                pena.transform.parent = MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene;
                                pena.transform.position = new Vector3((pena.transform.position.x), (pena.transform.position.y - 8f), MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.transform.position.z);



                                float randomScale = Random.Range(3.5f, 4.5f);

                                // Each instance gets a uniform random scale between 3.5 and 4.5 on
                                // its first child.
                                pena.transform.GetChild(0).localScale = new Vector3(randomScale, randomScale, randomScale);

                                zvuci.PustiLoop(5);

                            }
                        }
                        else
                        {
                            SundjerVan = true;
                            zvuci.ZaustaviJedanZvuk(5);
                        }
                    }
                    else
                    {
                        SundjerVan = true;
                        zvuci.ZaustaviJedanZvuk(5);
                    }
                }
                else
                {
                    SundjerVan = true;
                    zvuci.ZaustaviJedanZvuk(5);
                }
            }
            else
            {
                SundjerVan = true;
                zvuci.ZaustaviJedanZvuk(5);
            }
        }
        else if (PoceoTus)
        {
            // The cursor is projected at another fixed depth and clamped to x in [-6, 6] and y in
            // [-3, 3] before moving the shower.
            Vector3 pozicijaMisa = (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 124.9336f)));


            float postaviX = pozicijaMisa.x;
            postaviX = Mathf.Clamp(postaviX, -6f, 6f);
            float postaviY = pozicijaMisa.y;
            postaviY = Mathf.Clamp(postaviY, -3f, 3f);

            // Maps y linearly to weight: y=-3 gives 100, y=0 gives 50 and y=3 gives 0, so a lower
            // shower gets a larger weight.
            float pomocnaPromenljiva = 100f - (3f + postaviY) * (100f / 6f);
            TusCeoTransform.position = new Vector3(postaviX, postaviY, 108.3f);
            TusBlandShape.SetBlendShapeWeight(0, pomocnaPromenljiva);

            Color mojaStrokaColor = strokaMat.GetColor("_TintColor");

            // Alpha moves 2 percent toward 0 each frame, so starting from 1 it is about 0.98^60 ≈
            // 0.30 after 60 frames. The other two materials lerp from strokaMat's already updated
            // value, so each frame they are one step further along.
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f), 0.02f));
            strokaMatDedaGlava.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f), 0.02f));
            strokaMatDedaTelo.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f), 0.02f));
        }


        // Escape first closes the Chartboost overlay, then an open share screen, and only when
        // neither is present leaves the room.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (GameObject.Find("7ShareSlikeEkran") != null && GameObject.Find("7ShareSlikeEkran").activeInHierarchy)
            {
                if (GameObject.Find("TakeScreenShotDrugeScene") != null)
                {
                    GameObject.Find("TakeScreenShotDrugeScene").SendMessage("UgasiShareEkran", "dsds");
                }
            }
            else
            {
                UpaliKupatiloSobu();
            }
        }

        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            // Any press hides the hints and stops their schedule; release restarts it.
            DeactivateHandAndStopSchedule();


            PozicijaMisPocetna = Input.mousePosition;

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            Debug.Log("---->GetMouseButtonDown");

            // Only when the HUD ray hits nothing are the 3D names checked for soap, shower or
            // empty space.
            if (rez2dKamera == "")
            {
                Debug.Log("---->rez2dKamera prazno");
                Debug.Log("---->rez3dKamera = " + rez3dKamera);

                if (rez3dKamera == "Sapunce")
                {
                    // Re-captures the start transform so release returns the soap to where this
                    // drag began.
                    pocetnaPozSapun = SapunCeoTransform.position;
                    pocetRot = SapunCeoTransform.rotation;
                    zvuci.ZaustaviSveZvuke();
                    PoceoSapun = true;
                    PoceoSapunF();
                }
                else if (rez3dKamera == "TUSSS")
                {
                    pocetnaPozTus = TusCeoTransform.position;
                    zvuci.ZaustaviSveZvuke();
                    PoceoTus = true;
                    PranjeKrece();
                    vodaTus.SetActive(true);
                    zvuci.PustiLoop(6);
                }
                else if (rez3dKamera == "" && !nasapunjan && !EnergyController.bolestanJe)
                {
                    StartCoroutine("CekajPaPokreniPratiGlavom");
                    drziPristisnuto = true;
                }
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            StartCoroutine("ScheduleHandActivation");

            PozicijaMisKrajnja = Input.mousePosition;
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
            Debug.Log("Mouse button up rez2dKamera2 = " + rez2dKameraUp);
            Debug.Log("Mouse button up rez3dKamera2 = " + rez3dKameraUp);

            drziPristisnuto = false;

            // Uses the name captured at press, so whatever was under the pointer when pressing
            // decides how the release is handled.
            if (rez2dKamera == "")
            {
                if (PoceoSapun)
                {
                    PoceoSapun = false;



                    SapunCeoTransform.position = pocetnaPozSapun;
                       
                    SapunCeoTransform.rotation = pocetRot;

                   // The model counts as soaped if any instance exists when the soap is released.
                   if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount >0)
                    {
                        nasapunjan = true;
                        animacije.PustiIdle("");
                    }

                    zvuci.ZaustaviJedanZvuk(5);

                    CancelInvoke("ProveriSapunZa4Sek");

                    animacije.PustiIdle("Zavrsio Sapun");
                }
                else if (PoceoTus)
                {
                    PoceoTus = false;
                    TusCeoTransform.position = pocetnaPozTus;
                    TusBlandShape.SetBlendShapeWeight(0, 0f);
                    vodaTus.SetActive(false);
                    zvuci.ZaustaviJedanZvuk(6);
                    
                    // Releasing the shower with no instances left completes the wash; otherwise
                    // the model returns to idle.
                    if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount <= 0)
                    {
                        nasapunjan = false;
                        PranjeOpran();
                    }
                    else
                    {
                        PranjeStao();
                        animacije.PustiIdle("PrekinuoTus");
                    }
                }
                else if (pratiGlavom && !EnergyController.bolestanJe)
                {
                    pratiGlavom = false;
                    animacije.PustiIdle("PratioGlavom");
                }
                else if (rez3dKamera == rez3dKameraUp)
                {
                    Debug.Log("Poziva klik na 3d objekat");
                    KlikNa3DObjekat(rez3dKameraUp);
                }
            }
            else
            {
                // The button action runs only when released over the pressed button, but the press
                // animation is cleared either way.
                if (rez2dKamera == rez2dKameraUp)
                {
                    KlikNa2DObjekat(rez2dKameraUp);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        if (drziPristisnuto)
        {
            // Offsets from mouth to cursor are scaled by 0.1 with x negated; for example, a cursor
            // 10 units right and 5 above gives (-1, 0.5).
            Vector2 pozJA = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 myPos = (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 117.5f)));
            Vector2 pozMis = new Vector2(myPos.x, myPos.y);

            Debug.Log("pozUsta : " + pozJA.x);
            Debug.Log("pozMis : " + pozMis.x);

            float x = pozMis.x - pozJA.x;
            float y = pozMis.y - pozJA.y;

            Debug.Log("X: " + x);
            Debug.Log("Y: " + y);

            animacije.StelujPracenjeGlavom(x * -0.1f, y * 0.1f);
        }
        else if (PoceoTus)
        {
           // Shower reward: given once, when the holder empties while flies are active.
           if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount <= 0 && muve.activeInHierarchy && dodatiNovcicZaTusiranje == false)
            {
                dodatiNovcicZaTusiranje = true;

                DodajNovcice();
            }
        }
        else if (PoceoSapun)
        {
            if (velikoKuceTusiranje)
            {
                // Soap reward: given once, when enough instances exist while flies are active.
                if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount > 35 && muve.activeInHierarchy && dodajNovciceZaSapun == false)
                {
                    dodajNovciceZaSapun = true;

                    DodajNovcice();
                }
            }
            else
            {
                if (MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount > 20 && muve.activeInHierarchy && dodajNovciceZaSapun == false)
                {
                    dodajNovciceZaSapun = true;

                    DodajNovcice();
                }
            }
        }
    }

    /// <summary>
    /// Clicks are blocked while zabranaKlika or bolestanJe is set; stomach and head react only when
    /// the holder has no children.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (!AnimationController.zabranaKlika && !EnergyController.bolestanJe)
        {
            if (imeObjekta == "LevoUvoColider")
            {
                animacije.KlikNaLevoUvo();
            }
            else if (imeObjekta == "DesnoUvoColider")
            {
                animacije.KlikNaDesnoUvo();
            }
            else if (imeObjekta == "StomakColider" && MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount ==0)
            {
                animacije.KlikNaStomak();
            }
            else if (imeObjekta == "GlavaColider" && MainModelController_Tusiranje.mainModelController_Tusiranje.drzacPene.childCount == 0)
            {
                Debug.Log("Poziva KlikNaGlavu");
                animacije.KlikNaGlavu();
            }
        }
    }

    /// <summary>
    /// Dispatches HUD button clicks by object name; unknown names do nothing.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CloseDuggme")
        {
            zvuci.PustiZvuk(0);
            UpaliKupatiloSobu();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            zvuci.PustiZvuk(0);
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            animacije.PustiIdle("");
            zvuci.PustiZvuk(76);
            GameObject.Find("TakeScreenShotDrugeScene").SendMessage("Slikaj");
        }
    }

    /// <summary>
    /// With on == 0 it stores arg and sets the pressed bool. Any other value ignores arg and clears
    /// the bool on the stored name.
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

    /// <summary>
    /// Returns the name of the first collider hit within 30 units of the HUD camera, or an empty
    /// string when there is no hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit tacnaPoz;
        Ray RayToScreen = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(RayToScreen, out tacnaPoz, 30f))
        {
            return tacnaPoz.transform.name.ToString();
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Same as the HUD raycast but through Camera.main with no distance limit.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit tacnaPoz;
        Ray RayToScreen = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(RayToScreen, out tacnaPoz))
        {
            return tacnaPoz.transform.name.ToString();
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Release clears drziPristisnuto, so a tap shorter than 0.3 s never starts head following.
    /// </summary>
    IEnumerator CekajPaPokreniPratiGlavom()
    {
        yield return new WaitForSeconds(0.3f);

        if (drziPristisnuto)
        {
            pratiGlavom = true;
            animacije.PokreniPracenjeGlavom();

            Debug.Log("Drzi Pritisnuto na Prazno");
        }
    }

    void PoceoSapunF()
    {
        animacije.SapunjaSe();
    }

    void PranjeKrece()
    {
        animacije.TusiraSe();
    }

    void PranjeStao()
    {
        animacije.PustiIdle("");
    }

    /// <summary>
    /// Completes a wash: cleanliness is set to 25, points rise by 25, dirt tint goes to 0, missions
    /// and achievements are reported and flies are hidden.
    /// </summary>
    void PranjeOpran()
    {
        animacije.PustiAnimRadujeSeZbogPranja();

        if (GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Achievement_bathing_time();
        }

        washed = true;
        DeactivateHands();

        PlayerPrefs.SetInt("trenutnaVrednostCistoce", 25);

        EnergyController.prljavJe = false;


        int trenutniPoeni = PlayerPrefs.GetInt("TrenutniPoeni");
        // For example, 40 saved points become 65.
        PlayerPrefs.SetInt("TrenutniPoeni", (trenutniPoeni + 25));
        //stavi vrednost strokeNaMat da bude 0
        Color mojaStrokaColor = strokaMat.GetColor("_TintColor");
        strokaMat.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));
        strokaMatDedaGlava.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));
        strokaMatDedaTelo.SetColor("_TintColor", new Color(mojaStrokaColor.r, mojaStrokaColor.g, mojaStrokaColor.b, 0f));

        if (MisijeGlavnaKontrola.kontrolaMisija != null)
        {
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(7, 1, 7);//ISPUNIO ZADATAK CISTOCA
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(29, 1, 29);//ISPUNIO ZADATAK OPRAO SE U KADI
        }

        if (GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Okupan();
        }



        muve.SetActive(false);
    }

    public GameObject novcic;

    public GameObject novcic2;

    public GameObject novcic3;

    public GameObject zvezdiceEfekat;

    /// <summary>
    /// Starts the coin sequence by name.
    /// </summary>
    void DodajNovcice()
    {
        StartCoroutine("DajNovcic", 0.1f);
    }



    /// <summary>
    /// Shows three coins 0.3 s apart, then sends a star effect toward the coin counter for each one
    /// while hiding it, and finally adds 10 coins and refreshes the display.
    /// </summary>
    IEnumerator DajNovcic(float time)
    {
        novcic.SetActive(true);
        zvuci.PustiZvuk(87);
        yield return new WaitForSeconds(.3f);
        novcic2.SetActive(true);
        zvuci.PustiZvuk(87);
        yield return new WaitForSeconds(.3f);
        novcic3.SetActive(true);
        zvuci.PustiZvuk(87);


        Transform holder = GameObject.Find("GrafikeCoinsHolderDugme").transform;

        Vector3 krajnjapoz = new Vector3(0, 0, 0);
        // The target is the last child of the last active child of the holder; if none are active
        // it stays at the origin.
        for (int k = 0; k < holder.childCount; k++)
        {
            if (holder.GetChild(k).gameObject.activeInHierarchy)
            {
                krajnjapoz = holder.GetChild(k).GetChild((holder.GetChild(k).childCount - 1)).transform.position;

            }
        }


        yield return new WaitForSeconds(0.1F);

        GameObject zvez = Instantiate(zvezdiceEfekat);
        if (zvez.GetComponent<KretanjeZvezdica>() != null)
        {
            zvez.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
        }

        novcic.SetActive(false);
        // Moving child 0 to x = 100 puts the hidden coin's child at a fixed spot while inactive.
        novcic.transform.GetChild(0).position = new Vector3(100f, 0, 0);

        yield return new WaitForSeconds(.3f);

        GameObject zvez1 = Instantiate(zvezdiceEfekat);
        if (zvez1.GetComponent<KretanjeZvezdica>() != null)
        {
            zvez1.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
        }

        novcic2.SetActive(false);
        novcic2.transform.GetChild(0).position = new Vector3(100f, 0, 0);

        yield return new WaitForSeconds(.3f);

        GameObject zvez2 = Instantiate(zvezdiceEfekat);
        if (zvez2.GetComponent<KretanjeZvezdica>() != null)
        {
            zvez2.GetComponent<KretanjeZvezdica>().target = krajnjapoz;
        }

        novcic3.SetActive(false);
        novcic3.transform.GetChild(0).position = new Vector3(100f, 0, 0);

        CoinsDiamondsController.IzmeniStanjeCoina(10);
        CoinsSetter.coinsSetter.OsveziBrojKoina();
    }

    /// <summary>
    /// Saves a marker string to PlayerPrefs and activates the loader that leaves this room.
    /// </summary>
    void UpaliKupatiloSobu()
    {
        PlayerPrefs.SetString("UsaoUSobuZaTusiranje", "ttttt");
        LoaderZaSobuKupatilo.SetActive(true);
    
    }
}
