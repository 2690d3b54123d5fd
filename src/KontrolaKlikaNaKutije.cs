/*
 * Turns a press and release on the same collider into a box removal. Box objects are matched by
 * the substring "Kutije" instead of an exact name. The hit's parent name is passed as the slot and
 * its grandparent name as the type to SkloniKutiju, which parses both. A press on anything else
 * hides the remove button in every slot of every type holder.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class KontrolaKlikaNaKutije : MonoBehaviour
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
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition).name;
            Debug.Log("klik dole: " + rez3dKamera);

            if (!rez3dKamera.Contains("Kutije") && !rez3dKamera.Contains("RemoveLokacijaBoxDugme(Clone)"))
            {
                SkloniXDugme();
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                Transform o2 = RaycastFunct3DCamera(Input.mousePosition);
                string nazivObjekta2 = o2.name;
                Debug.Log("klik gore: " + nazivObjekta2);
                // Names are compared, not objects, so a release on a different collider with the
                // same name also counts.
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
            for (int j = 0; j < holderLokacija.GetChild(i).childCount; j++)
            {
                // Child 22 sits past the box variants 0–21 that PostaviKutiju toggles, so
                // PostaviKutiju never switches this button.
                holderLokacija.GetChild(i).GetChild(j).GetChild(22).gameObject.SetActive(false);
            }
        }
    }

    private void KlikNa3DObjekat(Transform objekat)
    {
        if (objekat.name.Contains("Kutije"))
        {
            SkloniXDugme();
            Debug.Log( objekat.parent.name);
            string imeTipa = objekat.parent.parent.name;    // TipIgracke2
            string imeKutije = objekat.parent.name;        // KolonaKutije

            // SkloniKutiju parses the type from imeTipa and the slot from imeKutije, so both names
            // must keep the numeric suffixes it expects.
            dragControll.SkloniKutiju(imeKutije, imeTipa);
        } else
        {
            if (objekat.name.Contains("RemoveLokacijaBoxDugme(Clone)"))
            {
                Debug.Log("skloni objekat na lokaciji: " + objekat.parent.parent.name);
                objekat.gameObject.SetActive(false);
                string imeTipa = objekat.parent.parent.name;
                string imeKutije = objekat.parent.name;
                dragControll.SkloniKutiju(imeKutije, imeTipa);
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
        // A miss returns this object's transform, whose name is expected to contain neither target
        // string.
        return this.transform;
    }
}
