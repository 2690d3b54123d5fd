/*
 * Runs the full-game purchase screen. On enable it clones the main character model and gives it
 * one of two animator controllers, chosen by SceneMainController.ucitanVeci. It places the clone
 * under mainModelInstanceParrent on the HudKamera layer, starts a repeating effect toggle, makes
 * the buy button blink and starts background loop 26. Each frame, Update turns Escape or a matched
 * press and release on the HUD camera into navigation or a purchase request through Komunikacija.
 * OnDisable undoes the enable work, so the clone, the repeating invoke and the loop sound exist
 * only while the screen is active.
 */
using UnityEngine;

public class BuyFullGameEkran : MonoBehaviour
{

    public GameObject mainModelInstanceParrent;
    /// <summary>
    /// Clone owned by this screen; it is destroyed on both enable and disable, so at most one copy
    /// exists at a time.
    /// </summary>
    private GameObject mainModelInstance;
    private Komunikacija kom;
    public GameObject BuyDugme;

    public GameObject efekat;
    /// <summary>
    /// Counts MenjajStajlinege calls over the component's lifetime.
    /// </summary>
    private int brojac;

    /// <summary>
    /// Object name under the last press, compared with the name under the release to decide whether
    /// a click happened.
    /// </summary>
    private string rez2dKamera = string.Empty;
   	/// <summary>
   	/// Name of the pressed button, kept so the release clears the animation on that same object
   	/// even if the pointer has moved.
   	/// </summary>
   	private string pom = string.Empty;



    /// <summary>
    /// Sets the layer on obj and then, depth first, on every descendant, so the whole cloned model
    /// ends up on one layer; a null obj ends the call.
    /// </summary>
    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if (null == obj)
        {
            return;
        }
        
        obj.layer = newLayer;
        
        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }


    private void OnEnable()
    {
        // Removes a clone left over from an earlier enable before making a new one.
        if (mainModelInstance != null)
        {
            Destroy(mainModelInstance);
        }
        
        Resources.UnloadUnusedAssets();

        // Copies the live main model with all its children, so this screen can re-animate the copy
        // without touching the original.
        mainModelInstance = Instantiate(MainModelController.mainModelController.gameObject) as GameObject;
        
        Animator mainModelAnimator = mainModelInstance.GetComponent<Animator>();
        if (mainModelAnimator != null)
        {
            // The flag picks between two animator controllers loaded from Resources; if the load
            // fails, the as-cast gives null and the animator gets no controller.
            if (SceneMainController.ucitanVeci)
            {
                mainModelAnimator.runtimeAnimatorController = Resources.Load("TestPrefabs/AvatarBuyFullGameKuceveliko", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            }
            else
            {
                mainModelAnimator.runtimeAnimatorController = Resources.Load("TestPrefabs/AvatarBuyFullGameKuceMalo", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            }
        }

        // Local position and scale are relative to the new parent, so they are set only after
        // reparenting.
        mainModelInstance.transform.parent = mainModelInstanceParrent.transform;
        mainModelInstance.transform.localPosition = new Vector3(0.0f, 0.6f, -6.38f);
        mainModelInstance.transform.localScale = new Vector3(13.65f, 13.65f, 13.65f);

        SetLayerRecursively(mainModelInstance, LayerMask.NameToLayer("HudKamera"));


        // Hidden here; MenjajStajlinege shows it again on its first call, 0.5 seconds later.
        efekat.SetActive(false);


        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        // First call after 0.5 s, then every 1.5 s, until OnDisable cancels it by the same method
        // name.
        InvokeRepeating("MenjajStajlinege", 0.5f, 1.5f);
        
        if (BuyDugme.GetComponent<Animator>() != null)
        {
            BuyDugme.GetComponent<Animator>().SetBool("treperiDugme", true);
        }

        // Loop id 26 must match the id stopped in OnDisable.
        SoundController.soundController.PustiLoop(26); //Background

    }


    void MenjajStajlinege()
    {
        // On every tick the effect is switched off before UgasiSveOutFitove and back on after it,
        // while brojac counts the ticks.
        efekat.SetActive(false);

        if (brojac < 2)
        {
            UgasiSveOutFitove();
         
        }
        else if (brojac < 4)
        {
            UgasiSveOutFitove();
 
        }
        else if (brojac < 6)
        {
            UgasiSveOutFitove();
        }
        else 
        {
            UgasiSveOutFitove();
        }
        brojac++;

        efekat.SetActive(true);
    }



	void Update ()
    {
        // If Komunikacija.Chartboost is set, Escape only sends SkloniChartboost. Otherwise it
        // leaves the screen like the close button, but with no DressUpSoba branch, so that case
        // falls through to UpaliPrethodnuSobu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
				if (GameObject.Find("Komunikacija") != null){ GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); }
            }
            else
            {
                if (ShopZaCoinsEkran.buyFullGameIzShopa)
                {
                    ShopZaCoinsEkran.buyFullGameIzShopa = false;
                    ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                }
                else if (DecorDnevnaSoba.buyFullGameIzDecorDnevne)
                {
                    DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
                    Debug.Log("Upali DecorDnevna iz BuyFullGame");
                    ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
                }
                else
                {
                    ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                }
            }
        }


        // A click counts only when press and release hit the same object name; pressing one button
        // and releasing elsewhere just clears the press animation. Two misses compare equal as
        // empty strings.
        if (Input.GetMouseButtonDown(0)) 
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } 
        
            else if (Input.GetMouseButtonUp(0)) 
        {
            string res2dKameraU = RaycastFunct2DCamera(Input.mousePosition);
            
                if (rez2dKamera == res2dKameraU) 
            {
                KlikNa2DObjekat(res2dKameraU);
            }
            // Runs on every release, matched or not, so the pressed look is always cleared.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

	}


	private void KlikNa2DObjekat(string imeObjekta)
    {
        // The sound plays before any name check, so any matched press and release plays it,
        // including two misses.
        SoundController.soundController.PustiZvuk(0); //dugme

        // Origin flags are tested in the order ShopZaCoinsEkran, DecorDnevnaSoba, DressUpSoba.
        // Only the first flag that is set gets cleared and followed; with none set, the previous
        // room opens.
        if (imeObjekta == "xDugmeBuyFullGame")
        {
                if (ShopZaCoinsEkran.buyFullGameIzShopa)
                {
                    ShopZaCoinsEkran.buyFullGameIzShopa = false;
                    ScreenFlowController.screenFlowController.UpaliShopZaCoins();
                }
                else if (DecorDnevnaSoba.buyFullGameIzDecorDnevne)
                {
                    DecorDnevnaSoba.buyFullGameIzDecorDnevne = false;
                    ScreenFlowController.screenFlowController.UpaliDecorSobuDnevnu();
                }
                else if (DressUpSoba.buyFullGameIzDressUp)
                {
                    DressUpSoba.buyFullGameIzDressUp = false;
                    ScreenFlowController.screenFlowController.UpaliDressUpSobu();
                }
                else
                {
                    ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
                }
        }

        else if (imeObjekta == "BuyFullGameDugme")
        {
            // Komunikacija.prikaziSpecial picks which product id is requested; if OnEnable found
            // no Komunikacija object, the button only plays the sound.
            if (Komunikacija.prikaziSpecial)
            {
                if (kom != null)
                {
                    kom.InAppKupovina("InAppSpecialOffer");
                }
            }
            else
            {
                if (kom != null)
                {
                    kom.InAppKupovina("InAppFullGame");
                }
            }
        }
    }

    void UgasiSveOutFitove()
    {
    }

    private void OnDisable()
    {
        if (mainModelInstance != null)
        {
            Destroy(mainModelInstance);
            Resources.UnloadUnusedAssets();
        }
        
        // Cancelling by name stops the repeating MenjajStajlinege started in OnEnable.
        CancelInvoke("MenjajStajlinege");
        SoundController.soundController.ZaustaviJedanZvuk(26);//Background
        efekat.SetActive(false);
    }

    /// <summary>
    /// An on value of 0 marks a press and stores arg in pom; any other value releases using pom,
    /// not arg. For BuyFullGameDugme, blinking stops while the button is pressed and restarts on
    /// release.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (pom == "BuyFullGameDugme")
            {
                if (GameObject.Find(pom) != null)
                {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
                    }
                }
            }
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
            if (pom == "BuyFullGameDugme")
            {
                if (GameObject.Find(pom) != null)
                {
                    if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    {
                        GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Casts from the HUD camera through the screen point for up to 30 units and returns the hit
    /// object's name, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        
        Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

}
