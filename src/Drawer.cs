using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The drawer under the level button. It is found through returnInstance once it has been active.
/// </summary>
public class Drawer : MonoBehaviour {

	static Drawer instanca;

	/// <summary>
	/// The drawer's input field; ScreenFlowController hides it while a dialog is over it.
	/// </summary>
	public InputField input;

	void Awake(){
		instanca = this;
	}

	public static Drawer returnInstance(){
		return instanca;
	}

	/// <summary>
	/// Opens the drawer. The caller starts the button's animation.
	/// </summary>
	public void PaliDrawer(){
		instanca = this;
		gameObject.SetActive(true);
	}
}
