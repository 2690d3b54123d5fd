// Stand-in for UnityEngine.UI's Graphic, Image, Text, Selectable, InputField and ScrollRect (Unity's UI
// package): they keep the values set on them; one Selectable at a time is selected, and an input
// field has focus while it is the selected one after ActivateInputField. Nothing is drawn.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic {
		public float fillAmount { get; set; } = 1f;
	}

	public class Text : Graphic {
		public Font font { get; set; }
		public string text { get; set; } = "";
	}

	public class Selectable : Behaviour {
		static Selectable izabran;

		static Selectable() {
			Engine.OnReset(() => izabran = null);
		}

		internal bool izabranJe {
			get { return ReferenceEquals(izabran, this); }
		}

		public void Select() {
			InputField staro = izabran as InputField;
			if (!ReferenceEquals(staro, null) && !ReferenceEquals(staro, this)) {
				staro.aktivan = false;
			}
			izabran = this;
		}
	}

	public class InputField : Selectable {
		internal bool aktivan;

		public string text { get; set; } = "";
		public Graphic placeholder { get; set; }

		public bool isFocused {
			get { return aktivan && izabranJe; }
		}

		// Selects the field and starts editing it; selecting another one ends its focus.
		public void ActivateInputField() {
			Select();
			aktivan = true;
		}
	}

	public class ScrollRect : Behaviour {
		public RectTransform content { get; set; }
	}
}
