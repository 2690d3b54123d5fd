using UnityEngine;

/// <summary>
/// The smash game's sounds by index in Zvuci (glavnaKontrola plays 0 a hit, 1 a miss, 2 the
/// must-pass zombie hit, 3 the strong zombie, 4 game over, 6 a coin zombie, 7 a button) and its
/// background music, which stops while the pause screen is up.
/// </summary>
public class KontrolaZvukaSmash : MonoBehaviour {

	public AudioSource[] Zvuci;
	public AudioSource pozadinskaMuzika;

	public void PustiZvuk (int kojiZvuk) {
		Zvuci[kojiZvuk].Play();
	}

	/// <summary>
	/// Stops every sound and the music, before the loader leaves the scene.
	/// </summary>
	public void ZaustaviZvuk () {
		for (int i = 0; i < Zvuci.Length; i++) {
			Zvuci[i].Stop();
		}
		pozadinskaMuzika.Stop();
	}

	public void ZaustaviLoop (int kojiZvuk) {
		Zvuci[kojiZvuk].Stop();
	}

	public void PustiPozadinskuMuziku () {
		pozadinskaMuzika.Play();
	}

	public void PauzirajPozadinskuMuziku () {
		pozadinskaMuzika.Stop();
	}
}
