/*
 * Waits 0.05 s, then shows the prazno object when the plate has no children or its first child is
 * inactive, and hides it otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProveraHranaNaTanjiru : MonoBehaviour {

    public Transform tanjir;
    public GameObject prazno;


    public void ProveriTanjire()
    {
        StartCoroutine("Proveri");
    }


    IEnumerator Proveri()
    {
        yield return new WaitForSeconds(0.05f);

        // Only the first child is checked; the others do not affect the result.
        if (tanjir.childCount > 0)
        {
            if (tanjir.GetChild(0).gameObject.activeInHierarchy)
            {
                prazno.SetActive(false);
            }
            else
            {
                prazno.SetActive(true);
            }
        }
        else
        {
            prazno.SetActive(true);
        }


    }
}
