// Stand-in for UnityEngine.Canvas (Unity engine): keeps the camera set on it; nothing is drawn.
namespace UnityEngine {
	public class Canvas : Behaviour {
		public Camera worldCamera { get; set; }
	}
}
