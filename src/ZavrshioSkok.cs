/*
 * Forwards to KrajJedne on Kontrola, ending the round the same way SkriptaOpet does.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour
{

    public void Hop()
    {
        GameObject.Find("Kontrola").SendMessage("KrajJedne");
    }
}
