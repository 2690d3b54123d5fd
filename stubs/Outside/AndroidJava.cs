// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject (Unity engine) and for the game's
// Android activity behind them: GetStatic<AndroidJavaObject>("currentActivity") gives the activity,
// which records every Call in order (AndroidJavaObject.Pozivi) and prints it to the log. Call<T>
// answers default(T), but for ReturnCurrentAppVersion: the installed app's version, from the setting
// GAME_APP_VERSION (unset: 0, unknown). It never calls the game back.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {

		// One call to the activity: the method's name and the arguments as passed.
		public sealed record Poziv(string Method, object[] Args);

		public static readonly List<Poziv> Pozivi = new List<Poziv>();

		static AndroidJavaObject() {
			Engine.OnReset(() => Pozivi.Clear());
		}

		internal AndroidJavaObject() {
		}

		public void Call(string methodName, params object[] args) {
			Zapisi(methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args) {
			Zapisi(methodName, args);
			if (methodName == "ReturnCurrentAppVersion") {
				int.TryParse(Environment.GetEnvironmentVariable("GAME_APP_VERSION"), out int verzija);
				return (ReturnType)(object)verzija;
			}
			return default(ReturnType);
		}

		// Only the activity is there to be had: "currentActivity" of com.unity3d.player.UnityPlayer.
		public FieldType GetStatic<FieldType>(string fieldName) {
			if (typeof(FieldType) == typeof(AndroidJavaObject)) {
				return (FieldType)(object)new AndroidJavaObject();
			}
			return default(FieldType);
		}

		public void Dispose() {
		}

		static void Zapisi(string methodName, object[] args) {
			if (args == null) {
				args = new object[] { null };
			}
			Pozivi.Add(new Poziv(methodName, args));
			Debug.Log("Android activity: " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass(string className) {
		}
	}
}
