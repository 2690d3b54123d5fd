// Stand-in for UnityEngine.GradientColorKey (Unity engine): one colour of a Gradient at a time 0..1.
namespace UnityEngine {
	public struct GradientColorKey {
		public Color color;
		public float time;
	}
}
