/*
 * Tells the linked EveryPlayController whenever this button gets enabled.
 */
using UnityEngine;

public class RecordCamkordDugme : MonoBehaviour {

    public EveryPlayController everyPlay;

    


    void OnEnable()
    {
        everyPlay.UpaliloSeDugme();
    }

}
