/*
 * Saves a screenshot at triple resolution to the persistent data folder whenever the S key is
 * released.
 */
using UnityEngine;
using System;

public class ScreenShot : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.S))
        {
            Application.CaptureScreenshot(Application.persistentDataPath + "/Screen" + System.DateTime.Now.ToLongTimeString() + ".png", 3);
        }
    }
}
