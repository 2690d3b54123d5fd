/*
 * Applies the eye material kept in ScreenFlowController to each object in oci whenever this
 * component is enabled; the static instance field is assigned by SceneMainController_Tusiranje.
 */
using UnityEngine;

public class MainModelController_Tusiranje : MonoBehaviour
{
    public Material skinMaterijal;
    public GameObject[] oci;
    public Material strokaMat;
    public SkinnedMeshRenderer prljavstinaZubiSkinnedMeshRenderer;
    public Transform drzacPene;
    public GameObject efekatKadOpereZube;

    public static MainModelController_Tusiranje mainModelController_Tusiranje;



    void podesiOci()       // ova funkcija sluzi da se primeni materijal oka koji su ngama u statiku
    {

        for (int i = 0; i < oci.Length; i++)
        {
            // A SkinnedMeshRenderer is preferred, with a plain Renderer used otherwise; if the
            // shared material is null or the object has neither, that eye keeps its current
            // material.
            if (oci[i].gameObject.GetComponent<SkinnedMeshRenderer>() != null && ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba != null)
            {
                oci[i].gameObject.GetComponent<SkinnedMeshRenderer>().material = ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba;
            }
            else if (oci[i].gameObject.GetComponent<Renderer>() != null && ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba != null)
            {
                oci[i].gameObject.GetComponent<Renderer>().material = ScreenFlowController.MainModelEyesMaterialSceneTusiranjaPranjaZuba;
            }
        }
    }

    void OnEnable()
    {
        podesiOci();
    }

}
