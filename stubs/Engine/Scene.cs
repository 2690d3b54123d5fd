// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine): the build index and name of a scene,
// made by SceneManager.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		internal Scene(int buildIndex, string name) {
			this.buildIndex = buildIndex;
			this.name = name;
		}

		public int buildIndex { get; }
		public string name { get; }
	}
}
