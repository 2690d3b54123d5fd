/*
 * Same show-one-or-hide-all switch for gameplay dialogs, except that empty array slots are skipped
 * while hiding.
 */
using UnityEngine;

public class GameplayDialogsControl : MonoBehaviour {

    public GameObject[] dialogs;

    /// <summary>
    /// PauseDialog and ReviveDialog set this true in OnEnable and false in OnDisable.
    /// </summary>
    public static bool dialogActive = false;

    public void EnableDialog(int arg)
    {

        for (int i = 0; i < dialogs.Length; i++)
        {
            if(dialogs[i]!=null)
                dialogs[i].SetActive(false);
        }

        // A null entry at arg, or an arg outside the array, throws here after the others are
        // hidden.
        dialogs[arg].SetActive(true);
    }

    public void TurnOffAllDialogs()
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            if(dialogs[i]!=null)
                dialogs[i].SetActive(false);
        }
    }
}
