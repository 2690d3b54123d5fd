using UnityEngine;

public class PuzzleDialogControl : MonoBehaviour 
{
	public GameObject SoundOFF;
	public GameObject ModeEasyLabel;
	public GameObject ModeHardLabel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	// The object is enabled
	void OnEnable() 
	{
		// Labels are rebuilt from PlayerPrefs on every enable, so the dialog shows values changed
		// elsewhere since it was last open.
		SetUpSoundButtonLook ();
		SetUpModeButtonLook ();
	}

	public void ModeButtonClicked ()
	{
		// puzzleMode is 0 for easy, which is also the default when the key is missing, and 1 for
		// hard.
		if (PlayerPrefs.GetInt ("puzzleMode", 0) == 0) 
		{
			PlayerPrefs.SetInt ("puzzleMode", 1);
		} 
		else 
		{
			PlayerPrefs.SetInt ("puzzleMode", 0);
		}

		// Set up look
		SetUpModeButtonLook();

		// Reload hard level
		if (Application.loadedLevel == 32)
		{
			Application.LoadLevel (Application.loadedLevel);
		}
	}

	private void  SetUpModeButtonLook ()
	{
		if  (PlayerPrefs.GetInt ("puzzleMode", 0) == 0)
		{
			// normal mode (this button jumps to hard mode)
			ModeHardLabel.SetActive (false);
			ModeEasyLabel.SetActive (true);
		}
		else
		{
			// hard mode (this button jumps to normal mode)
			ModeEasyLabel.SetActive (false);
			ModeHardLabel.SetActive (true);
		}
	}

	public void SoundButtonClicked ()
	{
		// MuzikaOn is 1 for on, which is the default, and 2 for off. Any value other than 1 is
		// treated as off.
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) 
		{
			PlayerPrefs.SetInt ("MuzikaOn", 2);
			SettingsScreenController.muzika = false;
			// Muting the global listener silences every audio source at once, so the change is
			// heard immediately.
			AudioListener.volume = 0f;
		} 
		else 
		{
			PlayerPrefs.SetInt ("MuzikaOn", 1);
			SettingsScreenController.muzika = true;
			AudioListener.volume = 1f;
		}

		// Set up look
		SetUpSoundButtonLook();
	}

	private void  SetUpSoundButtonLook ()
	{
		if  (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1)
		{
			// sound is on
			SoundOFF.SetActive (false);
		}
		else
		{
			// sound is off
			SoundOFF.SetActive (true);
		}
	}
}
