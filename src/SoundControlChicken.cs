using UnityEngine;

/// <summary>
/// The catch-the-gift game's sounds by index in Zvuci; its pause and revive dialogs play 0 for a
/// button.
/// </summary>
public class SoundControlChicken : MonoBehaviour {

	public AudioSource[] Zvuci;

	public void PustiZvuk (int kojiZvuk) {
		Zvuci[kojiZvuk].Play();
	}
}
