/*
 * Tests of the daily reward calendar: a day unlocks 24 hours after the last visit, its cards are
 * claimed on the reward screen, a streak left for 48 hours starts over, and the fifth and last
 * days have their own outcomes. Scena builds the HUD scene with a 30-day calendar and sets the
 * coins to 1000. ProsloSati moves the stored visit time back, and switching rooms with
 * UpaliSobuDnevnu, or a pause and resume, is when the time is checked. The day reached is stored
 * in PlayerPrefs as kojiDanUsao (-1 when unset), and a claimed day d leaves the key
 * PokupioDnevnuNagradu followed by d.
 */
using System;
using UnityEngine;
using Xunit;
using Nagrade = KontrolaDnevnihNagrada;

public class DailyRewardTests : EngineTest {

	HudScena h;
	GameObject claim;

	// The calendar of 30 days as the scene holds it: day d gives 100*(d+1) coins; day 0 also three
	// of drink 2 (food icon 1), day 4 also the day-5 items. The slider, chests, card holder, the card
	// prefab (Karte/CardsWrap) and the reward screen (full screen 17) with its claim and close buttons.
	void Scena() {
		h = HudScena.Napravi();
		Nagrade k = h.DnevneNagrade;
		// The PlayerPrefs keys of the six food kinds; a food card adds its amount to an entry of
		// one of them.
		k.KljuceviZaHrane = new[] { "kolicinaNamirnicaDrinks", "kolicinaNamirnicaFast", "kolicinaNamirnicaFruits", "kolicinaNamirnicaMeals", "kolicinaNamirnicaSweet", "kolicinaNamirnicaVeggies" };
		k.spisakNagrada = new Nagrade.NagradeFinalno();
		for (int d = 0; d < 30; d++) {
			Nagrade.Nagrade dan = new Nagrade.Nagrade { kojiDan = "Dan" + d };
			Nagrade.Karta koini = new Nagrade.Karta { imeKarte = "koini", tipKarte = Nagrade.TipKarte.Novcic, brojNovcica = 100 * (d + 1) };
			if (d == 0) {
				// Day 0's second card adds 3 of drink number 2, which shows as index 2 of
				// kolicinaNamirnicaDrinks after the claim.
				Nagrade.Karta hrana = new Nagrade.Karta { imeKarte = "sok", tipKarte = Nagrade.TipKarte.Hrana, hrane = new Nagrade.TipoviHrane { kojaHrana = Nagrade.TipHrane.Drinks, redBrojHrane = 2, kolicinaHrane = 3, ikonicaHrana = 1 } };
				dan.sveKarte = new[] { koini, hrana };
			} else if (d == 4) {
				dan.sveKarte = new[] { koini, new Nagrade.Karta { imeKarte = "kapa", tipKarte = Nagrade.TipKarte.Item, itemi = new Nagrade.Items[1] { new Nagrade.Items() } } };
			} else {
				dan.sveKarte = new[] { koini };
			}
			k.spisakNagrada.Add(dan);
		}
		k.slajder = new GameObject("slajder").transform;
		for (int d = 0; d < 30; d++) {
			GameObject dugme = Objekat("dan" + d, k.slajder);
			dugme.AddComponent<DugmeZadatak>();
			for (int i = 0; i < 4; i++) new GameObject("izgled" + i).transform.SetParent(dugme.transform);
		}
		GameObject ekranGO = h.Ekrani[(int)FullScreenController.uloga.DnevneNagrade];
		Transform kovcezi = new GameObject("kovcezi").transform;
		kovcezi.SetParent(ekranGO.transform);
		k.kovcezi = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			k.kovcezi[i] = Objekat("kovceg" + i, kovcezi);
			new GameObject("anim").AddComponent<Animator>().transform.SetParent(k.kovcezi[i].transform);
		}
		k.holderKarte = new GameObject("holderKarte").transform;
		k.holderKarte.SetParent(ekranGO.transform);

		// The card: its animator three levels down, the coin and diamond icons, the amount, the food icons.
		GameObject karta = Objekat("CardsWrap", null, false);
		Transform deo = karta.transform;
		for (int i = 0; i < 3; i++) deo = Objekat("deo" + i, deo).transform;
		deo.gameObject.AddComponent<Animator>();
		PodesiKartu podesi = karta.AddComponent<PodesiKartu>();
		podesi.novcicIco = Objekat("novcic", karta.transform);
		podesi.dijamantIco = Objekat("dijamant", karta.transform);
		podesi.dobitak = Komponenta<TextMesh>("dobitak", karta.transform);
		podesi.ikoniceHrane = Objekti("hrana", 2, karta.transform);
		Resources.AddPrefab("Karte/CardsWrap", karta);

		DialyRewardEkran ekran = ekranGO.AddComponent<DialyRewardEkran>();
		k.dilayRewardEkran = ekran;
		ekran.rectScroll = new GameObject("scroll").AddComponent<UnityEngine.UI.ScrollRect>();
		ekran.rectScroll.gameObject.AddComponent<RectTransform>();
		ekran.rectScroll.content = new GameObject("content").AddComponent<RectTransform>();
		ekran.brojKarata = new[] { new GameObject("brojKarata").AddComponent<TextMesh>() };
		ekran.holderKartoniKarte = new[] { new GameObject("kartoni") };
		ekran.rukaHolder = new GameObject("ruka");
		ekran.animatorHolder = kovcezi;
		ekran.holderKarte = k.holderKarte;
		claim = h.Dugme("ClaimDugme", ekranGO.transform);
		h.Dugme("CloseDugmeDnevneNagrade", ekranGO.transform);
		HudScena.ItemKontroleri();
		// 1000 coins to start, so day d's claim shows as 1000 plus 100*(d+1), for example 1100 for
		// day 0.
		CoinsDiamondsController.PostaviBrojCoina(1000);
	}

	static void ProsloSati(int sati) {
		// The stored time is DateTime.ToBinary text of the present minus the given hours.
		global::PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.AddHours(-sati).ToBinary().ToString());
	}

	static void UdjiUDnevnuSobu() {
		ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
	}

	[Fact]
	public void J23_TheDayUnlockedAfterADayIsClaimedOnTheRewardScreen() {
		Scena();
		UdjiUDnevnuSobu();
		// The first visit unlocks nothing and the reward button stays hidden.
		Assert.False(h.DnevneNagrade.DugmeNagrade.activeSelf);

		ProsloSati(25);
		UdjiUDnevnuSobu();
		Assert.True(h.DnevneNagrade.DugmeNagrade.activeSelf);
		// After 25 hours day 0 unlocks and the button shows.
		Assert.Equal(0, global::PlayerPrefs.GetInt("kojiDanUsao"));

		ScreenFlowController.screenFlowController.UpaliDnevneNagradeEkran();
		h.Tapni(claim);

		// The first claim pays day 0's coins, 1000 + 100 = 1100, and stores the day's 3 drinks at
		// index 2 of the eight entries read back.
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(new[] { 0, 0, 3, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
		Assert.True(global::PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
		Assert.Equal(1, h.DnevneNagrade.holderKarte.childCount);
		PodesiKartu karta = h.DnevneNagrade.holderKarte.GetChild(0).GetComponent<PodesiKartu>();
		Assert.False(karta.dijamantIco.activeSelf);
		Assert.Equal("100", karta.dobitak.text);

		// The day's second card takes the first one's place; the next claim clears the last card.
		Engine.RunSeconds(0.6f);
		h.Tapni(claim);
		Engine.RunSeconds(0.8f);
		// The first card has been destroyed, so the reference tests false.
		Assert.False(karta);
		Assert.Equal(1, h.DnevneNagrade.holderKarte.childCount);
		karta = h.DnevneNagrade.holderKarte.GetChild(0).GetComponent<PodesiKartu>();
		Assert.True(karta.ikoniceHrane[1].activeSelf);
		Assert.False(karta.dobitak.gameObject.activeSelf);
		h.Tapni(claim);
		Engine.RunSeconds(0.5f);
		Assert.Equal(0, h.DnevneNagrade.holderKarte.childCount);
		Assert.False(h.DnevneNagrade.DugmeNagrade.activeSelf);
		// The food card adds no coins, so the total stays at 1100 after the last claim.
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NothingBefore24HoursAClaimPaysOnceAndTheNextDayFollowsItOnAResumeToo() {
		Scena();
		UdjiUDnevnuSobu();
		// 23 hours is not enough: no button, and kojiDanUsao stays unset.
		ProsloSati(23);
		UdjiUDnevnuSobu();
		Assert.False(h.DnevneNagrade.DugmeNagrade.activeSelf);
		Assert.Equal(-1, global::PlayerPrefs.GetInt("kojiDanUsao", -1));

		ProsloSati(25);
		UdjiUDnevnuSobu();
		h.DnevneNagrade.PokupiNagradu();
		// The second claim of the same day pays nothing; the total stays at 1100.
		h.DnevneNagrade.PokupiNagradu();
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());

		// Left open in the background across a day: the resume checks again.
		h.DnevneNagrade.gameObject.SetActive(true);
		Engine.RunFrame();
		ProsloSati(30);
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
		// The resume after 30 hours unlocks day 1, and its claim pays 200: 1100 + 200 = 1300.
		Assert.Equal(1, global::PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.True(h.DnevneNagrade.DugmeNagrade.activeSelf);
		h.DnevneNagrade.PokupiNagradu();
		Assert.Equal(1300, CoinsDiamondsController.VratiBrojCoina());
	}

	[Fact]
	public void AnUnclaimedDayStaysAndAStreakLeftFor48HoursStartsOver() {
		Scena();
		UdjiUDnevnuSobu();
		ProsloSati(25);
		UdjiUDnevnuSobu();
		// An unclaimed day 0 is still the day 47 hours later.
		ProsloSati(47);
		UdjiUDnevnuSobu();
		Assert.Equal(0, global::PlayerPrefs.GetInt("kojiDanUsao"));

		h.DnevneNagrade.PokupiNagradu();
		// Once day 0 is claimed, 49 hours away resets the streak: kojiDanUsao goes back to -1 and
		// the claim key is removed.
		ProsloSati(49);
		UdjiUDnevnuSobu();
		Assert.Equal(-1, global::PlayerPrefs.GetInt("kojiDanUsao"));
		Assert.False(global::PlayerPrefs.HasKey("PokupioDnevnuNagradu0"));
		Assert.False(h.DnevneNagrade.DugmeNagrade.activeSelf);

		// The next 25 hours unlock day 0 again.
		ProsloSati(25);
		UdjiUDnevnuSobu();
		Assert.Equal(0, global::PlayerPrefs.GetInt("kojiDanUsao"));
	}

	[Fact]
	public void TheFifthDayUnlocksItsItemsAndTheLastDayEndsTheCalendar() {
		Scena();
		// One item unlocks with the day-5 bonus, the other with the day-10 bonus.
		MainModelItemsModel kapa = new MainModelItemsModel { element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.reindeer_costume, elementState = ItemModel.ElementState.ElementUnlocksWithDailyBonus_day5 };
		MainModelItemsModel kasnije = new MainModelItemsModel { element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.sweet_outfit, elementState = ItemModel.ElementState.ElementUnlocksWithDailyBonus_day10 };
		MainModelController.mainModelController.Costumes.Add(kapa);
		MainModelController.mainModelController.Outfits.Add(kasnije);
		// Day 3 is set as reached and claimed, so the next unlock is day 4, the calendar's fifth
		// day.
		global::PlayerPrefs.SetInt("kojiDanUsao", 3);
		global::PlayerPrefs.SetString("PokupioDnevnuNagradu3", "sss");
		ProsloSati(25);
		UdjiUDnevnuSobu();
		Assert.True(h.DnevneNagrade.kovcezi[1].activeSelf);
		h.DnevneNagrade.PokupiNagradu();

		// The day-5 item becomes owned and is marked as newly unlocked, the day-10 item keeps its
		// locked state, and the coins reach 1000 + 500 = 1500.
		Assert.Equal(ItemModel.ElementState.ElementOwned, kapa.GetElementCurrentState());
		Assert.True(kapa.isThisNewUnlockedElement());
		Assert.Equal(ItemModel.ElementState.ElementUnlocksWithDailyBonus_day10, kasnije.GetElementCurrentState());
		Assert.Equal(1500, CoinsDiamondsController.VratiBrojCoina());

		// With day 28 claimed, the next unlock is day 29, the last of the 30.
		global::PlayerPrefs.SetInt("kojiDanUsao", 28);
		global::PlayerPrefs.SetString("PokupioDnevnuNagradu28", "sss");
		ProsloSati(25);
		UdjiUDnevnuSobu();
		Assert.True(h.DnevneNagrade.kovcezi[2].activeSelf);
		h.DnevneNagrade.PokupiNagradu();
		h.DnevneNagrade.PodesiSlajderKadZavrsisSaKartama();
		ProsloSati(25);
		UdjiUDnevnuSobu();
		// After the last day is claimed, a further 25 hours unlock nothing and kojiDanUsao stays
		// at 29.
		Assert.False(h.DnevneNagrade.DugmeNagrade.activeSelf);
		Assert.Equal(29, global::PlayerPrefs.GetInt("kojiDanUsao"));
	}
}
