using UnityEngine;

/// <summary>
/// Tests of the main scene's screens and dialogs: each starts from HudScena, the part of the main scene
/// they lean on (no missions kept). Buttons are HudScena's; Tapni taps the shown one of that name.
/// </summary>
public abstract class HudEkranTest : EngineTest {

	protected readonly HudScena Hud;
	protected readonly Camera HudKamera;
	protected readonly Dialogs2DController Dijalozi;

	protected HudEkranTest() {
		Hud = HudScena.Napravi();
		HudKamera = Hud.Kamera;
		Dijalozi = Dialogs2DController.dialogs2DController;
	}

	/// <summary>
	/// The start's Komunikacija with its update check, awake and starting on the next frame, which the
	/// dialogs and screens find by name to reach the host; the host calls recorded so far are cleared.
	/// </summary>
	protected static void KomunikacijaSaStarta() {
		GameObject go = Iskljucen("Komunikacija");
		go.AddComponent<Komunikacija>();
		go.AddComponent<ForcedUpdateHelper>();
		go.SetActive(true);
		AndroidJavaObject.Pozivi.Clear();
	}

	/// <summary>The dialog of that number with its script on it, still switched off.</summary>
	protected T Dijalog<T>(int broj) where T : MonoBehaviour {
		return Dijalozi.dijaloziSvi[broj].AddComponent<T>();
	}

	protected GameObject Dugme(string ime, GameObject roditelj = null) {
		return Hud.Dugme(ime, roditelj == null ? null : roditelj.transform);
	}

	/// <summary>A finger's tap on the shown button of that name.</summary>
	protected void Tapni(string ime) {
		GameObject dugme = GameObject.Find(ime);
		Xunit.Assert.True(dugme != null, "no shown button " + ime);
		Hud.Tapni(dugme);
	}
}
