// Stand-in for UnityEngine.TextMesh, Font and GUIText (Unity engine): they keep the text, font, colour
// and size set on them; nothing is drawn.
namespace UnityEngine {
	public class Font : Object {
	}

	public class TextMesh : Component {
		public string text { get; set; } = "";
		public Font font { get; set; }
		public Color color { get; set; } = Color.white;
		public float characterSize { get; set; } = 1f;
	}

	public class GUIText : Behaviour {
		public string text { get; set; } = "";
	}
}
