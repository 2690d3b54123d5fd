/*
 * Tells the linked EveryPlayKontrolaDrugeScene whenever this button gets enabled.
 */
using UnityEngine;

public class RecordCamkordDugmeDrugeScene : MonoBehaviour {

    public EveryPlayKontrolaDrugeScene everyPlay;


    void OnEnable()
    {
        everyPlay.UpaliloSeDugme();
    }

}
