// Stand-in for UnityEngine.RenderSettings (Unity engine): keeps the scene's ambient light colour,
// back to Unity's default on Engine.Reset(); nothing is lit.
namespace UnityEngine {
	public static class RenderSettings {
		static readonly Color pocetnaBoja = new Color(0.2f, 0.2f, 0.2f, 1f);

		static RenderSettings() {
			Engine.OnReset(() => ambientLight = pocetnaBoja);
		}

		public static Color ambientLight { get; set; } = pocetnaBoja;
	}
}
