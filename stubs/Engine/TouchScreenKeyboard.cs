// Stand-in for UnityEngine.TouchScreenKeyboard and TouchScreenKeyboardType (Unity engine): Open gives a
// keyboard that is active and holds the text it was opened with; a test types by setting its text.
// Nothing is shown.
namespace UnityEngine {
	public enum TouchScreenKeyboardType {
		Default = 0
	}

	public class TouchScreenKeyboard {
		static TouchScreenKeyboard() {
			Engine.OnReset(() => hideInput = false);
		}

		public static bool hideInput { get; set; }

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
			return tastatura;
		}
	}
}
