// Stand-in for UnityEngine.Time (Unity engine): advanced by the Engine frame loop; timeScale scales game time.
namespace UnityEngine {

	public static class Time {

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void Napreduj(float trajanje) {
			frameCount++;
			deltaTime = trajanje * timeScale;
			time += deltaTime;
			realtimeSinceStartup += trajanje;
		}

		internal static void Resetuj() {
			time = deltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
