using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : EngineTest {

	static readonly Color Plava = new Color(0f, 0f, 1f, 1f);
	static readonly Color Crvena = new Color(1f, 0f, 0f, 1f);

	static object[] ArgumentiPoziva(string metoda) {
		return AndroidJavaObject.Pozivi.Last(p => p.Method == metoda).Args;
	}

	[Fact]
	public void J2_TheHostsLanguageAndStartCallbacksAreKeptAndPassedOn() {
		Komunikacija k = PrvaScena.Napravi();
		k.SendMessage("PodesiJezik", "Arapski");
		k.SendMessage("UpaliIgru", "pali");
		Engine.RunSeconds(3.5f);

		Assert.Equal("Arapski", global::PlayerPrefs.GetString("jezik"));
		Assert.False(Komunikacija.upaliVolumeEkran);
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());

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

		k.SendMessage("CenaBagOfCoinsText", "3,99 €");
		k.SendMessage("CenaBagOfCoinsText", "");
		Assert.Equal("3,99 €", global::PlayerPrefs.GetString("CenaBegOfCoins"));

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
		CoinsDiamondsController.coinsDiamondsController = null;
		CoinsDiamondsController.PostaviBrojCoina(1000);

		k.InAppKupovina("PileOfCoins");
		Assert.Equal(new object[] { "PileOfCoins" }, ArgumentiPoziva("InAppKupovina"));
		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("BlokirajReklame"));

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
	public void J5_ASharedPhotoIsWatermarkedAndItsCopyHandedToTheHost() {
		Komunikacija k = PrvaScena.Napravi();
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
