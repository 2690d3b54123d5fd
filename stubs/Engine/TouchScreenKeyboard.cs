// Stand-in for UnityEngine.TouchScreenKeyboard and TouchScreenKeyboardType (Unity engine): Open gives a
// keyboard that is active and holds the text it was opened with, and keeps it as the device's open
// keyboard (OpenKeyboard), which a test or a run types into by setting its text and finishes by setting
// active false. Nothing is shown.
namespace UnityEngine {
	public enum TouchScreenKeyboardType {
		Default = 0
	}

	public class TouchScreenKeyboard {
		static TouchScreenKeyboard() {
			Engine.OnReset(() => { hideInput = false; OpenKeyboard = null; });
		}

		public static bool hideInput { get; set; }

		/// <summary>Stand-in only: the keyboard Open gave last, as the device shows it; null until one opens.</summary>
		public static TouchScreenKeyboard OpenKeyboard { get; private set; }

		// The game runs as on a phone, which has an on-screen keyboard.
		public static bool isSupported {
			get { return true; }
		}

		public string text { get; set; }
		public bool active { get; set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert) {
			TouchScreenKeyboard tastatura = new TouchScreenKeyboard();
			tastatura.text = text;
			tastatura.active = true;
			OpenKeyboard = tastatura;
			return tastatura;
		}
	}
}
