/*
 * Handles the single record icon and button of a second scene. It shares
 * EveryPlayController.snimaSe as its state, so a recording started in one scene shows as active
 * here. Unlike the start scene's controller, SnimanjeDugme toggles recording directly on this
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class EveryPlayKontrolaDrugeScene : MonoBehaviour {

    //Animatori za Ikone na ekranu u pocetnoj sceni

    public Animator recordIcoPranjeZuba;

    public GameObject recordDugmePranjeZuba;

 


    //Skripte u ovoj sceni


    public xmlParserDrugeScene xml;


    //Imena klipova koji se render-uju

    private string[] NaziviKlipova = new string[] { "My Talking Charlie - the cutest dog ever!!", "My Talking Dog 2 - playing this game all day long!", "I enjoy playing with Charlie!! He is just awesome!", "My new favorite virtual pet is My talking Dog Charlie!" };


    void Awake() {
    }
    public void OsveziStanjeEveryPlay() {

            // The button is hidden unconditionally; only the icon reflects the recording state.
            recordDugmePranjeZuba.SetActive(false);

    }

	private void Start () {

        OsveziStanjeEveryPlay();

        // Reads the static flag from the other controller's class, so this works even when no
        // EveryPlayController is present in this scene.
        if (EveryPlayController.snimaSe)
        {
            recordIcoPranjeZuba.SetBool("snima", true);

        }
        else
        {
            recordIcoPranjeZuba.SetBool("snima", false);
        }
	}

    public void UpaliloSeDugme()
    {
        if (EveryPlayController.snimaSe)
        {
            recordIcoPranjeZuba.SetBool("snima", true);
        }
        else
        {
            recordIcoPranjeZuba.SetBool("snima", false);
        }
    }

    public void SnimanjeDugme()
    {
        // Toggle: with snimaSe true the press stops recording, otherwise it starts it.
        if (EveryPlayController.snimaSe)
        {

            ZaustaviSnimanje();

        }
        else
        {
            PokreniSnimanje();
        }
    }

    public void PokreniSnimanje()
    {
        EveryPlayController.snimaSe = true;

        recordIcoPranjeZuba.SetBool("snima", true);

    }

   public void ZaustaviSnimanje()
    {
        // Tells Komunikacija to run OnemoguciResume before the flag is cleared, and only when that
        // object can be found by name.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        }

       EveryPlayController.snimaSe = false;


       recordIcoPranjeZuba.SetBool("snima", false);

    }

}
