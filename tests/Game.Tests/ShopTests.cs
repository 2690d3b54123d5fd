/*
 * These tests cover the coin shop, its chest room and the full-game and special-offer screens.
 * Scena builds them on HudScena's full screens. Each test opens a screen through
 * ScreenFlowController, runs one frame, and taps buttons that Dugme finds by name. Results are
 * read from CoinsDiamondsController's coin count, PlayerPrefs keys, item states, the chest room's
 * counters and the host purchase calls in AndroidJavaObject.Pozivi. The tests expect chest
 * purchases to spend coins and unlock items directly. Coin packs, the full game and the special
 * offer are expected only to ask the host and to leave coins unchanged.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest {

	HudScena h;
	ShopZaCoinsEkran shop;
	KovceziSoba kovceg;

	// The coin shop (full screen 13) with its coins and chests tabs and buttons, the share and follow
	// offers it counts, and the chest room it opens after a chest is bought.
	void Scena() {
		h = HudScena.Napravi();
		HudScena.Most();
		HudScena.ItemKontroleri();
		GameObject ekran = h.Ekrani[(int)FullScreenController.uloga.CoinsDiamondShop];
		ekran.name = "6ShopZaCoinsEkran";
		shop = ekran.AddComponent<ShopZaCoinsEkran>();
		shop.sharePonude = h.SharePonude();
		shop.followPonude = h.FollowPonude();
		shop.shareGO = Objekat("share", ekran.transform);
		shop.followGO = Objekat("follow", ekran.transform);
		// The six price texts. The coin pack test expects index 2 to read "$4.99".
		shop.ceneInapovaTXT = Enumerable.Range(0, 6).Select(i => new GameObject("cena" + i).AddComponent<Text>()).ToArray();
		shop.brojKoinaShare = new GameObject("brojKoinaShare").AddComponent<Text>();
		shop.brojKoinaFollow = new GameObject("brojKoinaFollow").AddComponent<Text>();
		shop.specialOfferDugme = Objekat("special", ekran.transform);
		shop.specialOfferDugme2 = Objekat("special2", ekran.transform);
		shop.videoAktivanDugme = Objekat("videoAktivan", ekran.transform);
		shop.videoNeaktivanDugme = Objekat("videoNeaktivan", ekran.transform);
		shop.canvasScroll = Objekat("canvasScroll", ekran.transform);
		shop.canvasScroll.AddComponent<Canvas>();
		shop.coinsDeo = Objekat("coinsDeo", ekran.transform);
		shop.chestsDeo = Objekat("chestsDeo", ekran.transform);
		// There are nine coin item buttons named "DugmeShopItem" plus the package name. Tests look
		// up, for example, DugmeShopItemPile and DugmeShopItemSafe, so the names must stay as
		// written.
		foreach (string paket in new[] { "Special", "Handfull", "Pile", "Bag", "Chest", "Safe", "Watch", "Share", "Follow" }) {
			h.Dugme("DugmeShopItem" + paket, shop.coinsDeo.transform);
		}
		h.Dugme("CoinsShopDugme", ekran.transform);
		h.Dugme("PremiumShopDugme", ekran.transform);
		h.Dugme("CloseDuggme", ekran.transform);
		shop.kovceg1Zatvoren = Objekat("kovceg1Zatvoren", shop.chestsDeo.transform);
		shop.kovceg1Otvoren = Objekat("kovceg1Otvoren", shop.chestsDeo.transform);
		shop.kovceg2Zatvoren = Objekat("kovceg2Zatvoren", shop.chestsDeo.transform);
		shop.kovceg2Otvoren = Objekat("kovceg2Otvoren", shop.chestsDeo.transform);
		// Each chest's buy button is a child of its closed chest object.
		h.Dugme("DugmeKovceg1", shop.kovceg1Zatvoren.transform);
		h.Dugme("DugmeKovceg2", shop.kovceg2Zatvoren.transform);

		// The chest room starts inactive and is handed to the shop as dodelaNagradaEkran. The
		// tests expect a chest purchase to show this room and hide the shop.
		GameObject soba = Iskljucen("KovceziSoba");
		kovceg = soba.AddComponent<KovceziSoba>();
		shop.dodelaNagradaEkran = soba;
		kovceg.kartaAnim = soba.AddComponent<Animator>();
		kovceg.kovceg1 = Objekat("kovceg1", soba.transform);
		kovceg.kovceg2 = Objekat("kovceg2", soba.transform);
		kovceg.kovceg1Anim = Objekat("anim1", kovceg.kovceg1.transform).AddComponent<Animator>();
		kovceg.kovceg2Anim = Objekat("anim2", kovceg.kovceg2.transform).AddComponent<Animator>();
		kovceg.ostaloKarataText1 = new GameObject("ostalo1").AddComponent<TextMesh>();
		kovceg.ostaloKarataText2 = new GameObject("ostalo2").AddComponent<TextMesh>();
		kovceg.holderSlika1 = Objekat("slike1", soba.transform).transform;
		kovceg.holderSlika2 = Objekat("slike2", soba.transform).transform;
		// holderSlika1 gets 20 children and holderSlika2 gets 45. The counters the tests expect
		// after opening, "19" for chest 1 and "44" for chest 2, are one less than these child
		// counts.
		for (int i = 0; i < 45; i++) {
			if (i < 20) Objekat("slika" + i, kovceg.holderSlika1);
			Objekat("slika" + i, kovceg.holderSlika2);
		}
		h.Dugme("ChestAnimDugme", soba.transform);
	}

	/// <summary>
	/// Looks up an object by name in the scene. The close button is spelled "CloseDuggme", and
	/// lookups must use that spelling.
	/// </summary>
	GameObject Dugme(string ime) {
		return GameObject.Find(ime);
	}

	[Fact]
	public void J25_AChestBoughtWithCoinsUnlocksItsItemsAndShowsItsCards() {
		Scena();
		// kapa unlocks with chest 1 and lampa with chest 2. Buying chest 1 is expected to make
		// kapa owned and newly unlocked and to leave lampa's state unchanged.
		MainModelItemsModel kapa = new MainModelItemsModel { element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.visor_glasses, elementState = ItemModel.ElementState.ElementUnlocksWithChest1 };
		MainModelController.mainModelController.Glasses.Add(kapa);
		BedRoomItemsModel lampa = new BedRoomItemsModel { elementState = ItemModel.ElementState.ElementUnlocksWithChest2 };
		BedRoomItemController.bedRoomItemController.lamps.Add(lampa);
		CoinsDiamondsController.PostaviBrojCoina(30000);
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.RunFrame();
		Assert.True(shop.coinsDeo.activeSelf);

		h.Tapni(Dugme("PremiumShopDugme"));
		h.Tapni(Dugme("DugmeKovceg1"));

		Assert.Equal(5000, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(global::PlayerPrefs.HasKey("kovceg1kupljen"));
		Assert.Equal(ItemModel.ElementState.ElementOwned, kapa.GetElementCurrentState());
		Assert.True(kapa.isThisNewUnlockedElement());
		Assert.Equal(ItemModel.ElementState.ElementUnlocksWithChest2, lampa.GetElementCurrentState());
		Assert.False(shop.gameObject.activeSelf);
		Assert.True(kovceg.gameObject.activeSelf);
		Assert.Equal("19", kovceg.ostaloKarataText1.text);

		// Each tap is followed by 1.1 seconds of engine time so that the card animation finishes.
		// Nineteen rounds take the counter from "19" to "0" and leave card 19 shown; one more tap
		// closes the room and reopens the shop with chest 1 shown as open.
		for (int i = 0; i < 19; i++) {
			h.Tapni(Dugme("ChestAnimDugme"));
			Engine.RunSeconds(1.1f);
		}
		Assert.Equal("0", kovceg.ostaloKarataText1.text);
		Assert.True(kovceg.holderSlika1.GetChild(19).gameObject.activeSelf);
		h.Tapni(Dugme("ChestAnimDugme"));
		Assert.False(kovceg.gameObject.activeSelf);
		Assert.True(shop.gameObject.activeSelf);
		Assert.True(shop.kovceg1Otvoren.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LeavingTheChestRoomDuringACardSwapLeavesTheNextChestRoomTakingTaps() {
		Scena();
		CoinsDiamondsController.PostaviBrojCoina(95000);
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.RunFrame();
		h.Tapni(Dugme("PremiumShopDugme"));
		h.Tapni(Dugme("DugmeKovceg1"));
		h.Tapni(Dugme("ChestAnimDugme"));
		// Escape is sent while the first card swap is still running. The test then checks that the
		// shop is back and that the room opened for chest 2 still counts down from "44" to "43" on
		// a tap.
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(kovceg.gameObject.activeSelf);
		Assert.True(shop.gameObject.activeSelf);

		h.Tapni(Dugme("DugmeKovceg2"));
		Assert.True(kovceg.gameObject.activeSelf);
		Assert.Equal("44", kovceg.ostaloKarataText2.text);
		h.Tapni(Dugme("ChestAnimDugme"));
		Engine.RunSeconds(1.1f);
		Assert.Equal("43", kovceg.ostaloKarataText2.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TooFewCoinsForAChestTakeNothingAndShowTheCoinPacks() {
		Scena();
		// With 30000 coins, chest 2 must not be bought: the balance, the kovceg2kupljen key and
		// the chest room stay unchanged, and the coins section is shown.
		CoinsDiamondsController.PostaviBrojCoina(30000);
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.RunFrame();
		h.Tapni(Dugme("PremiumShopDugme"));
		h.Tapni(Dugme("DugmeKovceg2"));

		Assert.Equal(30000, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("kovceg2kupljen"));
		Assert.True(shop.coinsDeo.activeSelf);
		Assert.False(kovceg.gameObject.activeSelf);
	}

	[Fact]
	public void ACoinPackIsAskedOfTheHostOnlineAndGrantsNothingByItself() {
		Scena();
		CoinsDiamondsController.PostaviBrojCoina(100);
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.RunFrame();
		h.Tapni(Dugme("DugmeShopItemPile"));
		Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "InAppKupovina" && (string)p.Args[0] == "PileOfCoins");

		// After ProverioNet("nema"), the Safe pack must not reach the host as a purchase; the host
		// is asked for NemaNetToast instead.
		Komunikacija.mainComunication.ProverioNet("nema");
		h.Tapni(Dugme("DugmeShopItemSafe"));
		Assert.DoesNotContain(AndroidJavaObject.Pozivi, p => p.Method == "InAppKupovina" && (string)p.Args[0] == "SafeOfCoins");
		Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "RazneFunkcije" && (string)p.Args[0] == "NemaNetToast");
		// Neither pack changes the balance of 100.
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("$4.99", shop.ceneInapovaTXT[2].text);
	}

	[Fact]
	public void ClosingTheShopGoesBackToWhereItWasOpenedFrom() {
		Scena();
		GameObject frizider = h.Ekrani[(int)FullScreenController.uloga.frizider];
		// With shopIzFrizidera set, closing has to return to the frizider screen and clear the
		// flag.
		FrizideriSvi.shopIzFrizidera = true;
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.RunFrame();
		h.Tapni(Dugme("CloseDuggme"));
		Assert.True(frizider.activeSelf);
		Assert.False(FrizideriSvi.shopIzFrizidera);

		// The flag is now cleared, so Escape closes the shop back to the shared room objects
		// rather than to frizider.
		ScreenFlowController.screenFlowController.UpaliShopZaCoins();
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(shop.gameObject.activeSelf);
		Assert.False(frizider.activeSelf);
		Assert.True(Scene2dController.scene2DController.zajednickoZaSobe.activeSelf);
	}

	// The full game screen (14) and the special offer screen (15), each with its model holder, buy and
	// close buttons.
	void PonudeZaIgru() {
		BuyFullGameEkran pun = h.Ekrani[(int)FullScreenController.uloga.EndOfTrialEkran].AddComponent<BuyFullGameEkran>();
		pun.mainModelInstanceParrent = Objekat("model", pun.transform);
		pun.efekat = Objekat("efekat", pun.transform);
		pun.BuyDugme = h.Dugme("BuyFullGameDugme", pun.transform);
		pun.BuyDugme.AddComponent<Animator>();
		h.Dugme("xDugmeBuyFullGame", pun.transform);
		SpecialOfferDijalog spec = h.Ekrani[(int)FullScreenController.uloga.SpecialOfferEkran].AddComponent<SpecialOfferDijalog>();
		spec.mainModelInstanceParrent = Objekat("model", spec.transform);
		spec.efekat = Objekat("efekat", spec.transform);
		spec.BuyDugme = h.Dugme("BuySpecialDugme", spec.transform);
		spec.cenaTrenutna = new GameObject("cenaTrenutna").AddComponent<TextMesh>();
		spec.cenaSaPopustom = new GameObject("cenaSaPopustom").AddComponent<TextMesh>();
	}

	[Fact]
	public void J26_TheFullGameAndTheSpecialOfferAreOnlyAskedOfTheHost() {
		Scena();
		PonudeZaIgru();
		CoinsDiamondsController.PostaviBrojCoina(100);
		ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		Engine.RunFrame();
		h.Tapni(Dugme("BuyFullGameDugme"));
		Komunikacija.prikaziSpecial = true;
		ScreenFlowController.screenFlowController.UpaliSpecialOffer();
		Engine.RunFrame();
		h.Tapni(Dugme("BuySpecialDugme"));

		// Exactly these two InAppKupovina calls are expected, in this order, and coins and the
		// KupioIgru and BlokirajReklame keys must stay unchanged.
		Assert.Equal(new[] { "InAppFullGame", "InAppSpecialOffer" }, AndroidJavaObject.Pozivi.Where(p => p.Method == "InAppKupovina").Select(p => (string)p.Args[0]).ToArray());
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::PlayerPrefs.HasKey("KupioIgru"));
		Assert.False(global::PlayerPrefs.HasKey("BlokirajReklame"));
		Assert.Equal("$5.99", h.Ekrani[(int)FullScreenController.uloga.SpecialOfferEkran].GetComponent<SpecialOfferDijalog>().cenaTrenutna.text);
	}

	[Fact]
	public void ClosingTheOfferScreensGoesBackToTheShopOrTheRoom() {
		Scena();
		PonudeZaIgru();
		// With buyFullGameIzShopa set, closing the full game screen has to reopen the shop and
		// clear the flag.
		ShopZaCoinsEkran.buyFullGameIzShopa = true;
		ScreenFlowController.screenFlowController.UpaliBuyFullGame();
		Engine.RunFrame();
		h.Tapni(Dugme("xDugmeBuyFullGame"));
		Assert.True(shop.gameObject.activeSelf);
		Assert.False(ShopZaCoinsEkran.buyFullGameIzShopa);

		// The special offer is opened without any purchase. Escape has to close it back to the
		// room, and no InAppKupovina call may be made.
		ScreenFlowController.screenFlowController.UpaliSpecialOffer();
		Engine.RunFrame();
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.False(h.Ekrani[(int)FullScreenController.uloga.SpecialOfferEkran].activeSelf);
		Assert.True(Scene2dController.scene2DController.zajednickoZaSobe.activeSelf);
		Assert.DoesNotContain(AndroidJavaObject.Pozivi, p => p.Method == "InAppKupovina");
	}
}
