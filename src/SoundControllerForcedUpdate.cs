using UnityEngine;

/// <summary>
/// The forced-update screen's own sounds (it plays 0 for its buttons), by index in Zvuci.
/// </summary>
public class SoundControllerForcedUpdate : MonoBehaviour {

	public AudioSource[] Zvuci;

	public void PustiZvuk(int kojiZvuk){
		Zvuci[kojiZvuk].Play();
	}
}
