/*
 * Runs the daily reward screen: the player presses a claim button repeatedly and is shown one
 * reward card at a time. On enable it scrolls the day strip toward the current day, picks the
 * visible chest animator, resets the counters, starts the delayed hint hand and the looping sound.
 * Update turns mouse presses into clicks by raycasting through the HUD camera on press and on
 * release. KlikNa2DObjekat handles the claim and close buttons. Each claim spawns a card filled
 * from KontrolaDnevnihNagrada for the current card index, until that day's maximum is reached. The
 * day comes from the PlayerPrefs key kojiDanUsao, where -1 means there is no day, and most methods
 * return early in that case.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DialyRewardEkran : MonoBehaviour
{

    public ScrollRect rectScroll;
    private Camera HudCamera;
    bool prviPut = true;
    /// <summary>
    /// Name of the object hit when the button was pressed. A click counts only if the release hits
    /// the same name.
    /// </summary>
    string rez2dKamera;
    /// <summary>
    /// Name of the pressed button, kept so its animation can be released even if the pointer moves
    /// off it.
    /// </summary>
    string pom = "";
    public TextMesh[] brojKarata;
    public GameObject[] holderKartoniKarte;
    public GameObject ComeBackTomorow;
    public GameObject rukaHolder;
    /// <summary>
    /// Set to true by a claim press. Cleared 0.5 s after a card spawns, or by ResetujStanja, so
    /// presses made in between are ignored.
    /// </summary>
    private bool blokirajKlik;
    /// <summary>
    /// Zero-based index of the next card; it is incremented only after a card has been filled.
    /// </summary>
    private int brojacKarti;
    private Animator anim;
    public Transform animatorHolder;
    public Transform holderKarte;
    private bool pauza = false;

    void OnEnable()
    {
        if (ComeBackTomorow != null)
            ComeBackTomorow.SetActive(false);
        HudCamera = Scene2dController.scene2DController.HudCamera;
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        // The strip is offset two days before the current day, at 103.3 units per day. For
        // example, kojiDan 5 gives pozicija 3 and x = -309.9; a kojiDan of 2 or less gives 0.
        int pozicija = kojiDan - 2;
        if (pozicija <= 0)
            pozicija = 0;
        float za = pozicija * (-103.3f);
        rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(za, rectScroll.GetComponent<RectTransform>().localPosition.y, rectScroll.GetComponent<RectTransform>().localPosition.z);

        // Only the first three children are checked. If none of them is active, anim keeps the
        // value it held before.
        for (int i = 0; i < 3; i++)
        {
            if (animatorHolder.GetChild(i).gameObject.activeInHierarchy)
            {
                anim = animatorHolder.GetChild(i).GetChild(0).GetComponent<Animator>();
                break;
            }
        }
        // Runs after anim is chosen, so the chest bool is reset on the animator that will actually
        // be used.
        ResetujStanja();
        UpaliEkranTut(2f);
        SoundController.soundController.PustiLoop(77);
        if (GameObject.Find("Komunikacija") != null)
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "DialyBonusDan" + kojiDan.ToString());
    }

    void OnDisable()
    {
        // Cards spawned during this visit are removed, so the next enable starts with an empty
        // holder.
        for (int i = 0; i < holderKarte.childCount; i++)
        {
            Destroy(holderKarte.GetChild(i).gameObject);
        }
    }

    IEnumerator UpaliRukaTut(float time)
    {
        yield return new WaitForSeconds(time);
        rukaHolder.SetActive(true);
    }

    /// <summary>
    /// Restarts the hint: the hand is hidden and any pending delay is cancelled before a new one
    /// starts. The string form of StartCoroutine is required for the string StopCoroutine to find
    /// it.
    /// </summary>
    void UpaliEkranTut(float time)
    {
        UgasiRukuTut();
        StartCoroutine("UpaliRukaTut", time);
    }

    void UgasiRukuTut()
    {
        StopCoroutine("UpaliRukaTut");
        rukaHolder.SetActive(false);
    }

    public void ResetujStanja()
    {
        PodesiBrojKarata();
        brojacKarti = 0;
        prviPut = true;
        blokirajKlik = false;
        if (anim != null)
            anim.SetBool("OtvoriKovcegPrviPut", false);
    }

    void Start()
    {
        pauza = true;
    }

    void Update()
    {
        // While the Chartboost flag is set, Escape only dismisses the ad.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
                if (kojiDan < 0)
                {
                    SoundController.soundController.ZaustaviJedanZvuk(77);
                    ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                    return;
                }
                // Leaving is allowed only after the first claim and once no card remains in the
                // holder. Otherwise the hand hint reappears after 0.1 s.
                if (holderKarte.childCount == 0 && !prviPut)
                {
                    SoundController.soundController.ZaustaviJedanZvuk(77);
                    ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                }
                else
                {
                    UpaliEkranTut(0.1f);
                    Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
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

            string temp = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == temp)
            {
                KlikNa2DObjekat(temp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        // blokirajKlik is set before the early returns. With no day, or once ZavrsioSaNagradama
        // exists, it stays true and further claims are ignored until ResetujStanja runs.
        if (imeObjekta == "ClaimDugme" && !blokirajKlik)
        {
            UgasiRukuTut();
            blokirajKlik = true;
            int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
            if (kojiDan < 0)
                return;
            if (PlayerPrefs.HasKey("ZavrsioSaNagradama"))
                return;
            // Example with a maximum of 3: presses one to three show cards 0 to 2, and the fourth
            // press takes this branch. That press removes the last card and shows ComeBackTomorow,
            // leaving clicks blocked.
            if (brojacKarti >= KontrolaDnevnihNagrada.kontroladnevnihnagrada.MaxBrojKarata(kojiDan))
            {
                PodesiBrojKarata();
                StartCoroutine("UnistiZadnjiKartu");

                if (ComeBackTomorow != null)
                    ComeBackTomorow.SetActive(true);
                return;
            }

            SoundController.soundController.PustiZvuk(2);

            // The reward is collected only on the first press of a visit. Later presses only
            // replay the chest animation.
            if (prviPut)
            {
                prviPut = false;
                KontrolaDnevnihNagrada.kontroladnevnihnagrada.PokupiNagradu();
                anim.SetBool("OtvoriKovcegPrviPut", true);
            }
            else
            {
                anim.SetTrigger("PonovoPusti");
            }
            PodesiBrojKarata();
            // Stopping first keeps a single card sequence running at a time.
            StopCoroutine("InstancirajPodesiKartu");
            StartCoroutine("InstancirajPodesiKartu");
        }
        else if (imeObjekta == "CloseDugmeDnevneNagrade")
        {
            SoundController.soundController.PustiZvuk(0);
            int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
            if (kojiDan < 0)
            {
                SoundController.soundController.ZaustaviJedanZvuk(77);
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                return;
            }
            if (holderKarte.childCount == 0 && !prviPut)
            {
                SoundController.soundController.ZaustaviJedanZvuk(77);
                ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
            }
            else
            {
                UpaliEkranTut(0.1f);
                Debug.Log("Ne mozes da izadjes dok ne kliknes na sve karte");
            }
        }
    }

    /// <summary>
    /// Fills a card from the reward element for the current day and brojacKarti. Types 0 and 1 both
    /// show an amount, with true or false passed to PodesiNovcicIliDijamant; type 2 shows an item
    /// icon and type 3 a food icon. Any other type leaves the prefab as it was created.
    /// </summary>
    private void PodesiKartu(GameObject obj)
    {
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        if (kojiDan < 0)
            return;
        ElementiDnevihZadataka resurs = new ElementiDnevihZadataka();
        resurs = KontrolaDnevnihNagrada.kontroladnevnihnagrada.VratiElementeDnevnihZadataka(kojiDan, brojacKarti);

        if (resurs.tipKarte == 0)
        {
            obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(true);
            obj.GetComponent<PodesiKartu>().PodesiDobitak(resurs.dobitak);
        }
        else if (resurs.tipKarte == 1)
        {
            obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant(false);
            obj.GetComponent<PodesiKartu>().PodesiDobitak(resurs.dobitak);
        }
        else if (resurs.tipKarte == 2)
        {
            obj.GetComponent<PodesiKartu>().PodesiIkonicuItem(resurs.ikonicaItema);
        }
        else if (resurs.tipKarte == 3)
        {
            obj.GetComponent<PodesiKartu>().PodesiIkonicuHrane(resurs.ikonicaHrana);
        }
    }

    /// <summary>
    /// The previous card is hidden through the show bool four levels below the first child. After
    /// 0.25 s it is destroyed, and only then is the new card created from the Resources prefab
    /// Karte/CardsWrap.
    /// </summary>
    IEnumerator InstancirajPodesiKartu()
    {
        if (holderKarte.childCount > 0)
        {
            holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show", false);
            yield return new WaitForSeconds(0.25f);
            Destroy(holderKarte.GetChild(0).gameObject);
        }
        GameObject box = (GameObject)Instantiate(Resources.Load("Karte/CardsWrap"));
        box.transform.parent = holderKarte;
        box.transform.localScale = Vector3.one;
        box.transform.localPosition = Vector3.zero;
        // Filled before the increment, so the first card uses index 0.
        PodesiKartu(box);
        brojacKarti++;
        yield return new WaitForSeconds(0.5f);
        blokirajKlik = false;
    }

    /// <summary>
    /// With an empty holder nothing happens, including the slider update.
    /// </summary>
    IEnumerator UnistiZadnjiKartu()
    {
        if (holderKarte.childCount > 0)
        {
            holderKarte.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("show", false);
            yield return new WaitForSeconds(0.4f);
            Destroy(holderKarte.GetChild(0).gameObject);
            KontrolaDnevnihNagrada.kontroladnevnihnagrada.PodesiSlajderKadZavrsisSaKartama();

        }
    }

    /// <summary>
    /// Card stacks are shown only when the day gives more than one card. The label shows the cards
    /// still to come: for example, a maximum of 4 with brojacKarti 1 gives 2, and the value never
    /// drops below 0.
    /// </summary>
    void PodesiBrojKarata()
    {
        int kojiDan = PlayerPrefs.GetInt("kojiDanUsao", -1);
        if (kojiDan < 0)
            return;
        if (KontrolaDnevnihNagrada.kontroladnevnihnagrada.MaxBrojKarata(kojiDan) <= 1)
        {
            for (int i = 0; i < holderKartoniKarte.Length; i++)
            {
                holderKartoniKarte[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < holderKartoniKarte.Length; i++)
            {
                holderKartoniKarte[i].SetActive(true);
            }
        }
        int koliko = KontrolaDnevnihNagrada.kontroladnevnihnagrada.MaxBrojKarata(kojiDan) - brojacKarti - 1;
        if (koliko < 0)
            koliko = 0;
        for (int i = 0; i < brojKarata.Length; i++)
        {
            brojKarata[i].text = koliko.ToString();
        }
    }
    void OnApplicationPause(bool paused)
    {
    }

    /// <summary>
    /// on 0 records and presses the named button; any other value releases the button recorded
    /// last. Objects are looked up with GameObject.Find, and a missed raycast passes an empty name.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    /// <summary>
    /// Uses 3D Physics, so only objects with 3D colliders within 50 units of the HUD camera ray are
    /// hit. Returns the hit transform's name, or an empty string on a miss.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 50))
        {
            return hit.transform.name;
        }
        return "";
    }
}
