// Stand-in for the Unity engine's small enums and constants ScreenOrientation, SleepTimeout,
// NetworkReachability and SendMessageOptions (values as in Unity).
namespace UnityEngine {
	public enum ScreenOrientation {
		Portrait = 1
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum NetworkReachability {
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SendMessageOptions {
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
