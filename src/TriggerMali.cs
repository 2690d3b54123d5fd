/*
 * Kills the player when an object whose name contains "Veliki" enters this trigger: it shows the
 * effect, calls Poginuo and disables itself so it fires once.
 */
using System;
using UnityEngine;

public class TriggerMali : MonoBehaviour
{
    public GameObject Efekat;

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Veliki"))
        {
            Efekat.SetActive(true);
            GameObject.Find("Kontrola").SendMessage("Poginuo");
            // The hit effect is placed where this small figure stood.
            GameObject.Find("PustiEfekat").SendMessage("PustiEff", transform.position);
            gameObject.SetActive(false);
        }
    }
}
