using UnityEngine;

/// <summary>
/// The part of the main scene that its screens and dialogs lean on, made as the scene holds it: the HUD
/// camera with its frost, the dialogs' holder with one (switched off) object per dialog number, the pet's
/// animation controller, the bubbles, the sounds, the 3D part (switched off, as while a 2D screen shows) and
/// the screen flow (held switched off: its Start routes into rooms not built here; its methods are called).
/// A button is an object with a box collider in front of the HUD camera; Tapni presses and releases on it
/// one frame apart, as a finger's tap.
/// </summary>
public abstract class HudEkranTest : EngineTest {

	protected readonly Camera HudKamera;
	protected readonly Dialogs2DController Dijalozi;
	int brojDugmadi;

	protected HudEkranTest() {
		GameObject kamera = new GameObject("HudCamera");
		kamera.transform.position = new Vector3(0f, 0f, -10f);
		HudKamera = kamera.AddComponent<Camera>();
		HudKamera.orthographic = true;
		kamera.AddComponent<FrostAnimation>();
		Scene2dController.scene2DController = Napravi<Scene2dController>();
		Scene2dController.scene2DController.HudCamera = HudKamera;

		Scene3dController.scene3dController = Napravi<Scene3dController>();
		Scene3dController.scene3dController.sve3D = new GameObject("sve3D");
		Scene3dController.scene3dController.sve3D.SetActive(false);

		AnimationController.animationControler = Napravi<AnimationController>();
		AnimationController.animationControler.objekatZaSlushanje = new GameObject("objekatZaSlushanje");
		Bubbles2DController.bubbles2DController = Napravi<Bubbles2DController>();
		SoundController.soundController = Napravi<SoundController>();

		Dijalozi = Napravi<Dialogs2DController>("Dialogs2DController");
		Dijalozi.dijaloziSvi = new GameObject[32];
		for (int i = 0; i < Dijalozi.dijaloziSvi.Length; i++) {
			Dijalozi.dijaloziSvi[i] = new GameObject("Dijalog" + i);
			Dijalozi.dijaloziSvi[i].SetActive(false);
		}
		Dialogs2DController.dialogs2DController = Dijalozi;
		Dialogs2DController.aktivanDijalog = false;
		Komunikacija.Chartboost = false;
		// No missions are kept in these tests' scenes.
		MisijeGlavnaKontrola.kontrolaMisija = null;

		GameObject flow = new GameObject("ScreenFlowController");
		flow.SetActive(false);
		ScreenFlowController.screenFlowController = flow.AddComponent<ScreenFlowController>();
	}

	/// <summary>The dialog of that number with its script on it, still switched off.</summary>
	protected T Dijalog<T>(int broj) where T : MonoBehaviour {
		return Dijalozi.dijaloziSvi[broj].AddComponent<T>();
	}

	/// <summary>A button of that name, under the given object, in its own spot in front of the HUD camera.</summary>
	protected GameObject Dugme(string ime, GameObject roditelj = null) {
		GameObject dugme = new GameObject(ime);
		if (roditelj != null) {
			dugme.transform.SetParent(roditelj.transform);
		}
		dugme.transform.position = new Vector3(2f * brojDugmadi++, 0f, 0f);
		dugme.AddComponent<BoxCollider>();
		return dugme;
	}

	/// <summary>A finger's tap on the shown button of that name.</summary>
	protected void Tapni(string ime) {
		GameObject dugme = GameObject.Find(ime);
		Xunit.Assert.True(dugme != null, "no shown button " + ime);
		Vector3 tacka = HudKamera.WorldToScreenPoint(dugme.transform.position);
		Engine.MouseButtonDown(tacka);
		Engine.RunFrame();
		Engine.MouseButtonUp(tacka);
		Engine.RunFrame();
	}
}
