/*
 * Switches the 2D scene between rooms by index into sobe2D, turning on only the chosen room and
 * hiding every speech bubble first. UgasiSve hides all rooms, and pogasiSveDugmiceZaSkipSleep
 * hides the skip sleep button on the living room, bathroom and bedroom singletons.
 */
using UnityEngine;

public class Scene2dController : MonoBehaviour {

    public static Scene2dController scene2DController;


    public Camera HudCamera;

    public GameObject zajednickoZaSobe;

    public GameObject[] sobe2D;


    private void UkljuciSobu(int soba)
    {
      
        Bubbles2DController.bubbles2DController.UgasiSveBubbles();

        // An index outside sobe2D matches no element, so every room is hidden.
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                sobe2D[i].SetActive(true);
            }
            else
            {
                sobe2D[i].SetActive(false);

            }
        }
      
    }

    public void PromeniSobu(int soba)
    {
         Bubbles2DController.bubbles2DController.UgasiSveBubbles();
         UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
                sobe2D[i].SetActive(false);

        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
    }

    public void pogasiSveDugmiceZaSkipSleep() {
        // Each of the three room singletons must already be set, or these lines throw.
        LivingRoom2DController.livingRoom2DController.skipSleepDugme.SetActive(false);
        BathRoom2DController.bathRoom2DController.skipSleepDugme.SetActive(false);
        BedRoom2DController.bedRoom2DController.skipSleepDugme.SetActive(false);
    }
}
