// Stand-in for UnityEngine.Sprite and SpriteRenderer (Unity engine): the renderer keeps its sprite and
// colour; nothing is drawn.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
}
