/*
 * These tests drive the game's host bridge, Komunikacija, by sending it the host's string messages
 * and then checking PlayerPrefs, the bridge's statics and the calls it recorded to the host.
 * ArgumentiPoziva reads back the arguments of the latest recorded call of a method. Most tests
 * start from the first scene built by PrvaScena. Some then load another scene index so that a
 * message reaches the scene that handles it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : EngineTest {

	static readonly Color Plava = new Color(0f, 0f, 1f, 1f);
	static readonly Color Crvena = new Color(1f, 0f, 0f, 1f);

	/// <summary>
	/// Last with a predicate throws when no call of that method was recorded, so a missing host
	/// call fails the test here.
	/// </summary>
	static object[] ArgumentiPoziva(string metoda) {
		return AndroidJavaObject.Pozivi.Last(p => p.Method == metoda).Args;
	}

	[Fact]
	public void J2_TheHostsCallbacksAreKeptAndPassedOnToTheGame() {
		Komunikacija k = PrvaScena.Napravi();
		k.SendMessage("PodesiJezik", "Arapski");
		k.SendMessage("UpaliIgru", "pali");
		Engine.RunSeconds(3.5f);

		Assert.Equal("Arapski", global::PlayerPrefs.GetString("jezik"));
		Assert.False(Komunikacija.upaliVolumeEkran);
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);

		// Quitting and resetting the engine does not clear the saved "jezik". The second start
		// therefore reads back "Arapski" even though "Engleski" is sent afterwards. That start
		// also raises the volume-screen flag and shows the loader rather than requesting a scene.
		Engine.ApplicationQuit();
		Engine.Reset(DataFolder);
		k = PrvaScena.Napravi();
		k.SendMessage("PodesiJezik", "Engleski");
		k.SendMessage("UpaliIgru", "pali");

		Assert.Equal("Arapski", global::PlayerPrefs.GetString("jezik"));
		Assert.True(Komunikacija.upaliVolumeEkran);
		Assert.True(k.loader.activeSelf);

		k.SendMessage("ProverioNet", "nema");
		Assert.False(Komunikacija.ImaNet);
		k.SendMessage("ProverioNet", "ima");
		Assert.True(Komunikacija.ImaNet);

		// The installed/not-installed pair for an app sets the ImaInstagram key and then deletes
		// it again.
		k.SendMessage("PodesavamAkoImaInstalirane", "instagram");
		Assert.True(global::PlayerPrefs.HasKey("ImaInstagram"));
		k.SendMessage("PodesavamAkoNemaInstalirane", "instagram");
		Assert.False(global::PlayerPrefs.HasKey("ImaInstagram"));

		k.SendMessage("Prikazan_Chartboost", "prikazan");
		Assert.True(Komunikacija.Chartboost);
		k.SendMessage("SkloniChartboost");
		Assert.Equal("SkloniChartboost", AndroidJavaObject.Pozivi.Last().Method);
		k.SendMessage("Prikazan_Chartboost", "sklonjen");
		Assert.False(Komunikacija.Chartboost);

		// The shop shows the store's price; an empty answer keeps the one before.
		k.SendMessage("CenaBagOfCoinsText", "3,99 €");
		k.SendMessage("CenaBagOfCoinsText", "");
		// The shop screen is built only after the prices arrive, so PodesiCenu must read the
		// stored price rather than one pushed to a live screen. Slot 3 gets the bag of coins, and
		// slot 1, which no message set, reads "$1.99".
		ShopZaCoinsEkran shop = Napravi<ShopZaCoinsEkran>("6ShopZaCoinsEkran", false);
		shop.ceneInapovaTXT = new UnityEngine.UI.Text[6];
		for (int i = 0; i < 6; i++) {
			shop.ceneInapovaTXT[i] = new GameObject("cena" + i).AddComponent<UnityEngine.UI.Text>();
		}
		shop.PodesiCenu();
		Assert.Equal("3,99 €", shop.ceneInapovaTXT[3].text);
		Assert.Equal("$1.99", shop.ceneInapovaTXT[1].text);

		k.SendMessage("PodesiAdTitle", "Naslov");
		k.SendMessage("PodesiCallToAction", "Instaliraj");
		k.SendMessage("UcitanNativeAd", "ima");
		Assert.True(NativeAdKontroler.ad_loaded);
		Assert.Equal("Naslov", NativeAdKontroler.title_text_str);
		Assert.Equal("Instaliraj", NativeAdKontroler.calltoaction_text_str);
		k.SendMessage("UcitanNativeAd", "nema");
		Assert.False(NativeAdKontroler.ad_loaded);
	}

	[Fact]
	public void J3_APurchaseGoesToTheHostAndOnlyItsAnswerGrantsThePack() {
		Komunikacija k = PrvaScena.Napravi();
		// With the controller static cleared, the coin count is set and read with no
		// CoinsDiamondsController instance behind it.
		CoinsDiamondsController.coinsDiamondsController = null;
		CoinsDiamondsController.PostaviBrojCoina(1000);

		k.InAppKupovina("PileOfCoins");
		Assert.Equal(new object[] { "PileOfCoins" }, ArgumentiPoziva("InAppKupovina"));
		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("BlokirajReklame"));

		// Only the host's purchase answer changes anything. For this pack, 1000 coins become 13000
		// (12000 added), and the ad-blocking key is written.
		k.KupioInApp("PileOfCoins");
		Assert.Equal(13000, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("BlokirajReklame"));

		// With ads blocked, no ad request reaches the host any more.
		k.Reklame("pocetak");
		Assert.DoesNotContain(AndroidJavaObject.Pozivi, p => p.Method == "Reklame");
	}

	[Fact]
	public void APurchaseOfAnotherProductBlocksAdsButGrantsNoCoins() {
		Komunikacija k = PrvaScena.Napravi();
		CoinsDiamondsController.coinsDiamondsController = null;
		CoinsDiamondsController.PostaviBrojCoina(1000);

		k.KupioInApp("InAppFullGame");

		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("BlokirajReklame"));
	}

	[Fact]
	public void J4_AWatchedVideoRewardsTheMainSceneOrTheMiniGameThatAskedForIt() {
		Komunikacija k = PrvaScena.Napravi();
		k.SendMessage("PodesiJezik", "Engleski");
		Engine.RunFrame();
		// The main scene index is loaded and a fresh GlavnaScena is built, so the watched video is
		// taken by the main scene. That scene opens only the Reward dialog, showing "+" and the
		// video prize.
		Application.LoadLevel(MainSetterController.babySanta_MainScene_Index);
		ScenaZaSobe.NovoPokretanje();
		GlavnaScena g = GlavnaScena.Napravi();
		Engine.RunFrame();
		CoinsDiamondsController.PostaviBrojCoina(100);

		k.PustiVideoReklame("shop");
		Assert.Equal(new object[] { "shop" }, ArgumentiPoziva("PustiVideoReklame"));
		// The listening block is on while the video plays and is lifted by the host's "watched"
		// answer.
		Assert.True(Komunikacija.blokirajSlusanjeZbogVidea);
		k.SendMessage("OdgledaoVideoReklame", "");

		Assert.False(Komunikacija.blokirajSlusanjeZbogVidea);
		Assert.Equal(100 + Komunikacija.dobitakVideo, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(new[] { (int)Dialogs2DController.dijalozi.Reward }, g.OtvoreniDijalozi());
		Assert.Equal("+" + Komunikacija.dobitakVideo, Dialogs2DController.rewardDialogController.RewardTextMesh.text);
		Assert.Equal(1, global::PlayerPrefs.GetInt("brojOdgledanihVidea"));

		// The snake game (scene 6): the video at the end of a round pays the round's coins twice.
		Application.LoadLevel(6);
		// The tag lets Camera.main find this camera in the snake scene.
		GameObject kamera = new GameObject("Main Camera");
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera>();
		Frost(kamera);
		// The object stays switched off while its fields are filled, so the scripts' Awake and
		// OnEnable run only at SetActive(true), with every reference in place.
		GameObject protok = Iskljucen("KontrolaProtokaKrozEkraneZmija");
		KontrolaProtokaKrozEkraneZmija zmija = protok.AddComponent<KontrolaProtokaKrozEkraneZmija>();
		zmija.Muzika = new GameObject("Muzika");
		zmija.kontroleSve = new GameObject("kontroleSve");
		zmija.ceoHUD = new GameObject("ceoHUD");
		zmija.teme = new[] { new GameObject("tema") };
		zmija.brojOsvojenihCoina = new GameObject("brojOsvojenihCoina").AddComponent<TextMesh>();
		zmija.brojOsvojenihPoena = new GameObject("brojOsvojenihPoena").AddComponent<TextMesh>();
		zmija.highscorePoena = new GameObject("highscorePoena").AddComponent<TextMesh>();
		zmija.ekrani = new GameObject("Ekrani").AddComponent<KontrolaEkranaZmija>();
		zmija.ekrani.Ekrani = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			zmija.ekrani.Ekrani[i] = new GameObject("ekran" + i);
			zmija.ekrani.Ekrani[i].SetActive(false);
		}
		// Screen 1 carries KrajIgrice, the end-of-round screen that the watched video must open.
		KrajIgrice kraj = zmija.ekrani.Ekrani[1].AddComponent<KrajIgrice>();
		kraj.brojKoina = zmija.brojOsvojenihCoina;
		kraj.animacija = new GameObject("animacija");
		protok.SetActive(true);
		Engine.RunFrame();
		KomunikacijaZmija.brojKoina = 30;
		KomunikacijaZmija.trenutanSkor = 12;
		// Worked case: a round of 30 coins, paid twice, adds 60 to the count taken here and writes
		// "60". The video counter stays at 1, so this video is not counted again. The double-coins
		// flag is cleared, and the round's score of 12 is saved as the snake high score.
		int pre = CoinsDiamondsController.VratiBrojCoina();

		k.SendMessage("OdgledaoVideoReklame", "");
		Engine.RunSeconds(4f);

		Assert.True(zmija.ekrani.Ekrani[1].activeSelf);
		Assert.Equal(pre + 60, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("60", zmija.brojOsvojenihCoina.text);
		Assert.False(KrajIgrice.odgledaoVideoZaDoubleCoins);
		Assert.Equal(12, global::PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal(1, global::PlayerPrefs.GetInt("brojOdgledanihVidea"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AVideoWatchedWhereNoSceneTakesItGivesNothing() {
		Komunikacija k = PrvaScena.Napravi();
		// At this scene index no scene takes the video, so the coins stay at 100 and the video
		// counter key is never created.
		Application.LoadLevel(5);
		CoinsDiamondsController.PostaviBrojCoina(100);

		k.SendMessage("OdgledaoVideoReklame", "");

		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("brojOdgledanihVidea"));
	}

	[Fact]
	public void J5_ASharedPhotoIsWatermarkedAndItsCopyHandedToTheHost() {
		Komunikacija k = PrvaScena.Napravi();
		// A 2×2 blue watermark is laid over a 4×4 red photo. Texture coordinates start at the
		// bottom left. Blue at (3,0) and (2,1) with red at (1,0) and (3,2) shows the mark filling
		// the bottom-right 2×2 corner of the shared copy.
		k.watermark = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		for (int x = 0; x < 2; x++) {
			for (int y = 0; y < 2; y++) {
				k.watermark.SetPixel(x, y, Plava);
			}
		}
		Texture2D foto = new Texture2D(4, 4, TextureFormat.ARGB32, false);
		for (int x = 0; x < 4; x++) {
			for (int y = 0; y < 4; y++) {
				foto.SetPixel(x, y, Crvena);
			}
		}
		string putanja = Path.Combine(Application.persistentDataPath, "Slika.png");
		File.WriteAllBytes(putanja, foto.EncodeToPNG());

		k.SendMessage("FaceShareSlike", putanja);

		// The host receives the path of a new file, not the photo's own path.
		string kopija = (string)ArgumentiPoziva("ShareSlikeFB")[0];
		Assert.NotEqual(putanja, kopija);
		Texture2D poslata = new Texture2D(1, 1, TextureFormat.ARGB32, false);
		Assert.True(poslata.LoadImage(File.ReadAllBytes(kopija)));
		Assert.Equal(Plava, poslata.GetPixel(3, 0));
		Assert.Equal(Plava, poslata.GetPixel(2, 1));
		Assert.Equal(Crvena, poslata.GetPixel(1, 0));
		Assert.Equal(Crvena, poslata.GetPixel(3, 2));
		// The original is left as it was; the share text for a photo outside the colouring book
		// goes first.
		Assert.True(foto.LoadImage(File.ReadAllBytes(putanja)));
		Assert.Equal(Crvena, foto.GetPixel(3, 0));
		Assert.Equal(new object[] { "ShareGalery1", "Engleski" }, ArgumentiPoziva("RazneFunkcije"));
	}
}
