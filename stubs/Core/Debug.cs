// Stand-in for UnityEngine.Debug (Unity engine): messages go to the console (standard error); set
// Debug.Quiet to keep them out.
using System;

namespace UnityEngine {

	public static class Debug {

		public static bool Quiet;

		public static void Log(object message) { Pisi("", message); }
		public static void LogWarning(object message) { Pisi("Warning: ", message); }
		public static void LogError(object message) { Pisi("Error: ", message); }

		/// <summary>
		/// Draws nothing here, unlike Unity, which shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) {
		}

		static void Pisi(string vrsta, object poruka) {
			if (!Quiet) Console.Error.WriteLine(vrsta + poruka);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}
}
