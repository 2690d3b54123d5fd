using UnityEngine;

public class KontrolaEkranaHUDTut : MonoBehaviour
{



    public GameObject[] sobe2D;

    public GameObject AnimationControllerGO;
    public static AnimationControllerTutorial animationControler;
    public GameObject soundControlerGO;
    public static SoundController soundControler;

    public static int bathroomFromKitchenTutorial = 1;

    void Awake()
    {
        // Static references are set in Awake so other scripts can read them from Start on.
        animationControler = AnimationControllerGO.GetComponent<AnimationControllerTutorial>();
        soundControler = soundControlerGO.GetComponent<SoundController>();
        // The tutorial rooms also play through the shared sound controller, as in the main scene.
        SoundController.soundController = soundControler;
        // Each run of the tutorial starts at the bathroom's first step; a static keeps an earlier
        // run's last step.
        bathroomFromKitchenTutorial = 1;
        // The tutorial rooms read the main scene's click lock, which only that scene's animations
        // clear: left set when How to play leaves it in the middle of a reaction, it would block them.
        AnimationController.zabranaKlika = false;
    }

    public void UkljuciSobu(int soba)
    {
        
        // Exactly one room stays active; an index outside the array turns every room off.
        for (int a = 0; a < sobe2D.Length; a++)
        {
            if (soba == a)
                sobe2D[a].SetActive(true);
            else
                sobe2D[a].SetActive(false);
        }
    }
    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }
    void UgasiSveSobe()
    {
        for (int a = 0; a < sobe2D.Length; a++)
        {
            sobe2D[a].SetActive(false);
        }
    }






    public void UgasiSve()
    {
        UgasiSveSobe();
        
    }

   

}
