/*
 * Switches the 3D scene between rooms by index into sobe3D and keeps the shared sve3D root active
 * while a room is shown. UgasiSve hides every room and then the root.
 */
using UnityEngine;

public class Scene3dController : MonoBehaviour {

    public static Scene3dController scene3dController;

    public GameObject[] sobe3D;

    public GameObject sve3D;


    public GameObject poljubac;

    public GameObject VrataWcParrent;

    public GameObject zvezdiceSpavaca;


    public GameObject mainModelPositionGO;
    public GameObject mainModelScaleGO;
    public GameObject mainModelRotationGO;

    public Camera mainCamera;

    // Use this for initialization
	void Start () {
	    
	}


    private void UkljuciSobu(int soba) {

        // sve3D is turned on only when an index matches. An index outside the array hides every
        // room but leaves sve3D as it was.
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (soba == i)
            {
                sve3D.SetActive(true);
                sobe3D[i].SetActive(true);
            }
            else
            {
                sobe3D[i].SetActive(false);

            }

        }

    }

    public void PromeniSobu(int soba)
    {

        UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            sobe3D[i].SetActive(false);

        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();

        // Turning off the root also hides any child under it, along with the rooms.
        sve3D.SetActive(false);


    }


}
