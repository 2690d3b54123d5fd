// Stand-in for UnityEngine.Input, Touch, TouchPhase and KeyCode (Unity engine): what Engine set for the
// current frame (mouse, keys, touches).
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		Escape = 27, Alpha1 = 49, Alpha2 = 50,
		A = 97, B = 98, D = 100, F = 102, H = 104, K = 107, L = 108, N = 110, Q = 113, R = 114, S = 115, X = 120, Y = 121, Z = 122
	}

	public enum TouchPhase {
		Began
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {

		internal static readonly HashSet<KeyCode> dole = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> gore = new HashSet<KeyCode>();
		internal static Touch[] dodiri = new Touch[0];
		static bool misDole, misDrzi, misGore;

		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled = true;

		internal static void Postavi(Vector3 pozicija, bool pritisnut, bool drzi, bool pusten) {
			mousePosition = pozicija;
			misDole = pritisnut;
			misDrzi = drzi;
			misGore = pusten;
		}

		internal static void PosleOkvira() {
			misDole = misDrzi = misGore = false;
			dole.Clear();
			gore.Clear();
			dodiri = new Touch[0];
		}

		internal static void Resetuj() {
			PosleOkvira();
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}

		/// <summary>
		/// Only button 0 can ever be pressed here: buttons 1 and 2, which Unity reports for the
		/// right and middle mouse buttons, always give false.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && misDrzi; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && misDole; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && misGore; }
		public static bool GetKeyDown(KeyCode key) { return dole.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return gore.Contains(key); }

		public static bool GetKeyUp(string name) {
			return Enum.TryParse(name, true, out KeyCode key) && gore.Contains(key);
		}

		public static int touchCount {
			get { return dodiri.Length; }
		}

		public static Touch[] touches {
			get { return (Touch[])dodiri.Clone(); }
		}

		public static Touch GetTouch(int index) {
			return dodiri[index];
		}
	}
}
