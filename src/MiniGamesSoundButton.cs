using UnityEngine;

/// <summary>
/// The mini games' sound on/off button. The pause and play screens of the mini games reach it
/// through soundButtonInstance. It toggles the same setting as the puzzle's sound button
/// (PuzzleDialogControl.SoundButtonClicked): MuzikaOn 1 is on, 2 is off, and the listener volume
/// follows at once. SoundOFF shows while the sound is off.
/// </summary>
public class MiniGamesSoundButton : MonoBehaviour {

	public static GameObject soundButtonInstance;

	public GameObject SoundOFF;

	void Awake () {
		soundButtonInstance = gameObject;
	}

	void OnEnable () {
		SetUpSoundButtonLook();
	}

	public void SoundButtonClicked () {
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) {
			PlayerPrefs.SetInt("MuzikaOn", 2);
			SettingsScreenController.muzika = false;
			AudioListener.volume = 0f;
		} else {
			PlayerPrefs.SetInt("MuzikaOn", 1);
			SettingsScreenController.muzika = true;
			AudioListener.volume = 1f;
		}

		SetUpSoundButtonLook();
	}

	void SetUpSoundButtonLook () {
		SoundOFF.SetActive(PlayerPrefs.GetInt("MuzikaOn", 1) != 1);
	}
}
