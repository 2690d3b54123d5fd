// Stand-in for UnityEngine.Microphone (Unity engine): a device whose samples a test may set
// (SetSamples), silence by default. Start hands back a clip holding them; the recording position
// advances with the engine's real time, and a recording is made once through (loop is taken as false).
using System;

namespace UnityEngine {

	public static class Microphone {

		static float[] uzorci;
		static bool snima;
		static float pocetak;
		static int frekvencija;
		static int duzina;

		static Microphone() {
			Engine.OnReset(() => { uzorci = null; snima = false; });
		}

		/// <summary>Stand-in only: what the device hears from the next Start on, one sample each 1/frequency s; null is silence.</summary>
		public static void SetSamples(float[] samples) {
			uzorci = samples;
		}

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) {
			frekvencija = frequency;
			duzina = lengthSec * frequency;
			pocetak = Time.realtimeSinceStartup;
			snima = true;
			float[] podaci = new float[duzina];
			if (uzorci != null) {
				Array.Copy(uzorci, podaci, Math.Min(uzorci.Length, duzina));
			}
			AudioClip klip = AudioClip.Create("Microphone", duzina, 1, frequency, false);
			klip.SetData(podaci, 0);
			return klip;
		}

		public static void End(string deviceName) {
			snima = false;
		}

		/// <summary>A recording stops by itself once its clip is full.</summary>
		public static bool IsRecording(string deviceName) {
			if (snima && (Time.realtimeSinceStartup - pocetak) * frekvencija >= duzina) {
				snima = false;
			}
			return snima;
		}

		/// <summary>The sample the recording has reached; 0 when not recording.</summary>
		public static int GetPosition(string deviceName) {
			if (!IsRecording(deviceName)) {
				return 0;
			}
			return (int)((Time.realtimeSinceStartup - pocetak) * frekvencija);
		}
	}
}
