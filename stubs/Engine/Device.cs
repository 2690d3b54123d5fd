// Stand-in for UnityEngine.Handheld and Caching (Unity engine): a vibration is only counted (back to 0
// on Engine.Reset()); the cache is always ready.
namespace UnityEngine {
	public static class Handheld {
		static Handheld() {
			Engine.OnReset(() => vibrateCount = 0);
		}

		// Stand-in only: how many times Vibrate was called.
		public static int vibrateCount;

		public static void Vibrate() {
			vibrateCount++;
		}
	}

	public static class Caching {
		public static bool ready {
			get { return true; }
		}
	}
}
