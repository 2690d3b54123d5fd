/*
 * Drives the tutorial teeth-brushing screen. While it is enabled, the tutorial animation object
 * and the DugmiciUgasiti buttons are hidden and all sounds are stopped, and disabling it restores
 * them. Press and release pairs are resolved by name through the HUD camera raycast. Names
 * containing "Dugme" are treated as buttons, and any other name goes to the eye, head and mouth
 * handlers on animacijePranjeZuba. Leaving by CloseDugme or Escape sets
 * PalimKupatiloPoslePranjaZuba and switches to the bathroom, which reads that flag to skip its
 * Pisanje sequence.
 */
using UnityEngine;

public class PranjeZubaSobaTut : MonoBehaviour 
{
    public Camera HudCamera;
    string rez2dKamera;

    public GameObject[] DugmiciUgasiti;

    public ScreenFlowController kontrolaProtokaKrozEkrane;

    public SoundController kojiZvuk;
    public AnimationControllerTutorial kontrolaAnimacija;
    public KontrolaAnimacija_PranjeZubaTutorial animacijePranjeZuba;

    /// <summary>
    /// The flag is static, so it outlives this component. KupatiloSobaTut.OnEnable reads it, and it
    /// starts false for the first bathroom visit.
    /// </summary>
    public static bool PalimKupatiloPoslePranjaZuba=false;
    void OnEnable()
    {
        kontrolaAnimacija.ZaustaviCekanje(1);
        kontrolaAnimacija.gameObject.SetActive(false);
        kojiZvuk.ZaustaviSveZvuke();

        // Each element must be assigned, or the loop throws before the remaining buttons are
        // hidden.
        for (int i = 0; i < DugmiciUgasiti.Length; i++)
        {
            DugmiciUgasiti[i].SetActive(false);
        }
    }
    void OnDisable()
    {
        for (int i = 0; i < DugmiciUgasiti.Length; i++)
        {
            DugmiciUgasiti[i].SetActive(true);
        }
        kontrolaAnimacija.gameObject.SetActive(true);
    }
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
                 // Escape without an ad restores the buttons and sets the flag, and like
                 // CloseDugme it switches rooms.
                 for (int i = 0; i < DugmiciUgasiti.Length; i++)
                {
           
                    DugmiciUgasiti[i].SetActive(true);
                }
                PalimKupatiloPoslePranjaZuba = true;
                kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
            }
           
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string PomRez2d = RaycastFunct2DCamera(Input.mousePosition);
          
            // The single HUD raycast serves both kinds of object, and the name decides the
            // handler. For example, "CloseDugme" goes to KlikNa2DObjekat and
            // "LevoOkoKoliderZaKlik" goes to KlikNa3DObjekat.
            if (PomRez2d.Contains("Dugme"))
            {
                if (rez2dKamera == PomRez2d)
                {
                    KlikNa2DObjekat(PomRez2d);
                }
            }
            else
            {
                if (rez2dKamera == PomRez2d)
                {
                    KlikNa3DObjekat(PomRez2d);
                }            
            }
            // The release always un-presses the name stored at press time, even when no click was
            // accepted.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}
    void KlikNa3DObjekat(string imeObjekta)
    {
        
        if (imeObjekta == "DesnoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoUDesnoOko();
        }
        
        else if (imeObjekta == "LevoOkoKoliderZaKlik")
        {
            animacijePranjeZuba.BrknuoULevoOko();
        }
        
        else if (imeObjekta == "GlavaKoliderZaKlik")
        {
            animacijePranjeZuba.UdaracUGlavu();
        }
       
        else if (imeObjekta.Contains("UstaKol"))
        {
            animacijePranjeZuba.PipanjeUsta();
        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
       
        if (imeObjekta == "CloseDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            // The flag is set before the room switch, so it is already true whenever the
            // bathroom's OnEnable reads it during that switch.
            PalimKupatiloPoslePranjaZuba = true;
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
    }

    string pom = string.Empty;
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
        else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
        {
            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {

        RaycastHit hit;
        // The ray is cast from the HUD camera and checks 30 units for the first collider.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
