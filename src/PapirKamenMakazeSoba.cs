/*
 * Runs a three-choice game against a random opponent pick and pays 5 coins on a win. Update turns
 * mouse input into clicks by raycasting from HudCamera, and button clicks reach Odabir, which
 * starts the Igra coroutine. A win starts UgasiNovcic. OnEnable resets animations and sounds, and
 * OnDisable stops both coroutines and restores the icons and buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PapirKamenMakazeSoba : MonoBehaviour {
	/// <summary>
	/// Public static, so it stays set after this component is disabled; set true just before the
	/// coin shop opens from here.
	/// </summary>
	public static bool shopIzPKM = false;

	public Transform Panda3DModel;
    public Transform Velicina3DModela;
	public GameObject[] IgracIkonice;
	public GameObject[] KucheIkonice;
    public GameObject PKMDugmici;
    public AnimationController animacije;
    public SoundController kojiZvuk;
    public ScreenFlowController kontrolaProtoka;
    public GameObject novcic;
    public GameObject ZvezdiceNovcic;
    public Camera HudCamera;
    string rez2dKamera;
    public GameObject pkmTutorijal;

    private void OnEnable()
    {
        animacije.ZaustaviCekanje(0);
        animacije.UgasiSlushanje();
        kojiZvuk.ZaustaviSveZvuke();
        animacije.PustiMiddleAnim();
    }

    private void OnDisable()
    {
        // Stopping UgasiNovcic before its 0.7 s wait ends means that round's 5 coins are never
        // added.
        StopCoroutine("UgasiNovcic");
        if (novcic != null) novcic.SetActive(false);
        StopCoroutine("Igra");
        for (int i = 0; i < 3; i++) {
            IgracIkonice[i].SetActive(false);
            KucheIkonice[i].SetActive(false);
        }
        PKMDugmici.SetActive(true);
    }



    /// <summary>
    /// Expects 1, 2 or 3, in the order PapirDugme, KamenDugme, MakazeDugme; any other value fails
    /// at the icon index in Igra. It is started by name so that StopCoroutine("Igra") can end it.
    /// </summary>
    public void Odabir(int izbor)
    {
        StartCoroutine("Igra",izbor);
    }
    IEnumerator Igra(int odabir)
    {
        PKMDugmici.SetActive(false);
        IgracIkonice[odabir-1].SetActive(true);
        // Integer Random.Range excludes 4, so the pick is 1, 2 or 3.
        int random = Random.Range(1, 4);
		if (random == 1) {
			KucheIkonice [0].SetActive (true);
			yield return new WaitForSeconds(1.5f);
		} else if (random == 2) {
			KucheIkonice [1].SetActive (true);
			yield return new WaitForSeconds(1.5f);
		} else {
			KucheIkonice [2].SetActive (true);
			yield return new WaitForSeconds(1.5f);
		}
        // The icons stay 2 s before the result and 2 s after it, so a round takes about 4 s before
        // the buttons return.
        yield return new WaitForSeconds(0.5f);
		// A win is 1 over 2, 2 over 3 and 3 over 1; ties and losses give nothing. Example: odabir
		// 3 and random 1 reach PrikaziNovcic.
		if (odabir == random) {
			//neres
		} else if (odabir == 1) { 
			if (random == 2) {
			    PrikaziNovcic();
			}
		} else if (odabir == 2) {
				if (random == 1) {
				} else {
                        PrikaziNovcic();
                    }
		} else if (odabir == 3) { 
			if (random == 1) {
                        PrikaziNovcic();
                    }
		}
        yield return new WaitForSeconds(2f);
		animacije.PustiMiddleAnim();
		for (int i = 0; i < 3; i++) {
			IgracIkonice [i].SetActive (false);
			KucheIkonice [i].SetActive (false);
		}
        PKMDugmici.SetActive(true);
    }
    #region Novcic
    private void Start() {
    }
    void PrikaziNovcic() {
        StartCoroutine("UgasiNovcic", 3f);
    }
    IEnumerator UgasiNovcic(float time) {
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(24);
        yield return new WaitForSeconds(0.7f);
        GameObject zvez = Instantiate(ZvezdiceNovcic) as GameObject;
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
		CoinsDiamondsController.IzmeniStanjeCoina(5);
    }
    #endregion
    private void Update() {
       
    
        // Each press does one thing, in order. While Komunikacija.Chartboost is set, it only sends
        // SkloniChartboost; otherwise an open tutorial is closed; otherwise UpaliMiniGames leaves
        // the screen.
        if (Input.GetKeyUp(KeyCode.Escape)) {

            if (Komunikacija.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (pkmTutorijal.activeInHierarchy) {
                pkmTutorijal.SetActive(false);
            }
            else {
                kontrolaProtoka.UpaliMiniGames();
            }

        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string imeObjekta = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs a name containing "Dugme" and the same object under the pointer at
            // press and release, so sliding off cancels it. The pressed button's animation is
            // released either way.
            if ((imeObjekta.Contains("Dugme")) && (rez2dKamera == imeObjekta))
            {
                KlikNa2DObjekat(imeObjekta);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }



    private void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "PapirDugme") {
            Odabir(1);
        }
        else if (imeObjekta == "KamenDugme") {
            Odabir(2);
        }
        else if (imeObjekta == "MakazeDugme") {
            Odabir(3);
        }

        else if (imeObjekta == "TutorialPKMDugme") {
            pkmTutorijal.SetActive(false);
        }

        else if (imeObjekta == "ClosePKMDugme") {
            kontrolaProtoka.UpaliMiniGames();
        }

        else if (imeObjekta == "CoinsHolderDugme") {
            kojiZvuk.PustiZvuk(0);
            shopIzPKM = true;
            kontrolaProtoka.UpaliShopZaCoins();
        }

    }



    string pom = string.Empty;
    private void AnimacijaDugmeta(string arg, int on)
    {


        // On press (0), the name is kept in pom. Any other value releases the Animator of that
        // stored name rather than arg, so the last pressed button pops back.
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

    private string RaycastFunct2DCamera(Vector3 tach) {

        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Uses 3D physics, so only colliders within 30 units are hit; it returns the hit
        // transform's name or an empty string.
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        else {
            return string.Empty;
        }
    }


}
