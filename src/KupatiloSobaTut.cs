/*
 * Runs the tutorial bathroom screen. On enable it places the panda model and the main camera at
 * the bathroom presets. It then either plays the timed Pisanje sequence, which lowers and raises a
 * sliding curtain and ends by handing off to the teeth-brushing flow, or just turns on the bedroom
 * button. The static PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba flag chooses between the two.
 * Update moves the curtain toward whichever end its two flags select, handles Escape, and turns a
 * mouse press and release into a click by matching the object names the raycasts hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;


public class KupatiloSobaTut : MonoBehaviour {
    public AnimationControllerTutorial animacije;
    public Transform Panda3DModel;
    public Transform Velicina3DModela;

    public Camera HudCamera;
    public Camera MainCamera;
    public EnergyControllerTutorial energije;

    public SoundController zvuci;
    public ScreenFlowController kontrolaProtokaKrozEkrane;

    public GameObject AktivnoDugmeZaSobu;
    public Transform zavesa;

    private string rez2dKamera;
    private string rez3dKamera;
    private bool OnemoguciKlik, 
                 drziPristisnuto;
    /// <summary>
    /// pisaTrenutno is true only while Pisanje waits out its 5.04 s, and it blocks every 2D click.
    /// Update moves the curtain only when exactly one of spustiZavesu and podigniZavesu is true.
    /// </summary>
    private bool pisaTrenutno,
                 spustiZavesu,
                 podigniZavesu;

    private Vector3 pocPozZavesa,
                 krajnjaPozZavesa;


    float Sirina;

    void PodesiModelIKameru()
    {
        PodesiModel();
        PodesiKameruZaSobu();
    }
    void PodesiModel()
    {
        // Pisanje moves the model to its own preset, and calling PodesiModel again afterwards puts
        // it back here.
        Panda3DModel.position = MainSetterController.PozMainModelKupatiloSoba;

         Velicina3DModela.localScale = MainSetterController.ScaleBabyKupatiloSoba;
        // Zeroing the rotation makes the model face the same way here whatever rotation it had
        // before.
        Velicina3DModela.eulerAngles = Vector3.zero;
    }
    void PodesiKameruZaSobu()
    {
        MainCamera.transform.localPosition = MainSetterController.PozKamereKupatiloSoba;
        MainCamera.fieldOfView = MainSetterController.fieldOfViewKamereKupatiloSoba;
        MainCamera.transform.eulerAngles = MainSetterController.RotacijaKamereKupatiloSoba;
    }
    void OnEnable()
    {
        // OnEnable runs on every entry to the room, so the sequence state and the curtain are
        // reset here first. Awake has already stored pocPozZavesa by this point.
        pisaTrenutno = false;
        PodesiModelIKameru();
        spustiZavesu = false;
        podigniZavesu = false;
        RenderSettings.ambientLight = Color.white;
        zavesa.position = pocPozZavesa;
        // This is the lowered end of the curtain, in world space. It is set before the first
        // Update that can move the curtain toward it.
        krajnjaPozZavesa = new Vector3(6.9f, 0, 0);
        AktivnoDugmeZaSobu.SetActive(true);
        // // if nased pranja zuba usla kaze da jos ne sme ovde od pocetka, vec posle pranja zuba
        if (!PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba)
        {
            UpaliPisanje();
        }
        else
        {
            kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca();
        }
    }
    void OnDisable()
    {
        pisaTrenutno = false;
        // Stopping by name works because Pisanje is started by name in UpaliPisanje.
        StopCoroutine("Pisanje");
        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
        zavesa.position = pocPozZavesa;

    }
    void Awake()
    {
        // The raised curtain position is taken from the scene placement. OnEnable, OnDisable and
        // Update return the curtain to it.
        pocPozZavesa = zavesa.position;
    }
    void Start()
    {
        Sirina = Screen.width;
    }

    void UpaliPraljaveZube()
    {
        kontrolaProtokaKrozEkrane.UpaliSveZaPranjeZuba();
    }

    void UpaliPisanje()
    {
        StartCoroutine("Pisanje");
    }
    /// <summary>
    /// Timeline: at 0 s the model switches to the Pisanje preset and the curtain starts lowering.
    /// At 5.04 s the model is restored and the curtain starts rising. At 6.84 s, after the 1.8 s
    /// wait in UpaliSveZaPrljaveZube, the teeth-brushing flow is turned on.
    /// </summary>
    IEnumerator Pisanje()
    {
        Debug.Log("********** Poceo PISANJE ************* ");
        Panda3DModel.position = MainSetterController.PozBabyKadaPisa;
        Velicina3DModela.localScale = MainSetterController.ScaleBabyPisa;
        animacije.Pisanje();
        spustiZavesu = true;
        podigniZavesu = false;
        animacije.ZaustaviCekanje(1);
        pisaTrenutno = true;
        energije.Pishkio(true);
        yield return new WaitForSeconds(5.04f);
        PodesiModel();
        spustiZavesu = false;
        podigniZavesu = true;
        pisaTrenutno = false;
        animacije.OlaksaoSe();
        StartCoroutine("UpaliSveZaPrljaveZube");
    }
    IEnumerator UpaliSveZaPrljaveZube()
    {
        animacije.ZaustaviCekanje(1);
        yield return new WaitForSeconds(1.8f);
        UpaliPraljaveZube();
    }
    void Update () 
    {
        // MoveTowards advances at most 15 units per second and never overshoots. For example, a
        // curtain 6 units from its target arrives in 0.4 s. The loop sound is requested on every
        // frame the curtain moves.
        if (spustiZavesu && !podigniZavesu)
        {
            zavesa.position = Vector3.MoveTowards(zavesa.position, krajnjaPozZavesa, Time.deltaTime * 15f);
            zvuci.PustiLoop(9);
        }
        else if ( !spustiZavesu && podigniZavesu)
        {
            zavesa.position = Vector3.MoveTowards(zavesa.position, pocPozZavesa, Time.deltaTime * 15f);
            zvuci.PustiLoop(9);
        }
        // MoveTowards lands exactly on the target, so the distance drops below 0.01 and the active
        // flag is cleared, which stops the motion. Because of the else-if, only the flag for the
        // end that was reached is cleared.
        if (Vector3.Distance(zavesa.position, krajnjaPozZavesa) < 0.01f)
        {
            spustiZavesu = false;
        }
        else if (Vector3.Distance(zavesa.position, pocPozZavesa) < 0.01f)
        {
            podigniZavesu = false;
        }
        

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
                if (!Dialogs2DController.aktivanDijalog)
                {
                    kontrolaProtokaKrozEkrane.PreskociTutorijal();
                }
            }
        }
        // A click is a press and a release over the same object. The press stores the names hit by
        // both cameras, and the release raycasts again and compares.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty )
            {
                // ovde ne radi nista toliko
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);    
            }
        }
        else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            string PomRez2d = RaycastFunct2DCamera(Input.mousePosition);
            string PomRez3d = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;
            // If the press hit no HUD object, the release counts as a 3D click only when the 3D
            // camera still hits the same name.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == PomRez3d)
                {
                    KlikNa3DObjekat(PomRez3d);
                }
            }
            else
            {
                // A HUD click counts only on the same button and not during Pisanje. The pressed
                // animation is released either way.
                if (rez2dKamera == PomRez2d && !pisaTrenutno)
                {
                    
                    KlikNa2DObjekat(PomRez2d);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
	}
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (!AnimationController.zabranaKlika && !EnergyController.bolestanJe)
        {
        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        // The click sound plays for every HUD click, before the name is checked.
        zvuci.PustiZvuk(0);
       
        if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "SkipDugme")
        {
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
        else if (imeObjekta == "ZubiCol" && !pisaTrenutno && !PranjeZubaSobaTut.PalimKupatiloPoslePranjaZuba)
        {
            Debug.Log("Upali Pranje Zuba");
            kontrolaProtokaKrozEkrane.PranjeZubaSoba();
        }
    }
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // pom keeps the pressed name, so the release un-presses the same object even if the
            // pointer moved off it.
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    string pom = string.Empty;
    /// <summary>
    /// Returns the transform name of the first collider within 30 units along the HUD camera ray,
    /// or an empty string if nothing is hit. Callers compare these names, so clickable objects are
    /// told apart only by name.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    string RaycastFunct3DCamera(Vector3 tach)
    {

        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
