/*
 * Switches which dialog object is visible: every entry in the dialogs array is hidden, then at
 * most one is shown.
 */
using UnityEngine;

public class DialogsControlChcicken : MonoBehaviour {

    public GameObject[] dialogs;

    public static bool dialogActive = false;
	
    public void EnableDialog(int arg)
    {

        for (int i = 0; i < dialogs.Length; i++)
        { 
            dialogs[i].SetActive(false);
        }

        // An arg outside 0..Length-1 throws here, after all dialogs are already hidden.
        dialogs[arg].SetActive(true); 
	} 
	
	public void TurnOffAllDialogs()
	{
		for (int i = 0; i < dialogs.Length; i++)
        { 
            dialogs[i].SetActive(false);
        }
	}
}
