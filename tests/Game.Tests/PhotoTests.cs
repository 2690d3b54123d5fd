/*
 * Checks taking a screenshot, saving it under persistentDataPath, showing it on the share screen,
 * browsing and deleting photos, and sharing one through the host. Scena builds the HUD scene, a
 * watermark texture, ScreenShotKontroler, the four room controllers with their buttons to hide,
 * then the share screen and an active photo mission with id 47. SlikajIDocekaj starts a shot and
 * runs frames until the share screen shows, since the capture spans several frames. Slika(n) is
 * the expected path of photo n, numbered by the brojka counter.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PhotoTests : EngineTest {

	HudScena h;
	ShareScreenController share;
	GameObject dugmeSobe;

	string Slika(int n) {
		return Application.persistentDataPath + "/MyTalkingPanda/Photo0" + n + ".png";
	}

	static bool Pozvan(string metod) {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == metod);
	}

	// The camera controller, the four rooms' buttons hidden for a photo, the share screen (full screen
	// 7) with its two picture quads, arrows and buttons, the photo mission 47 and the host bridge.
	void Scena() {
		h = HudScena.Napravi();
		Komunikacija kom = HudScena.Most();
		kom.watermark = new Texture2D(8, 8, TextureFormat.ARGB32, false);
		ScreenShotKontroler.screenShotKontroler = new GameObject("ScreenShotKontroler").AddComponent<ScreenShotKontroler>();
		dugmeSobe = new GameObject("SlikajDugme");
		LivingRoom2DController.livingRoom2DController = Iskljucen<LivingRoom2DController>("LivingRoom2DController");
		// Only the living room gets a button to hide, so the test can check it is on again after
		// the shot; the other rooms get empty arrays.
		LivingRoom2DController.livingRoom2DController.dugmiciZaGasenjePriscreenShootu = new[] { dugmeSobe };
		KitchenRoom2DController.kitchenRoom2DController = Iskljucen<KitchenRoom2DController>("KitchenRoom2DController");
		KitchenRoom2DController.kitchenRoom2DController.dugmiciZaGasenjePriscreenShootu = new GameObject[0];
		BedRoom2DController.bedRoom2DController = Iskljucen<BedRoom2DController>("BedRoom2DController");
		BedRoom2DController.bedRoom2DController.dugmiciZaGasenjePriscreenShootu = new GameObject[0];
		BathRoom2DController.bathRoom2DController = Iskljucen<BathRoom2DController>("BathRoom2DController");
		BathRoom2DController.bathRoom2DController.dugmiciZaGasenjePriscreenShootu = new GameObject[0];

		GameObject ekran = h.Ekrani[(int)FullScreenController.uloga.shareEkran];
		share = ekran.AddComponent<ShareScreenController>();
		ShareScreenController.shareScreenController = share;
		share.matGlavni1 = new Material();
		share.matGlavni2 = new Material();
		share.slika1 = new GameObject("slika1");
		share.slika2 = new GameObject("slika2");
		share.anim1Slika = share.slika1.AddComponent<Animator>();
		share.anim2Slika = share.slika2.AddComponent<Animator>();
		share.StrelicaLevo = new GameObject("StrelicaLevo");
		share.StrelicaDesno = new GameObject("StrelicaDesno");
		foreach (string ime in new[] { "StrelicaLevoDugme", "StrelicaDesnoDugme", "xDugme", "DeleteDugme", "FaceDugme", "InstagramDugme", "TwitterDugme", "TumblrDugme", "DefaultDugme" }) {
			h.Dugme(ime, ekran.transform);
		}

		MisijeGlavnaKontrola misije = new GameObject("MisijeGlavnaKontrola").AddComponent<MisijeGlavnaKontrola>();
		misije.spisakZadataka = new MisijeGlavnaKontrola.ZadaciFinalno();
		// The photo mission needs 3 steps and counts them in the fotografisanje key: 1 after the
		// shot, 2 after the share.
		misije.spisakZadataka.Add(new MisijeGlavnaKontrola.Zadaci { ime_zadatka = "fotografisanje", idmisije = 47, viseRazlicitihZadataka = true, brojMisijaKojeTrebaIzvrsiti = 3, aktivnaMisija = true });
		Engine.RunFrame();
	}

	void SlikajIDocekaj() {
		ScreenShotKontroler.screenShotKontroler.Slikaj();
		// At most 60 frames, so a capture that never opens the screen ends the loop and the
		// asserts fail instead of hanging.
		for (int i = 0; i < 60 && !share.gameObject.activeSelf; i++) {
			Engine.RunFrame();
		}
	}

	[Fact]
	public void J28_APhotoIsSavedShownOnTheShareScreenAndSharedThroughTheHost() {
		Scena();
		SlikajIDocekaj();

		Assert.True(File.Exists(Slika(1)));
		Assert.Equal(1, global::PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "OsveziGaleriju" && (string)p.Args[0] == Slika(1));
		Assert.True(share.gameObject.activeSelf);
		// The main picture's texture is expected to be as wide as the screen.
		Assert.Equal(Screen.width, share.matGlavni1.mainTexture.width);
		Assert.True(dugmeSobe.activeSelf);
		Assert.Equal(1, global::PlayerPrefs.GetInt("fotografisanje"));

		h.Tapni(GameObject.Find("FaceDugme"));
		Engine.RunSeconds(0.6f);
		// Sharing is expected to copy the shown photo to the fixed SlikaZaShare/Photo.png path,
		// which is the argument ShareSlikeFB receives.
		string oznacena = Application.persistentDataPath + "/SlikaZaShare/Photo.png";
		Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "ShareSlikeFB" && (string)p.Args[0] == oznacena);
		Assert.True(File.Exists(oznacena));
		Assert.Equal(2, global::PlayerPrefs.GetInt("fotografisanje"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnEmptyGalleryShowsItsDialogAndThePhotosCanBeBrowsedAndDeleted() {
		Scena();
		// With no photos saved yet, Galerija is expected to show the PraznaGalerija dialog.
		ScreenShotKontroler.screenShotKontroler.Galerija();
		Assert.True(h.Dijalozi[(int)Dialogs2DController.dijalozi.PraznaGalerija].activeSelf);

		SlikajIDocekaj();
		// The room is shown again between shots so the second SlikajIDocekaj again waits for the
		// share screen to open; brojka then reads 2 and the left arrow shows.
		ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
		SlikajIDocekaj();
		Assert.Equal(2, global::PlayerPrefs.GetInt("brojka"));
		Assert.True(share.StrelicaLevo.activeSelf);

		// The left arrow is expected to load the other photo into the second material.
		h.Tapni(GameObject.Find("StrelicaLevoDugme"));
		Assert.NotNull(share.matGlavni2.mainTexture);
		// Deleting photo 1 leaves only photo 2, so the left arrow goes off while the screen stays;
		// deleting the last photo closes the screen and brings back the shared room HUD.
		h.Tapni(GameObject.Find("DeleteDugme"));
		Assert.False(File.Exists(Slika(1)));
		Assert.True(File.Exists(Slika(2)));
		Assert.False(share.StrelicaLevo.activeSelf);
		Assert.True(share.gameObject.activeSelf);

		h.Tapni(GameObject.Find("DeleteDugme"));
		Assert.False(File.Exists(Slika(2)));
		Assert.False(share.gameObject.activeSelf);
		Assert.True(Scene2dController.scene2DController.zajednickoZaSobe.activeSelf);
	}

	[Fact]
	public void InTheBathAndTeethScenesAPhotoOpensTheirShareScreenWithOnlyTheMusicLeft() {
		SoundController zvuci = ZvuciScene("SoundController");
		SoundController.soundController = zvuci;
		GameObject go = Iskljucen("TakeScreenShotDrugeScene");
		ScreenShotKontrolerDrugeScene kontroler = go.AddComponent<ScreenShotKontrolerDrugeScene>();
		kontroler.ShareScreenZaSlike = Iskljucen("ShareScreenZaSlike");
		kontroler.slika = new GameObject("slika");
		kontroler.SlikanaSlika1 = new Material();
		kontroler.Kamera = new GameObject("Kamera");
		kontroler.DugmiciDrugaScenaZaGasenja = new[] { new GameObject("TusDugme") };
		// brojka starts at 4, so this shot is expected at Slika(5), the path ending Photo05.png.
		global::PlayerPrefs.SetInt("brojka", 4);
		go.SetActive(true);
		Engine.RunFrame();

		// SendMessage calls Slikaj by name, as a button would, and the loop waits up to 60 frames
		// for the share screen.
		go.SendMessage("Slikaj");
		for (int i = 0; i < 60 && !kontroler.ShareScreenZaSlike.activeSelf; i++) {
			Engine.RunFrame();
		}
		Assert.True(File.Exists(Slika(5)));
		Assert.NotNull(kontroler.SlikanaSlika1.mainTexture);
		Assert.True(kontroler.ShareScreenZaSlike.activeSelf);
		// During the shot sound 0 is expected off while the background music stays on; closing the
		// share screen brings sound 0 back.
		Assert.False(zvuci.Zvuci[0].gameObject.activeSelf);
		Assert.True(zvuci.Zvuci[(int)SoundController.sveTeme.BACKGROUND_MUSIC].gameObject.activeSelf);

		go.SendMessage("UgasiShareEkran", "dsds");
		Assert.False(kontroler.ShareScreenZaSlike.activeSelf);
		Assert.True(zvuci.Zvuci[0].gameObject.activeSelf);
	}
}
