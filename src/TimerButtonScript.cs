/*
 * Holds a TextMesh label and which of two holiday timer kinds the button is; its OnEnable and
 * Update have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class TimerButtonScript : MonoBehaviour
{

    public TextMesh ButtonText;
    public TimerButtonType timerButtonType;

    void OnEnable()
    {

    }

    public enum TimerButtonType
    {
        ChristmasTimeButton, NewYearTimeButton

    }


    void Update()
    {
        
    }

    
}
