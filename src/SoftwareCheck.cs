/*
 * Runs an update-prompt dialog. Enabling it sets the animator's DijalogSpusten flag to true, and a
 * press and release on the same HUD object counts as a click. Both buttons set the flag back to
 * false and, one second later, ask Dialogs2DController to turn the dialogs off. The update button
 * first sends RazneFunkcije with "RateUS" to the object named Komunikacija.
 */
using UnityEngine;
using System.Collections;

public class SoftwareCheck : MonoBehaviour {

    public static bool proverioSad = false;
    string rez2dKamera;
    public Animator dijalogSlideAnim;

    void OnEnable()
    {
        ImaUpdate();
    }

	void ImaUpdate () 
    {
        dijalogSlideAnim.SetBool("DijalogSpusten",true);
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string PomRez2d = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == PomRez2d)
            {
                KlikNa2DObjekat(PomRez2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeUpdate")
        {
            // Clearing DijalogSpusten first lets the animator change state during the second
            // before UgasiDijalog turns the dialogs off.
            dijalogSlideAnim.SetBool("DijalogSpusten", false);
            StartCoroutine("UgasiDijalog");
        }
        else if (imeObjekta == "DugmeUpdateGame")
        {
            // The message is sent only when that object exists, and the dialog closes either way.
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            dijalogSlideAnim.SetBool("DijalogSpusten", false);
            StartCoroutine("UgasiDijalog");
        }
    }

    IEnumerator UgasiDijalog()
    {
        // UgasiDijaloge runs one second after the slide flag is cleared.
        yield return new WaitForSeconds(1f);
        Dialogs2DController.dialogs2DController.UgasiDijaloge();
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
        // The ray comes from the Scene2dController singleton's HudCamera, so that instance must
        // exist before the first click.
        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    string RaycastFunct3DCamera(Vector3 tach)
    {

        RaycastHit hit;
        // Camera.main is the first enabled camera tagged MainCamera.
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
