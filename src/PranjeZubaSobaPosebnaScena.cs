/*
 * Handles input in the separate tooth-brushing room. A click counts only when press and release
 * raycast to the same object. Names containing "Dugme" go to the button handler (close, record,
 * screenshot), and other names go to the 3D handler, which triggers character reactions for eyes,
 * head and mouth. Escape dismisses Chartboost, closes an open share screen, or returns to the main
 * bathroom scene.
 */
using UnityEngine;

public class PranjeZubaSobaPosebnaScena : MonoBehaviour {

    public GameObject LoaderZaSobuKupatilo;
    public Camera HudCamera;
    public KontrolaAnimacija_PranjeZuba animacijePranjeZuba;

    /// <summary>
    /// Cached from the static SoundController in OnEnable.
    /// </summary>
    private SoundController kojiZvuk;

    string rez2dKamera;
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
                // If the share screen is open, Escape asks the screenshot object to close it
                // instead of leaving the room.
                if (GameObject.Find("7ShareSlikeEkran") != null && GameObject.Find("7ShareSlikeEkran").activeInHierarchy)
                {
                    if (GameObject.Find("TakeScreenShotDrugeScene") != null)
                    {
                        GameObject.Find("TakeScreenShotDrugeScene").SendMessage("UgasiShareEkran", "dsds");
                    }
                }
                else
                {
                    UpaliKupatiloGlavnaScena();
                }
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
                string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);

                // Routing uses a substring of the name; a miss yields an empty name, which falls
                // to the 3D branch and matches nothing there.
                if (rez2dKamera1.Contains("Dugme"))
                {
                    // Press and release must hit the same object, so dragging off a button cancels
                    // the click.
                    if (rez2dKamera == rez2dKamera1)
                    {
                        KlikNa2DObjekat(rez2dKamera1);
                    }
                }
                else
                {
                    if (rez2dKamera == rez2dKamera1)
                    {
                        KlikNa3DObjekat(rez2dKamera1);
                    }
                }

            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        if (imeObjekta == "CloseDugme")
        {
            kojiZvuk.PustiZvuk(0);

            UpaliKupatiloGlavnaScena();
        }
        else if (imeObjekta == "RecordVideosDugme")
        { 
            kojiZvuk.PustiZvuk(0);
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            // Puts the character into its idle animation before the screenshot message is sent.
            animacijePranjeZuba.PustiIdle();
            
            kojiZvuk.PustiZvuk(76);

            GameObject.Find("TakeScreenShotDrugeScene").SendMessage("Slikaj");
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

    void UpaliKupatiloGlavnaScena()
    {
        // Writes a value under this key before activating the loader that returns to the bathroom
        // scene.
        PlayerPrefs.SetString("UsaoUSobuZaPranjeZuba", "ttttt");

        LoaderZaSobuKupatilo.SetActive(true);
    }

    /// <summary>
    /// On press, stores the name and sets the pressed bool; on release, clears it on the stored
    /// name.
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
    /// Returns the name of the first collider within 30 units along the HUD camera ray, or an empty
    /// string.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 global = tach + Vector3.forward * 4.71f;
        Ray ray = HudCamera.ScreenPointToRay(global);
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

    void OnEnable()
    {
        kojiZvuk = SoundController.soundController;
    }

    void OnDisable()
    {

    }
}
