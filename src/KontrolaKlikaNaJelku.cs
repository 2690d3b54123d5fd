/*
 * Turns a press and release on the same collider into a removal from a location point. The press
 * stores the hit object's name and hides every remove button unless CubeLokacija or the remove
 * button was hit. A release that hits an object with the same name calls KlikNa3DObjekat, which
 * passes the hit's grandparent name to SkloniObjekatSaJelke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KontrolaKlikaNaJelku : MonoBehaviour
{
    public DragControllJelka dragControll;

    string rez3dKamera;
    public Transform holderLokacija;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // pripreme zaRaycast3Dobjekta
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition).name ;
            Debug.Log("klik dole: " + rez3dKamera);

            if (rez3dKamera != "CubeLokacija" && rez3dKamera != "RemoveLokacijaDugme(Clone)")
            {
                SkloniXDugme();
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Names are compared, not objects, so two different colliders with the same name
                // also count as a click.
                Transform o2 = RaycastFunct3DCamera(Input.mousePosition);
                string nazivObjekta2 = o2.name;
                Debug.Log("klik gore: " + nazivObjekta2);
                if (rez3dKamera == nazivObjekta2)
                {
                    KlikNa3DObjekat(o2);
                }
            }
        }
    }

    private void SkloniXDugme()
    {
        for (int i = 0; i < holderLokacija.childCount; i++)
        {
            // The remove button is the fourth child of each location's first child.
            holderLokacija.GetChild(i).GetChild(0).GetChild(3).gameObject.SetActive(false);
        }
    }

    private void KlikNa3DObjekat(Transform objekat)
    {
        if (objekat.name == "CubeLokacija")
        {
            SkloniXDugme();
            // The grandparent's name is the location name that SkloniObjekatSaJelke parses into an
            // index.
            dragControll.SkloniObjekatSaJelke(objekat.parent.parent.name);          
        } else
        {
            if (objekat.name == "RemoveLokacijaDugme(Clone)")
            {
                Debug.Log("skloni objekat na lokaciji: " + objekat.parent.parent.name);
                objekat.gameObject.SetActive(false);
                dragControll.SkloniObjekatSaJelke(objekat.parent.parent.name);
            }
        }     
    }

    private Transform RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30f))
        {
            return hitInfo.transform;
        }
        // A miss returns this object's transform, so reading .name never fails and the name
        // matches neither target.
        return this.transform;
    }

    
}
