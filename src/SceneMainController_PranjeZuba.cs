/*
 * On enable, copies its inspector references into the static instance fields of five controllers,
 * then activates the whole scene root.
 */
using UnityEngine;

public class SceneMainController_PranjeZuba : MonoBehaviour
{

    public MainModelController_PranjeZuba mainModelControllerPranjeZuba;
    public GameObject WholeSceneParrent;
    public Scene2dController scene2dController;
    public KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;
    public SoundController soundController;
    public CetkicaAnimatorScript cetkiCaAnimatorScript;

    void OnEnable()
    {
        MainModelController_PranjeZuba.mainModelControllerPranjeZuba = mainModelControllerPranjeZuba;
        KontrolaAnimacija_PranjeZuba.kontrolaAnimacija_PranjeZuba = kontrolaAnimacija_PranjeZuba;
        SoundController.soundController = soundController;
        Scene2dController.scene2DController = scene2dController;
        CetkicaAnimatorScript.cetkicaAnimatorScript = cetkiCaAnimatorScript;


        // Activated after the statics are assigned, so they are already in place when objects
        // under this root become enabled.
        WholeSceneParrent.SetActive(true);

    }
}
