// Stand-in for UnityEngine.Gradient (Unity engine): colour keys (alpha taken from them) blended linearly; white with no keys.
namespace UnityEngine {
	public class Gradient {
		public GradientColorKey[] colorKeys = new GradientColorKey[0];

		public Color Evaluate(float time) {
			if (colorKeys.Length == 0) return Color.white;
			if (time <= colorKeys[0].time) return colorKeys[0].color;
			for (int i = 1; i < colorKeys.Length; i++) {
				GradientColorKey pre = colorKeys[i - 1], posle = colorKeys[i];
				if (time <= posle.time) return Color.Lerp(pre.color, posle.color, (time - pre.time) / (posle.time - pre.time));
			}
			return colorKeys[colorKeys.Length - 1].color;
		}
	}
}
