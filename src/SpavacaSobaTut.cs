/*
 * Runs the tutorial bedroom. On enable it places the panda and the tagged main camera at bedroom
 * presets and shows the room button. Clicking the lamp starts a timed sleep sequence that dims the
 * ambient light, blocks clicks, drives the sleep animations and energy, and then wakes the panda.
 * Clicking the lamp again after waking restores the light and, a second later, turns on
 * upaliNameYourPat. Press and release are paired by raycast names as in the other tutorial rooms,
 * and Escape or SkipDugme leaves the tutorial.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;
using UnityEngine.UI;

public class SpavacaSobaTut : MonoBehaviour 
{
    public AnimationControllerTutorial animacije;
    public Transform Panda3DModel;
    public Transform Velicina3DModela;

    public Camera HudCamera;
    public Camera MainCamera;
    public EnergyControllerTutorial energije;

    public SoundController zvuci;
    public ScreenFlowController kontrolaProtokaKrozEkrane;

    public GameObject AktivnoDugmeZaSobu;
    public GameObject zvezdiceSpavanje;
    

    string rez2dKamera, 
           rez3dKamera;

    /// <summary>
    /// OnemoguciKlik is true during the first two waits of Zaspi. UgasenoSvetlo is true from the
    /// start of sleep until the lamp is clicked again, and it picks the branch in KlikNaLampu.
    /// </summary>
    bool OnemoguciKlik,
         UgasenoSvetlo;

    float Sirina;

    /// <summary>
    /// At least two elements are required, because indices 0 and 1 are used directly.
    /// </summary>
    public GameObject[] bubbles;
    
    public GameObject upaliNameYourPat;
    
    void PodesiModelIKameru()
    {
        PodesiModel();
        PodesiKameruZaSobu();
    }
    void PodesiModel()
    {
        Panda3DModel.position = MainSetterController.PozMainModelSpavacaSobaBaby;
        
        Velicina3DModela.localScale = MainSetterController.ScaleBabySpavacaSoba;
        Velicina3DModela.eulerAngles = MainSetterController.RotacijaMainModelSpavacaSoba;
    }
    void PodesiKameruZaSobu()
    {
        // This moves the camera tagged MainCamera, not necessarily the MainCamera field used for
        // raycasts.
        Camera.main.transform.localPosition = MainSetterController.PozKamereSpavacaSoba;
        Camera.main.fieldOfView = MainSetterController.fieldOfViewKamereSpavacaSoba;
        Camera.main.transform.eulerAngles = MainSetterController.RotacijaKamereSpavacaSoba;
    }
    void OnEnable()
    {
        PodesiModelIKameru();
        // OnDisable can stop Zaspi before it clears OnemoguciKlik, so both flags are reset on
        // every entry to keep the room clickable.
        OnemoguciKlik = false;
        UgasenoSvetlo = false;
        // Palim dugme za ovu sobu
        AktivnoDugmeZaSobu.SetActive(true);
    }
    void OnDisable()
    {
        // This undoes the gray ambient light Zaspi sets, in case the room is left mid-sleep.
        RenderSettings.ambientLight = Color.white;
        StopCoroutine("Zaspi");
        StopCoroutine("ZaspiSam");
        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
     }
    void Awake () 
    {

    }
	// Use this for initialization
	void Start () 
    {
        Sirina = Screen.width;
	}


    // Update is called once per frame
    void Update () 
    {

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
                    Debug.Log("ugasi igricu iz Kuhinje");
                    kontrolaProtokaKrozEkrane.PreskociTutorijal();
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            StopCoroutine("ZaspiSam");

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez2dKamera == string.Empty )
            {
                // ovde ne radi nista
                
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);    
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string PomRez2d = RaycastFunct2DCamera(Input.mousePosition);
            string PomRez3d = RaycastFunct3DCamera(Input.mousePosition);
            // A release counts as a 3D click only when the press hit no HUD object and clicks are
            // not blocked. While blocked, a press on empty HUD space falls into the 2D branch,
            // where the empty name matches no button.
            if (rez2dKamera == string.Empty && !OnemoguciKlik)
            {
                if (rez3dKamera == PomRez3d)
                {
                    KlikNa3DObjekat(PomRez3d);
                }
            }
            else
            {
                if (rez2dKamera == PomRez2d)
                {
                    KlikNa2DObjekat(PomRez2d);
                }
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
	}
    void KlikNa3DObjekat(string imeObjekta)
    {
 

    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        // The lamp is ignored during sleep and while AnimationController.zabranaKlika is set.
        // SkipDugme has no such check.
        if (imeObjekta == "LampaCol" && !OnemoguciKlik)
        {
            if (!AnimationController.zabranaKlika)
            {
                Debug.Log("Kliknuo na lampu");
               
                KlikNaLampu();
            }
        }
        else if (imeObjekta == "SkipDugme")
        {
            zvuci.PustiZvuk(0);
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }


    }

    void KlikNaLampu()
    {
        // The first lamp click starts sleeping and hides both bubbles.
        if (!UgasenoSvetlo)
        {
            zvuci.PustiZvuk(16);
            StartCoroutine("Zaspi");
            
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
        }
        else
        {
            // This branch is reachable only after Zaspi clears OnemoguciKlik, 8.606 s after the
            // first click. Zaspi may still be in its last 2 s wait, so it is stopped and idle is
            // played here.
            zvuci.PustiZvuk(17);
            animacije.PustiIdle("sadsa");
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            StopCoroutine("Zaspi");
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
           
            StartCoroutine("NameYourPet");

        }
    }
    IEnumerator NameYourPet()
    {
        yield return new WaitForSeconds(1f);
        upaliNameYourPat.SetActive(true);
    }
    /// <summary>
    /// Timeline: at 0 s the light dims and clicks are blocked. At 4.166 s the sleep loop and energy
    /// update start. At 8.606 s the panda wakes, bubble 1 shows and clicks are unblocked. At 10.606
    /// s idle plays.
    /// </summary>
    IEnumerator Zaspi()
    {
        RenderSettings.ambientLight = Color.gray;
        UgasenoSvetlo = true;
        OnemoguciKlik = true;
        animacije.PripremaSpavanja();
        
        yield return new WaitForSeconds(4.166f);
        animacije.SpavaLoop();
        energije.SpavaTut();
        yield return new WaitForSeconds(4.44f);
        animacije.NaspavaoSe();
        bubbles[0].SetActive(false);
        bubbles[1].SetActive(true);
        OnemoguciKlik = false;

        yield return new WaitForSeconds(2f);
        animacije.PustiIdle("sadsa");
    }


    string pom = string.Empty;
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The pressed name is kept in pom so the release un-presses the same object.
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
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        // Returns the transform name of the first collider within 30 units along the HUD camera
        // ray, or an empty string if nothing is hit.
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
        // Uses the MainCamera field for 3D hits, with the same 30-unit range.
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
