/*
 * On any trigger contact it tells the object named "Kontrola" that the round is over.
 */
using UnityEngine;

public class SkriptaOpet : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        GameObject.Find("Kontrola").SendMessage("KrajJedne");
    }
}
