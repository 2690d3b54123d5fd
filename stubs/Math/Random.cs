// Stand-in for UnityEngine.Random (Unity engine): random numbers from one shared System.Random that InitState seeds.
namespace UnityEngine {
	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) { generator = new System.Random(seed); }

		// min inclusive, max exclusive; min when equal; (max, min] when max < min.
		public static int Range(int min, int max) {
			if (min < max) return generator.Next(min, max);
			if (min > max) return min - generator.Next(min - max);
			return min;
		}

		// Both ends inclusive.
		public static float Range(float min, float max) {
			float t = (float)(generator.Next() / (double)(int.MaxValue - 1));
			return min + (max - min) * t;
		}
	}
}
