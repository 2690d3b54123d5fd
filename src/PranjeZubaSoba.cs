/*
 * Drives a room screen that routes clicks on named 3D buttons to ScreenFlowController screens, a
 * screenshot, the coin shop and an animation. Mouse input becomes clicks through the same
 * press-and-release raycast used by the other screens. OnEnable hides every object in
 * DugmiciUgasiti and refreshes the two new-item badges from MainSetterController. Each exit
 * through a room, Close, Decor or Escape shows those objects again before switching.
 */
using UnityEngine;

public class PranjeZubaSoba : MonoBehaviour {


    public ScreenFlowController kontrolaProtokaKrozEkrane;
    public SoundController kojiZvuk;
    public AnimationController animacije;
    public EveryPlayController everyPlay;
    public ScreenShotKontroler slikaj;
    public Camera HudCamera;
    /// <summary>
    /// Hidden while this screen is active. Every room, Close, Decor and Escape exit turns them back
    /// on before changing screens.
    /// </summary>
    public GameObject[] DugmiciUgasiti;
    string rez2dKamera;

    public MainSetterController pozPandePoSobama;
    public GameObject notifDresUp;
    public GameObject notifDecor;
    /// <summary>
    /// Reset to false on each OnEnable, and set true only just before the dress-up screen opens
    /// from here.
    /// </summary>
    public static bool DressUpIzPranjaZuba = false;

    #region obicnekontrole
    private void OnEnable() {
        SoundController.soundController.ZaustaviSveZvuke();
        DressUpIzPranjaZuba = false;
        for (int i = 0; i < DugmiciUgasiti.Length; i++) {
            DugmiciUgasiti[i].SetActive(false);
        }
        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorKupatilo();
    }

    private void OnDisable() {
        SoundController.soundController.ZaustaviSveZvuke();
    }
    private void Update() {
        // While Komunikacija.Chartboost is set, Escape only sends SkloniChartboost; otherwise it
        // acts like CloseDugme.
        if (Input.GetKeyUp(KeyCode.Escape)) {

            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else {
                for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                    DugmiciUgasiti[i].SetActive(true);
                }
                  kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
              
             
            }
        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0)) {
            string imeObjekta = RaycastFunct2DCamera(Input.mousePosition);
            // Fires only when press and release hit the same object and its name contains "Dugme".
            if ((imeObjekta.Contains("Dugme")) && (rez2dKamera == imeObjekta)) {
                KlikNa2DObjekat(imeObjekta);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    #endregion
    /// <summary>
    /// Click sound 0 plays for every routed name, including names that match no branch.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "CloseDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "DnevnaSobaDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }

        else if (imeObjekta == "KuhinjaSobaDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }

        else if (imeObjekta == "KupatiloSobaDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();

        }

        else if (imeObjekta == "DecorDugme") {
            for (int i = 0; i < DugmiciUgasiti.Length; i++) {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
        }

        else if (imeObjekta == "LevelDugme") {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme") {
            TakeScreenshot();
        }
        else if (imeObjekta == "CoinsHolderDugme") {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DressUpDugme") {
            DressUpIzPranjaZuba = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "RecordVideosDugme") {
            // Stops listening and starts the "everyPlayRecord" idle animation.
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
        }
    }

    void TakeScreenshot() {
       
        slikaj.Slikaj();
        
    }

    private void PodesiNotifikacijeNovihStvariDressUp() {
        // A badge shows only for a positive count, with the count written into the TextMesh on
        // child index 1. For example, 3 new items shows "3", and 0 hides the badge. The count is
        // fetched twice.
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0) {
            notifDresUp.SetActive(true);
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
        }
        else {
            notifDresUp.SetActive(false);
        }
    }
    private void PodesiNotifikacijeNovihStvariDecorKupatilo() {
        // Same rule for the decor badge, using VratiNoveStvariDecorKupatilo.
        if (pozPandePoSobama.VratiNoveStvariDecorKupatilo() > 0) {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorKupatilo().ToString();
        }
        else {
            notifDecor.SetActive(false);
        }
    }

    string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on) {


        // 0 marks a press and stores the name in pom; any other value releases the Animator found
        // by that stored name.
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else {
            if (GameObject.Find(pom) != null) {
                if (GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }

    }

    private string RaycastFunct2DCamera(Vector3 tach) {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first 3D collider hit within 30 units along the HudCamera ray,
        // or an empty string.
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        else {
            return string.Empty;
        }
    }

}
