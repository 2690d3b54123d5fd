/*
 * Shows one full-screen panel at a time, picked by index into ekraniFullScreen, with the uloga
 * enum naming those indices. Before switching, UkljuciEkran goes through the AnimationController
 * and Bubbles2DController singletons to stop listening and waiting and to hide every bubble.
 * UgasiSveEkrane hides all panels and bubbles, and ReturnMiniGamesGOReference hands out the mini
 * games panel by its enum slot.
 */
using UnityEngine;

public class FullScreenController : MonoBehaviour {

    public static FullScreenController fullScreenController;


    /// <summary>
    /// Indices into ekraniFullScreen. The mini games panel is 4 (ReturnMiniGamesGOReference).
    /// </summary>
    public enum uloga {
        saveGameEkran = 0,
        loadGameEkran = 1,
        howToPlayEkran = 2,
        privacyPolicy = 3,
        miniGamesEkran = 4,
        CreditsEkran = 5,
        savePands = 6,
        shareEkran = 7,
        subscribeEkran = 8,
        levelUp = 9,
        levelUpRaste = 10,
        levelUpNovi = 11,
        frizider = 12,
        CoinsDiamondShop = 13,
        EndOfTrialEkran = 14,
        SpecialOfferEkran = 15,
        MisijeEkran = 16,
        DnevneNagrade = 17,
        Wishlist = 18,
        Naughty = 19
    }

    /// <summary>
    /// Order must match the uloga values, so index 13 must hold the coins and diamond shop panel.
    /// </summary>
    public GameObject[] ekraniFullScreen;


	// Use this for initialization
	void Start () {
	
	}

    public void UkljuciEkran(int ekran)
    {
        AnimationController.animationControler.UgasiSlushanje();
        AnimationController.animationControler.ZaustaviCekanje(1);
        Bubbles2DController.bubbles2DController.UgasiSveBubbles();

        Debug.Log("Ukljuci Ekran" + ekran);

        // For example, ekran 4 activates element 4 and deactivates the rest; an index outside the
        // array matches nothing, so every panel ends up hidden.
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            if (i == ekran)
            {
                ekraniFullScreen[i].SetActive(true);
            }
            else
            {
                ekraniFullScreen[i].SetActive(false);

            }
        }


    }

    public void UgasiSveEkrane()
    {
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            ekraniFullScreen[i].SetActive(false);
        }
        Bubbles2DController.bubbles2DController.UgasiSveBubbles();
    }


   /// <summary>
   /// Needs ekraniFullScreen to have at least five elements, or the access at index 4 throws.
   /// </summary>
   public GameObject ReturnMiniGamesGOReference(){

        return ekraniFullScreen[(int)uloga.miniGamesEkran];

    }


}
