/*
 * Runs the level-up screen while it is active. Enabling it stops avatar animations and petting,
 * plays a timed chain of sound cues, and blocks taps for the first 4 or 8 seconds. Taps are read
 * in Update by raycasting from the HUD camera on press and on release. The pressed object's
 * Animator is driven through its "dugmePritisnuto" bool, and an ad request tagged "LevelUp" is
 * sent to the Komunikacija object when the screen is disabled.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranRaste : MonoBehaviour
{
    public PodesiAvataraKadNeRaste podesiAvataraKadNeRaste;

    public TextMesh LevelNumberLevelUpRasteDesnoTxt;
    public TextMesh NovacTekstRaste;
    public GameObject unlock1ButtonLevelUpRaste;
    public GameObject unlock2ButtonLevelUpRaste;
    public GameObject unlock3ButtonLevelUpRaste;
    public GameObject[] IkoniceLevelUpRaste1;
    public GameObject[] IkoniceLevelUpRaste2;
    public GameObject[] IkoniceLevelUpRaste3;

    public TextMesh LevelUpEkranRasteTekst1;
    public TextMesh LevelUpEkranRasteTekst2;
    public TextMesh LevelUpEkranRasteTekst3;

    public static LevelUpEkranRaste levelUpEkranRaste;
    bool mozeKlik;
    string rez2dKamera;

    /// <summary>
    /// Clears mozeKlik on every enable so taps stay blocked until OmoguciKlik is invoked. It then
    /// picks the short (4 s) or long (8 s) variant from the ScreenFlowController.RasteSad flag.
    /// </summary>
    void OnEnable()
    {
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);

        LivingRoom2DController.livingRoom2DController.PrekiniMazenjeZbogLevelUp();

        mozeKlik = false;
        // RasteSad is reset here, so only the first enable after the flag is raised gets the
        // 8-second delay and the extended sound chain; later enables get the 4-second variant.
        if (ScreenFlowController.RasteSad)
        {
            ScreenFlowController.RasteSad = false;
            Invoke("OmoguciKlik", 8f);
            StartCoroutine("PustiZvuk",true);
        }
        else
        {
            Invoke("OmoguciKlik", 4f);
            StartCoroutine("PustiZvuk",false);
        }
    }

    /// <summary>
    /// The message is sent only if an object named "Komunikacija" exists; otherwise disabling does
    /// nothing.
    /// </summary>
    void OnDisable()
    {
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("Reklame", "LevelUp");
    }

    /// <summary>
    /// The base waits add up to 0.1+0.6+0.9+0.1+0.25+0.3+0.15+0.6+1 = 4.0 s, matching the 4-second
    /// click delay. When drugiZvuk is true, three more cues follow at 2, 4 and 3 s, ending about 13
    /// s after enable.
    /// </summary>
    IEnumerator PustiZvuk(bool drugiZvuk)
    {
        yield return new WaitForSeconds(0.1f);
        SoundController.soundController.PustiZvuk(82);
        yield return new WaitForSeconds(0.6f);
        SoundController.soundController.PustiZvuk(70);
        yield return new WaitForSeconds(0.9f);
        SoundController.soundController.PustiZvuk(84);
        yield return new WaitForSeconds(0.1f);
        SoundController.soundController.PustiLoop(67);
        yield return new WaitForSeconds(0.25f);
        SoundController.soundController.PustiZvuk(85);
        yield return new WaitForSeconds(0.3f);
        SoundController.soundController.PustiLoop(83);
        yield return new WaitForSeconds(0.15f);
        SoundController.soundController.PustiZvuk(86);
        yield return new WaitForSeconds(0.6f);
        SoundController.soundController.PustiZvuk(66);
        yield return new WaitForSeconds(1f);
        SoundController.soundController.PustiZvuk(78);
        if (drugiZvuk)
        {
            yield return new WaitForSeconds(2f);
            SoundController.soundController.PustiZvuk(40);
            yield return new WaitForSeconds(4f);
            SoundController.soundController.PustiZvuk(36);
            yield return new WaitForSeconds(3f);
            SoundController.soundController.PustiZvuk(5);
        }
    }

    /// <summary>
    /// Called only through Invoke from OnEnable, after the 4 or 8 second delay.
    /// </summary>
    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }

    string pom = string.Empty;
    /// <summary>
    /// A tap counts only if press and release hit the same object name and clicks are already
    /// allowed. The release always calls AnimacijaDugmeta, so a pressed button is animated back up
    /// even when the tap is rejected.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //raycast da bi se izmerila pocetna pozicija dodira
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            //raycast da bi se izmerila krajnja pozicija dodira
            string rez = RaycastFunct2DCamera(Input.mousePosition);

            if (rez2dKamera == rez && mozeKlik)
                KlikNa2DObjekat(rez);

            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Clears the bedroom sleeping flag and the saved "OstavljenDaSpava" preference, so the avatar
    /// is no longer treated as asleep.
    /// </summary>
    void ProbudiPandu()
    {
        BedRoom2DController.spavaAvatar = false;
        PlayerPrefs.SetString("OstavljenDaSpava", "ne");
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
      
    }

    /// <summary>
    /// Sets LevelUpEkran.posleLevelUp before switching rooms, re-enables level increases through
    /// LevelController, then returns to the room shown before this screen.
    /// </summary>
    void SredePosleLevelUp()
    {
        LevelUpEkran.posleLevelUp = true;
        SoundController.soundController.PustiZvuk(0);
        LevelController.levelController.OmoguciPovecanjeLevela();
        ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
    }

    /// <summary>
    /// On press (on == 0) it remembers the hit name in pom. On release it uses pom rather than arg,
    /// so it resets the same object that was pressed. An empty or missing name, or an object
    /// without an Animator, is skipped.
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
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null )
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }

    }

    /// <summary>
    /// Casts up to 30 units from the HUD camera through the screen point and returns the hit
    /// transform's name, or string.Empty when nothing is hit.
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
