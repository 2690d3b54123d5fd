using UnityEngine;
using System.Collections;

/// <summary>
/// The pet's ear. ProveriSlushanje listens for a while and tells slusanje whether anything was
/// said; Snimaj then records until the speaker pauses, and plays the words back higher, as the pet
/// repeating them, handing their length to slusanje to move the mouth.
/// </summary>
public class MicControlC : MonoBehaviour {

	public slusanjeIsmaranje slusanje;
	public AudioSource izvor;

	/// <summary>
	/// A sample louder than pragGlasa counts as a voice. The pet listens for vremeCekanja seconds,
	/// and a pause of pauzaZaKraj seconds, or najduzeSnimanje seconds in all, ends the recording.
	/// </summary>
	public float pragGlasa = 0.05f;
	public float vremeCekanja = 3f;
	public float pauzaZaKraj = 1f;
	public int najduzeSnimanje = 10;
	public float visinaGlasa = 1.5f;

	const int frekvencija = 44100;
	AudioClip snimak;
	float[] uzorci = new float[1024];

	public void ProveriSlushanje () {
		StartCoroutine ("Slushaj");
	}

	IEnumerator Slushaj () {
		snimak = Microphone.Start (null, false, najduzeSnimanje, frekvencija);
		float pocetak = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup - pocetak < vremeCekanja) {
			yield return null;
			if (Glasno ()) {
				slusanje.ProverioSlushanje (true);
				yield break;
			}
		}
		Microphone.End (null);
		slusanje.ProverioSlushanje (false);
	}

	public void Snimaj () {
		StartCoroutine ("Snimanje");
	}

	/// <summary>
	/// Only what was recorded from the first loud window on is played back.
	/// </summary>
	IEnumerator Snimanje () {
		int pocetakGlasa = Microphone.GetPosition (null) - uzorci.Length;
		if (pocetakGlasa < 0) {
			pocetakGlasa = 0;
		}
		float poslednjiGlas = Time.realtimeSinceStartup;
		while (Microphone.IsRecording (null) && Time.realtimeSinceStartup - poslednjiGlas < pauzaZaKraj) {
			yield return null;
			if (Glasno ()) {
				poslednjiGlas = Time.realtimeSinceStartup;
			}
		}
		int kraj = najduzeSnimanje * frekvencija;
		if (Microphone.IsRecording (null)) {
			kraj = Microphone.GetPosition (null);
		}
		Microphone.End (null);

		float[] glas = new float[kraj - pocetakGlasa];
		snimak.GetData (glas, pocetakGlasa);
		AudioClip ponovljeno = AudioClip.Create ("glas", glas.Length, 1, frekvencija, false);
		ponovljeno.SetData (glas, 0);
		izvor.clip = ponovljeno;
		izvor.pitch = visinaGlasa;
		izvor.Play ();
		slusanje.Pushtam (ponovljeno.length / visinaGlasa);
	}

	/// <summary>
	/// Whether the last uzorci.Length samples recorded hold a voice.
	/// </summary>
	bool Glasno () {
		int pozicija = Microphone.GetPosition (null) - uzorci.Length;
		if (pozicija < 0) {
			return false;
		}
		snimak.GetData (uzorci, pozicija);
		for (int i = 0; i < uzorci.Length; i++) {
			if (Mathf.Abs (uzorci[i]) > pragGlasa) {
				return true;
			}
		}
		return false;
	}
}
