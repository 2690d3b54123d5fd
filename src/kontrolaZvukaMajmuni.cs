using UnityEngine;

/// <summary>
/// The monkeys game's sounds: each entry of Zvuci carries an AudioSource. 0 is the background loop
/// (kontrolaEkrana sets its pitch and volume back at the start), 4 the game over sound.
/// </summary>
public class kontrolaZvukaMajmuni : MonoBehaviour {

	public GameObject[] Zvuci;

	public void PustiZvuk (int kojiZvuk) {
		AudioSource zvuk = Zvuci[kojiZvuk].GetComponent<AudioSource>();
		zvuk.loop = false;
		zvuk.Play();
	}

	/// <summary>
	/// A loop already playing goes on undisturbed.
	/// </summary>
	public void PustiLoop (int kojiZvuk) {
		AudioSource zvuk = Zvuci[kojiZvuk].GetComponent<AudioSource>();
		if (!zvuk.isPlaying) {
			zvuk.loop = true;
			zvuk.Play();
		}
	}

	public void ZaustaviZvuk (int kojiZvuk) {
		Zvuci[kojiZvuk].GetComponent<AudioSource>().Stop();
	}
}
