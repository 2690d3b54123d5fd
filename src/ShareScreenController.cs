/*
 * Runs a gallery and share screen for photos saved as Photo0{n}.png in the persistent data folder,
 * where n runs from 0 up to the index stored in PlayerPrefs under "brojka". When enabled, it shows
 * the newest photo below that index. Arrow clicks then step through the remaining files, wrapping
 * at either end: each photo loads into whichever of two image quads is hidden, then both animators
 * play the slide. Update turns a mouse press and release over the same HUD-camera object into a
 * click, which is dispatched by object name to navigation, deletion or a share coroutine. Sharing
 * sends the shown photo's path by SendMessage to a scene object named "Komunikacija".
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ShareScreenController : MonoBehaviour
{
    /// <summary>
    /// Name of the object under the pointer at press time; the release counts as a click only if
    /// its raycast returns the same name.
    /// </summary>
    private string rez2dKamera;

    /// <summary>
    /// Highest photo index, read from PlayerPrefs in OnEnable; every file search is bounded by it
    /// from above and by 0 from below.
    /// </summary>
    private int brojka;

    public Material matGlavni1;
    public Material matGlavni2;
    public Animator anim1Slika;
    public Animator anim2Slika;

    public GameObject slika1;
    public GameObject slika2;

    public static ShareScreenController shareScreenController = null;

    /// <summary>
    /// True while slika1 counts as the visible quad; each successful step loads into the other quad
    /// and then flips this flag.
    /// </summary>
    private bool prikazanPrimarni = true;

    /// <summary>
    /// Index n of the photo treated as shown; delete and every share coroutine build their file
    /// path from it.
    /// </summary>
    private int trenutnoPrikazan;

    public GameObject StrelicaLevo;
    public GameObject StrelicaDesno;

    /// <summary>
    /// Path handed to the share receiver, set by a share coroutine before its delay.
    /// </summary>
    private string putanjaZaSerovanje = string.Empty;

    private Komunikacija kom;

    private void Start()
    {
    }

    /// <summary>
    /// Removes the frost overlay that OnEnable puts up, and only while the HUD camera is active.
    /// </summary>
    private void OnDisable()
    {
        if (Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
        {
            Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().SkloniFrostInstant();
        }
    }

    /// <summary>
    /// Name recorded on press; the release branch of AnimacijaDugmeta uses it rather than its own
    /// argument, so the button that was pressed is the one released.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Texture currently loaded for each quad, kept so it can be destroyed when that quad gets a
    /// new one.
    /// </summary>
    private Texture2D tekstura1;
    private Texture2D tekstura2;

    /// <summary>
    /// One-shot static flag: the first share while it is set clears it and reports a selfie share
    /// to AchCounter.
    /// </summary>
    public static bool posleSelfija = false;

    private void OnEnable()
    {
        if (Scene2dController.scene2DController.HudCamera.gameObject.activeInHierarchy)
        {
            Scene2dController.scene2DController.HudCamera.GetComponent<FrostAnimation>().PrikaziFrostInstant();
        }
        // Looked up by name; kom stays null when the object is absent, and the screen-open event
        // is then not logged.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        if (kom != null)
        {
            kom.LogujFlurryDogadjaj("ScreenShotEkran");
        }
        // Each opening starts with slika1 counted as the visible quad.
        prikazanPrimarni = true;
        brojka = PlayerPrefs.GetInt("brojka");
        trenutnoPrikazan = brojka;

        int tren = brojka;
        string putanjaNew = string.Empty;

        // Search starts one below brojka and walks down to 0. For example, with brojka 5 and only
        // Photo01.png and Photo03.png present, it checks 4, then finds 3 and stops.
        int i = brojka - 1;
        Debug.Log("I: " + i);
        bool nasao = false;
        while (nasao == false && i >-1)
        {
            string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + i.ToString() + ".png";
            if (File.Exists(path))
            {
                nasao = true;
                tren = i;
                putanjaNew = path;
                Debug.Log("Nasao sliku sa brojem: " + tren);
            }
            else
            {
                Debug.Log("NIJE Nasao sliku sa brojem: " + tren);
            }
            i--;
        }

        // Arrows are shown as soon as one photo is found; ProveriKolikoSlikaIma hides them after a
        // step if fewer than two remain.
        if (nasao == true)
        {
            // Passing false loads into slika2 and matGlavni2, the quad opposite the one
            // prikazanPrimarni marks as visible.
            PromeniMaterijal(putanjaNew, false);
            StrelicaLevo.SetActive(true);
            StrelicaDesno.SetActive(true);
        }
        else
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }
    }

    /// <summary>
    /// Counts existing photos from brojka down to 0 inclusive. Fewer than two hides both arrows,
    /// and none at all sends the flow back to the previous room. It only ever hides the arrows,
    /// never shows them.
    /// </summary>
    private void ProveriKolikoSlikaIma()
    {
        int itb = PlayerPrefs.GetInt("brojka");
        int brojSlika = 0;
        for (int i = itb; i > -1; i--)
        {
            string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + i.ToString() + ".png";
            if (File.Exists(path))
            {
                brojSlika++;
            }
        }

        if (brojSlika < 2)
        {
            StrelicaLevo.SetActive(false);
            StrelicaDesno.SetActive(false);
        }

        if (brojSlika == 0)
        {
            ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
        }
    }

    /// <summary>
    /// Reads the PNG bytes into a new texture and puts it on one quad: primarni true means slika1
    /// with matGlavni1, false means slika2 with matGlavni2. File.ReadAllBytes throws on a missing
    /// file, so each caller passes only a path it has just checked with File.Exists.
    /// </summary>
    private void PromeniMaterijal(string putanjaNew, bool primarni)
    {
        Debug.Log("Putanja do slike: " + putanjaNew);

        Texture2D nekaTex = null;

        byte[] fileData = File.ReadAllBytes(putanjaNew);

        // The 2x2 size is a placeholder; LoadImage resizes the texture to the image's own
        // dimensions.
        nekaTex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        nekaTex.LoadImage(fileData);

        int sirinaSlike = nekaTex.width;
        int visinaSlike = nekaTex.height;

        float odnosSirineIVis = ((float)(sirinaSlike)) / ((float)(visinaSlike));

        if (primarni)
        {
            // Width follows the shared ScreenShotKontroler.odnosShareSlika ratio with height fixed
            // at 6; a ratio of 0.75 gives a 4.5 by 6 quad.
            slika1.transform.localScale = new Vector3(6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
            matGlavni1.mainTexture = nekaTex;
            // Destroying the replaced texture frees it; without this, every step would leave
            // another texture in memory.
            if (tekstura1 != null) Destroy(tekstura1);
            tekstura1 = nekaTex;
        }
        else
        {
            slika2.transform.localScale = new Vector3(6f * ScreenShotKontroler.odnosShareSlika, 6f, 0.1f);
            matGlavni2.mainTexture = nekaTex;
            if (tekstura2 != null) Destroy(tekstura2);
            tekstura2 = nekaTex;
        }
    }

    /// <summary>
    /// Steps to the next lower existing index, wrapping to the highest when none is lower. For
    /// example, with brojka 5 and files 1, 3 and 5: from 3 it shows 1. From 1, the first loop finds
    /// nothing, so the second scans 5, 4 and so on, and shows 5.
    /// </summary>
    private void PomeriLevo()
    {
        int tren = trenutnoPrikazan;
        string putanjaNew = string.Empty;

        int i = trenutnoPrikazan - 1;
        bool nasao = false;
        while (nasao == false && i > -1)
        {
            string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + i.ToString() + ".png";
            if (File.Exists(path))
            {
                nasao = true;
                tren = i;
                putanjaNew = path;
            }

            i--;
        }

        if (nasao == true)
        {
            trenutnoPrikazan = tren;
            // The new photo goes into the hidden quad so the slide animation can bring it in.
            PromeniMaterijal(putanjaNew, !prikazanPrimarni);
        }
        else
        {
            int nista = brojka;
            string putanjaNiz = string.Empty;

            // The wrap search starts at brojka itself and skips the current index, so after a
            // delete the removed index is never picked.
            int j = brojka;
            bool nasaoNova = false;
            while (nasaoNova == false && j > -1)
            {
                string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + j.ToString() + ".png";
                if (File.Exists(path) && j != trenutnoPrikazan)
                {
                    nasaoNova = true;
                    nista = j;
                    putanjaNiz = path;
                }

                j--;
            }

            if (nasaoNova == true)
            {
                nasao = true;
                trenutnoPrikazan = nista;
                PromeniMaterijal(putanjaNiz, !prikazanPrimarni);
            }
            else
            {
                // No other photo exists, so both arrows are hidden and no slot swap or animation
                // happens.
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }

        // Slots are swapped and both animators triggered only after a successful load, which keeps
        // the two quads in step.
        if (nasao == true)
        {
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiLevo");
            anim2Slika.SetTrigger("idiLevo");
        }

        // Re-counts after every step so the arrows and the exit reflect deletions.
        ProveriKolikoSlikaIma();
    }

    /// <summary>
    /// Mirror of PomeriLevo: steps to the next higher index up to brojka, or wraps by scanning
    /// upward from 0 while skipping the current index. With files 1, 3 and 5, stepping from 5 wraps
    /// to 1.
    /// </summary>
    private void PomeriDesno()
    {
        int tren = trenutnoPrikazan;
        string putanjaNew = string.Empty;

        int i = trenutnoPrikazan + 1;
        bool nasao = false;
        while (nasao == false && i < brojka + 1)
        {
            string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + i.ToString() + ".png";
            if (File.Exists(path))
            {
                nasao = true;
                tren = i;
                putanjaNew = path;
            }

            i++;
        }

        if (nasao == true)
        {
            trenutnoPrikazan = tren;
            PromeniMaterijal(putanjaNew, !prikazanPrimarni);
        }
        else 
        {
            int nista = 0;
            string putanjaNiz = string.Empty;

            int j = 0;
            bool nasaoNova = false;
            while (nasaoNova == false && j < brojka + 1)
            {
                string path = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + j.ToString() + ".png";
                if (File.Exists(path) && j != trenutnoPrikazan)
                {
                    nasaoNova = true;
                    nista = j;
                    putanjaNiz = path;
                }

                j++;
            }

            if (nasaoNova == true)
            {
                nasao = true;
                trenutnoPrikazan = nista;
                PromeniMaterijal(putanjaNiz, !prikazanPrimarni);
            }
            else 
            {
                StrelicaLevo.SetActive(false);
                StrelicaDesno.SetActive(false);
            }
        }

        if (nasao == true)
        {
            prikazanPrimarni = !prikazanPrimarni;

            anim1Slika.SetTrigger("idiDesno");
            anim2Slika.SetTrigger("idiDesno");
        }

        ProveriKolikoSlikaIma();
    }

    private void Update()
    {
        // Escape first dismisses an open Chartboost view through Komunikacija, and leaves the
        // screen only when none is open.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
            }
        }

        // A press that starts on one object and ends on another is not a click, but the pressed
        // button's animation is still released.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezdrugi2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rezdrugi2dKamera)
            {
                KlikNa2DObjekat(rezdrugi2dKamera);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    /// <summary>
    /// Copies the shown photo beside itself with the .igo extension the first time; the existence
    /// check matters because File.Copy without overwrite throws on an existing target. The path
    /// sent afterwards is still the .png one.
    /// </summary>
    private IEnumerator ShareSlikeStaroInstagram()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        string konacna = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".igo";
        if (File.Exists(konacna) == false)
        {
            File.Copy(putanjaPrikazane, konacna);
        }

        putanjaZaSerovanje = putanjaPrikazane;

        // The message goes out half a second after the click; if this object is deactivated in
        // that time, the coroutine stops and nothing is sent.
        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("InstagramShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// Same flow as the Instagram share without the copy; the share coroutines differ only in the
    /// message name sent to Komunikacija.
    /// </summary>
    private IEnumerator ShareSlikeStaroTwitter()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TwitterShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroFace()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("FaceShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroTumbrl()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("TumbrlShareSlike", putanjaZaSerovanje);
        }
    }

    private IEnumerator ShareSlikeStaroDefault()
    {
        string putanjaPrikazane = Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png";
        putanjaZaSerovanje = putanjaPrikazane;

        yield return new WaitForSeconds(0.5f);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("DefaultShareSlike", putanjaZaSerovanje);
        }
    }

    /// <summary>
    /// With on 0 (press), stores arg in pom and sets the "dugmePritisnuto" bool on that object's
    /// Animator. Any other value clears the bool on the object named in pom. Objects without an
    /// Animator are skipped.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Casts up to 30 units through the HUD camera at the pointer and returns the hit transform's
    /// name, or an empty string on a miss. It uses 3D Physics, so only objects with 3D colliders
    /// can be hit.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray rey = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(rey, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Dispatches a click by exact object name, and unknown names do nothing. Every handled button
    /// plays sound 0 first.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "StrelicaLevoDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            PomeriLevo();
        }
        else if (imeObjekta == "StrelicaDesnoDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            PomeriDesno();
        }
        else if (imeObjekta == "xDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
        }
        else if (imeObjekta == "DeleteDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            // The file is deleted before PomeriLevo runs. That call shows the next lower photo or
            // wraps, and its ProveriKolikoSlikaIma leaves the screen when no photo remains.
            File.Delete(Application.persistentDataPath + "/MyTalkingPanda/Photo0" + trenutnoPrikazan.ToString() + ".png");
            PomeriLevo();
        }
        else if (imeObjekta == "InstagramDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            // Starting a coroutine by string requires the string to match the coroutine method
            // name exactly.
            StartCoroutine("ShareSlikeStaroInstagram");

            // Reports progress on mission P1Z8 with arguments 1 and 3; the Tumblr branch below
            // shares without this report.
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((int) MisijeGlavnaKontrola.RedniBroj_Misije.P1Z8_fotografisanje_3_pande, 1, 3);

            if (posleSelfija == true)
            {
                // The flag is cleared before the lookup, so a selfie share is reported at most
                // once even when brojacAchivement is absent.
                posleSelfija = false;
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
                }
            }
        }
        else if (imeObjekta == "TwitterDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTwitter");
            
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((int) MisijeGlavnaKontrola.RedniBroj_Misije.P1Z8_fotografisanje_3_pande, 1, 3);

            if (posleSelfija == true)
            {
                posleSelfija = false;
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
                }
            }
        }
        else if (imeObjekta == "FaceDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroFace");

            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((int) MisijeGlavnaKontrola.RedniBroj_Misije.P1Z8_fotografisanje_3_pande, 1, 3);

            if (posleSelfija == true)
            {
                posleSelfija = false;
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
                }
            }
        }
        else if (imeObjekta == "TumblrDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroTumbrl");

            if (posleSelfija == true)
            {
                posleSelfija = false;
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
                }
            }
        }
        else if (imeObjekta == "DefaultDugme")
        {
            SoundController.soundController.PustiZvuk(0);
            StartCoroutine("ShareSlikeStaroDefault");

            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak((int) MisijeGlavnaKontrola.RedniBroj_Misije.P1Z8_fotografisanje_3_pande, 1, 3);

            if (posleSelfija == true)
            {
                posleSelfija = false;
                if (GameObject.Find("brojacAchivement") != null)
                {
                    GameObject.Find("brojacAchivement").GetComponent<AchCounter>().SherujSelfie();
                }
            }
        }
    }
}
