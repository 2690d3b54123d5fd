/*
 * Publishes this scene's inspector-assigned controllers into the static fields that other scripts
 * read, then activates the scene root.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class SceneMainController_Tusiranje : MonoBehaviour
{
    public MainModelController_Tusiranje mainModelControllerTusiranje;

    public GameObject WholeSceneParrent;

    public KontrolaAnimacijaTusiranje kontrolaAnimacija_Tusiranje;
    public SoundController soundController;
    public CoinsSetter coinsSetter;
    public Scene2dController scene2dController;
    // Use this for initialization
    void OnEnable()
    {



        MainModelController_Tusiranje.mainModelController_Tusiranje = mainModelControllerTusiranje;

        KontrolaAnimacijaTusiranje.kontrolaAnimacijaTusiranje = kontrolaAnimacija_Tusiranje;

        SoundController.soundController = soundController;

        CoinsSetter.coinsSetter = coinsSetter;
        Scene2dController.scene2DController = scene2dController;

        // Activation comes after the static fields are set, so scripts enabled along with the
        // scene root can already reach those controllers.
        WholeSceneParrent.SetActive(true);

    }
}
