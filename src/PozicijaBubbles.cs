/*
 * Places this bubble each time it is enabled. It uses the saved panda size and whichever room
 * controller is active to pick a stored local position and a scale, then starts a short delayed
 * bubble sound loop. Every frame it also turns mouse presses into clicks. A raycast from the HUD
 * camera records the object name at press, and only a release over the same name passes that name
 * to the dispatcher, which opens the matching screen.
 */
using UnityEngine;
using System.Collections;

public class PozicijaBubbles : MonoBehaviour {

    private float razlika;
    private float xPozicijaBubble;
    private string rez2dKamera = string.Empty;

    void OnDisable()
    {
        // Stops the delayed sound coroutine by the same string name OnEnable starts it with, so a
        // bubble disabled within the delay does not begin the loop.
        StopCoroutine("UpaliZvukBuube");
    }

    void OnEnable()
    {

        Vector3 novaPozicija = new Vector3(0, 0, 0);
        Vector3 NovaSkala = new Vector3(1, 1, 1); ;

        int zaSwigjet = 0;
        // Defaults to 1 when no size is saved; this value becomes the tens digit of the key below.
        int velicinaPanda = PlayerPrefs.GetInt("VelicinaPande", 1);

        //promenljiva za postavljanje bubble u odnosu na trenutni tip pande i u odnosu na trenutnu lokaciju
        zaSwigjet = velicinaPanda * 10;

        // Rooms are checked in this order, and the first active one adds its units digit: living
        // 1, kitchen 2, bath 3, bedroom 4. For example, size 2 in the kitchen gives 20 + 2 = 22,
        // the Boy kitchen position. If no room is active, the key stays a multiple of ten and the
        // scale stays (1, 1, 1).
        if (LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)
        {
            zaSwigjet = zaSwigjet + 1;
            // A negative x scale mirrors the bubble horizontally.
            NovaSkala = new Vector3(-0.5f, 0.5f, 1f);
        }
        else if (KitchenRoom2DController.kitchenRoom2DController.gameObject.activeInHierarchy)
        {
            zaSwigjet = zaSwigjet + 2;
            NovaSkala = new Vector3(-0.5f, 0.5f, 1f);
        }
        else if (BathRoom2DController.bathRoom2DController.gameObject.activeInHierarchy)
        {
            zaSwigjet = zaSwigjet + 3;

            // Only in the bath does the flip depend on size; sizes above 2 keep the bubble
            // unmirrored.
            if (velicinaPanda > 2)
                NovaSkala = new Vector3(0.5f, 0.5f, 1f);
            else
                NovaSkala = new Vector3(-0.5f, 0.5f, 1f);
        }

        else if (BedRoom2DController.bedRoom2DController.gameObject.activeInHierarchy)
        {
            zaSwigjet = zaSwigjet + 4;
            NovaSkala = new Vector3(0.5f, 0.5f, 1f);
        }


        // Keys outside these sixteen cases, such as 10 when no room is active or a saved size
        // above 4, fall to the default Baby living-room position.
        switch (zaSwigjet)
        {
            case 11:
                novaPozicija = MainSetterController.pozicijaBubblesBabyDnevnaSoba;

                break;
            case 12:
                novaPozicija = MainSetterController.pozicijaBubblesBabyKuhinja;

                break;
            case 13:
                novaPozicija = MainSetterController.pozicijaBubblesBabyKupatilo;

                break;
            case 14:
                novaPozicija = MainSetterController.pozicijaBubblesBabySpavaca;

                break;
            case 21:
                novaPozicija = MainSetterController.pozicijaBubblesBoyDnevnaSoba;

                break;
            case 22:
                novaPozicija = MainSetterController.pozicijaBubblesBoyKuhinja;

                break;
            case 23:
                novaPozicija = MainSetterController.pozicijaBubblesBoyKupatilo;

                break;
            case 24:
                novaPozicija = MainSetterController.pozicijaBubblesBoySpavaca;

                break;
            case 31:
                novaPozicija = MainSetterController.pozicijaBubblesManDnevnaSoba;

                break;
            case 32:
                novaPozicija = MainSetterController.pozicijaBubblesManKuhinja;

                break;
            case 33:
                novaPozicija = MainSetterController.pozicijaBubblesManKupatilo;

                break;
            case 34:
                novaPozicija = MainSetterController.pozicijaBubblesManSpavaca;

                break;
            case 41:
                novaPozicija = MainSetterController.pozicijaBubblesGranpaDnevnaSoba;

                break;
            case 42:
                novaPozicija = MainSetterController.pozicijaBubblesGranpaKuhinja;

                break;
            case 43:
                novaPozicija = MainSetterController.pozicijaBubblesGranpaKupatilo;

                break;
            case 44:
                novaPozicija = MainSetterController.pozicijaBubblesGranpaSpavaca;

                break;
            default:
                novaPozicija = MainSetterController.pozicijaBubblesBabyDnevnaSoba;

                break;
        }

        transform.localPosition = novaPozicija;
        transform.localScale = NovaSkala;

        //ovu skript se pokrece za svaku bubble, cak i za ono koje vec postoje iza , a ono nemaju decu i onda se pojavi greska
        if (transform.GetChild(0).GetChild(0).childCount > 0) 
        {
            // The icon's x scale takes the bubble's sign, so on a mirrored bubble the two
            // negatives cancel and the icon reads normally.
            if (NovaSkala.x > 0)
                transform.GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector3(1.5f, 1.5f, 1f);
            else
                transform.GetChild(0).GetChild(0).GetChild(0).transform.localScale = new Vector3(-1.5f, 1.5f, 1f);
        }

        StartCoroutine("UpaliZvukBuube");
    }

    IEnumerator UpaliZvukBuube()
    {
        yield return new WaitForSeconds(.2f);
        // Skips the sound if the bubble was hidden during the 0.2 s wait.
        if(gameObject.activeInHierarchy)
        SoundController.soundController.PustiLoop((int)SoundController.sveTeme.BUBBLE_SOUND);       //Zvuk uvek boju nista strasno
    }


    void Update()
    {

        //pun deo-klik za svaki dugme u miniGames
        if (Input.GetMouseButtonDown(0))
        {
            // Remembers what was under the pointer at press; an empty string means nothing was
            // hit.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string trenutniVoice2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // A press and release over different objects is not a click. When both miss, the empty
            // names match, but the dispatcher ignores an empty name.
            if (rez2dKamera == trenutniVoice2dKamera)
            {
                //ovde se okida tacno nesto za svaki dijalog
                KlikNa2DObjekat(trenutniVoice2dKamera);
            }
        }
    }


    //ono sto se izvsava za svaki dialog
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Unlisted names do nothing.
        if (imeObjekta == "IcoKuhinjaBubble")
        {
            ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "IcoKupatiloBubble")
        {
            ScreenFlowController.screenFlowController.KupanjeSoba();
        }
        else if (imeObjekta == "IcoBolestanBuuble")
        {
            ScreenFlowController.screenFlowController.UpaliFrizider();
        }
        else if (imeObjekta == "IcoPrljaviZubiBubble")
        {
            ScreenFlowController.screenFlowController.PranjeZubaSoba();
        }
        else if (imeObjekta == "IcoSmorenBubble")
        {
            ScreenFlowController.screenFlowController.UpaliMiniGames();
        }
        else if (imeObjekta == "IcoKlonjaBubble")
        {
            ScreenFlowController.screenFlowController.UpaliSobuKlonja();
        }
    }



    //raycast za pun 2d deo
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray2dKamera = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        // Casts up to 30 units and returns the hit object's name, or an empty string on a miss.
        if (Physics.Raycast(ray2dKamera, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
