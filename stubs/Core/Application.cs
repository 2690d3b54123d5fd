// Stand-in for UnityEngine.Application, Screen, SystemInfo and UnityEngine.SceneManagement.SceneManager
// (Unity engine): the data folder, scene loads recorded by the Engine (the scenes' content is not written),
// Quit recorded; OpenURL opens nothing.
using System;
using System.IO;

namespace UnityEngine {

	public static class Application {

		static string folder;

		/// <summary>Set by Engine.Reset; else the environment variable GAME_DATA_PATH; else a folder under the
		/// user's home. Created on demand.</summary>
		public static string persistentDataPath {
			get {
				if (folder == null) {
					folder = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				}
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return SceneManagement.SceneManager.GetActiveScene().name; }
		}

		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool QuitRequested;

		internal static void Resetuj(string novi) {
			folder = novi;
			loadedLevel = 0;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			QuitRequested = false;
		}

		public static void LoadLevel(int index) {
			Engine.ZakaziScenu(index);
		}

		public static AsyncOperation LoadLevelAsync(int index) {
			return Engine.ZakaziScenu(index);
		}

		public static void Quit() {
			QuitRequested = true;
		}

		public static void OpenURL(string url) {
		}

		/// <summary>Nothing is rendered: writes a blank PNG of the screen's size. As on a device, the name
		/// is appended to persistentDataPath ("/MyTalkingPanda/Photo01.png" lands in it); a path already
		/// under it is taken as it is.</summary>
		public static void CaptureScreenshot(string filename, int superSize) {
			Texture2D slika = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			string put = filename.StartsWith(persistentDataPath) ? filename : persistentDataPath + "/" + filename.TrimStart('/');
			File.WriteAllBytes(put, slika.EncodeToPNG());
		}
	}

	public static class Screen {
		public static int width = 720;
		public static int height = 1280;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout;
	}

	public static class SystemInfo {
		public static string deviceName = "Stand-in device";
		public static bool supportsVibration = true;
		public static int systemMemorySize = 2048;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		public static void LoadScene(int sceneBuildIndex) {
			Engine.ZakaziScenu(sceneBuildIndex);
		}

		public static Scene GetActiveScene() {
			return new Scene(Application.loadedLevel, "Scene" + Application.loadedLevel);
		}
	}
}
