using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the scene's sounds by their index in Zvuci. The scene controller sets soundController.
/// Muting is done by the callers through AudioListener.volume (the MuzikaOn setting), so every
/// sound here follows it. A slot left without a source plays nothing.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController soundController;

	public AudioSource[] Zvuci;

	/// <summary>
	/// Indices cast to int by the callers. BACKGROUND_MUSIC is the loop BuyFullGameEkran starts and
	/// stops as "Background" (26); the bubble loop is the slot after it.
	/// </summary>
	public enum sveTeme {
		BACKGROUND_MUSIC = 26,
		BUBBLE_SOUND = 27
	}

	/// <summary>
	/// Sound indices passed without a cast.
	/// </summary>
	public static class zvukovi {
		// The chime that follows eating (KitchenRoom2DController plays 70 after food).
		public const int SmileyEat_Chime = 70;
		// The "ta-da" of a reward (RewardDijalogController plays 37 after the reward sound).
		public const int TaDaSeDobija = 37;
	}

	public void PustiZvuk(int kojiZvuk){
		AudioSource zvuk = VratiZvuk(kojiZvuk);
		if (zvuk != null) {
			zvuk.loop = false;
			zvuk.Play();
		}
	}

	/// <summary>
	/// Starts the sound looping; a loop already playing goes on undisturbed, so callers may call
	/// this every frame.
	/// </summary>
	public void PustiLoop(int kojiZvuk){
		AudioSource zvuk = VratiZvuk(kojiZvuk);
		if (zvuk != null && !zvuk.isPlaying) {
			zvuk.loop = true;
			zvuk.Play();
		}
	}

	/// <summary>
	/// Each call waits on its own, so several delayed sounds can be pending at once.
	/// </summary>
	public void PustiZvukSaKasnjenjemFunkcija(int kojiZvuk, float kasnjenje){
		StartCoroutine(PustiZvukSaKasnjenjem(kojiZvuk, kasnjenje));
	}

	IEnumerator PustiZvukSaKasnjenjem(int kojiZvuk, float kasnjenje){
		yield return new WaitForSeconds(kasnjenje);
		PustiZvuk(kojiZvuk);
	}

	public void ZaustaviJedanZvuk(int kojiZvuk){
		AudioSource zvuk = VratiZvuk(kojiZvuk);
		if (zvuk != null) {
			zvuk.Stop();
		}
	}

	public void ZaustaviSveZvuke(){
		for (int i = 0; i < Zvuci.Length; i++) {
			if (Zvuci[i] != null) {
				Zvuci[i].Stop();
			}
		}
	}

	AudioSource VratiZvuk(int kojiZvuk){
		return Zvuci[kojiZvuk];
	}
}
