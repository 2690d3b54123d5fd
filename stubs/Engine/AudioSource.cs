// Stand-in for UnityEngine.AudioSource, AudioClip, AudioListener and FFTWindow (Unity engine): a clip
// holds its samples; sources keep their clip and settings and whether they were told to play; no sound
// is made, so the listener's spectrum is all zeros.
using System;

namespace UnityEngine {
	public enum FFTWindow {
		BlackmanHarris = 5
	}

	public class AudioClip : Object {
		float[] uzorci = new float[0];
		int kanali = 1;
		int frekvencija = 1;

		// A clip of lengthSamples samples on each channel, silent until SetData.
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip klip = new AudioClip();
			klip.name = name;
			klip.uzorci = new float[lengthSamples * channels];
			klip.kanali = channels;
			klip.frekvencija = frequency;
			return klip;
		}

		// In seconds.
		public float length {
			get { return (float)(uzorci.Length / kanali) / frekvencija; }
		}

		// From offsetSamples on, channels interleaved; reading past the end goes on from the start, as
		// in Unity.
		public bool GetData(float[] data, int offsetSamples) {
			for (int i = 0; i < data.Length && uzorci.Length > 0; i++) {
				data[i] = uzorci[(offsetSamples * kanali + i) % uzorci.Length];
			}
			return true;
		}

		public bool SetData(float[] data, int offsetSamples) {
			for (int i = 0; i < data.Length && uzorci.Length > 0; i++) {
				uzorci[(offsetSamples * kanali + i) % uzorci.Length] = data[i];
			}
			return true;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public float volume { get; set; } = 1f;

		// Playing from Play until Stop: no clip ever ends by itself.
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		static AudioListener() {
			Engine.OnReset(() => volume = 1f);
		}

		public static float volume { get; set; } = 1f;

		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) {
			Array.Clear(samples, 0, samples.Length);
		}
	}
}
