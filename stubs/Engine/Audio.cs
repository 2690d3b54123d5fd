// Stand-in for the UnityEngine.Audio namespace (Unity engine): src names it in a using directive and calls
// none of its members; a namespace needs one type to exist in a compiled library.
namespace UnityEngine.Audio {

	public sealed class AudioMixer : Object {
	}
}
