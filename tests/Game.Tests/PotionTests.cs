/*
 * Checks the four potions, whose counts are kept as an int array under kolicinaNamirnicaPotions:
 * in the kitchen index 0 heals, 1 empties the hunger, 2 fills sleep to 100 and 3 grows the pet.
 * Each test seeds counts and levels in PlayerPrefs before KucaScena.Napravi, so the first frame
 * loads them. When a count is 0, the sleep and health buttons open the fridge screen instead.
 * Napici reads the counts back as four values, 0 where none is saved.
 */
using UnityEngine;
using Xunit;

public class PotionTests : EngineTest {

	static int[] Napici() {
		return PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
	}

	[Fact]
	public void J10_ThePotionsOnTheKitchenPlatesHealEmptyTheHungerFillTheSleepAndGrowThePet() {
		// One of each potion, hunger at 100 and sleep at 5 so the pet starts tired, and health at
		// 3 so the first potion has something to heal.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 1, 1, 1 });
		global::PlayerPrefs.SetInt("EnergijaKuhinja", 100);
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		global::PlayerPrefs.SetInt("trenutnaVrednostZdravlja", 3);
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKuhinju();
		Engine.RunFrame();
		Assert.True(EnergyController.umoranJe);

		k.Tapni("HranaPotions0");
		Assert.True(k.efekti.HealthEffectKuhinja.activeSelf);
		Assert.False(EnergyController.bolestanJe);
		// The heal is expected to add 20 to TrenutniPoeni.
		Assert.Equal(20, global::PlayerPrefs.GetInt("TrenutniPoeni"));

		k.Tapni("HranaPotions1");
		Assert.True(k.efekti.HungryEffectKuhinja.activeSelf);
		Assert.Equal(0, k.energija.VratiEnergijuKuhinja());
		Assert.True(EnergyController.gladanJe);

		k.Tapni("HranaPotions2");
		Assert.True(k.efekti.SkipSleepEffectKuhinja.activeSelf);
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.Equal(100, global::PlayerPrefs.GetInt("EnergijaSpavacaSoba"));
		Assert.False(EnergyController.umoranJe);

		k.Tapni("HranaPotions3");
		Assert.Equal(new[] { 0, 0, 0, 0 }, Napici());
		// The grow potion sets VelicinaPande to 4 and requests the granpaSanta main scene after a
		// delay between 2 s and 2.5 s.
		Assert.Equal(4, global::PlayerPrefs.GetInt("VelicinaPande"));
		Engine.RunSeconds(2f);
		Assert.Empty(Engine.RequestedScenes);
		Engine.RunSeconds(0.5f);
		Assert.Equal(new[] { MainSetterController.granpaSanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheSkipSleepPotionInTheBedroomAndBathroomFillsTheSleepAndWithNoneLeftOpensTheFridge() {
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 1, 0 });
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuSpavacu();
		Engine.RunFrame();
		// With sleep at 5 and one sleep potion, the skip-sleep button shows and its label reads 1;
		// using it turns the button off and the label to 0.
		Assert.True(k.spavaca.skipSleepDugme.activeSelf);
		Assert.Equal("1", k.spavaca.potionDugmeText.text);

		k.Tapni(k.spavaca.skipSleepDugme);
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.True(k.efekti.SkipSleepEffectSpavaca.activeSelf);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Napici());
		Assert.Equal("0", k.spavaca.potionDugmeText.text);
		Assert.False(k.spavaca.skipSleepDugme.activeSelf);

		// Tired again in the bathroom, with no potion left: the button opens the fridge.
		k.energija.SmanjiEnergijuSpavanje(95);
		k.tok.UpaliSobuKupatilo();
		Engine.RunFrame();
		k.Tapni(k.kupatilo.skipSleepDugme);
		// With no potion left the tap leaves sleep at 5, opens the fridge and records that the
		// shop was entered from the bathroom.
		Assert.Equal(5, k.energija.VratiEnergijuSpavaca());
		Assert.True(k.ekrani[(int)FullScreenController.uloga.frizider].activeSelf);
		Assert.Equal(ScreenFlowController.PotionShop_EntryType.BathRoom, ScreenFlowController.potionShop_EntryType);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void InTheBathroomThePotionWorksAfterTheDrinkingAnimation() {
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 2, 0 });
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKupatilo();
		Engine.RunFrame();

		k.Tapni(k.kupatilo.skipSleepDugme);
		// In the bathroom the count and label drop at once, but sleep stays at 5 until the
		// drinking animation ends, between 2.4 s and 2.6 s.
		Assert.Equal(1, Napici()[2]);
		Assert.Equal("1", k.kupatilo.potionDugmeText.text);
		Assert.Equal(5, k.energija.VratiEnergijuSpavaca());
		Engine.RunSeconds(2.4f);
		Assert.Equal(5, k.energija.VratiEnergijuSpavaca());
		Engine.RunSeconds(0.2f);
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.True(k.efekti.SkipSleepEffectKupatilo.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheTiredAndSickDialogsGiveTheirPotionOrWithNoneLeftOpenTheFridge() {
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 1, 0 });
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		KucaScena k = KucaScena.Napravi();
		ToTiredDijalog umoran = Dijalog<ToTiredDijalog>(k, Dialogs2DController.dijalozi.ToTired, "PotionDugme");
		umoran.brojPotionaText = new GameObject("brojPotiona").AddComponent<TextMesh>();
		BolestanDijalog bolestan = Dijalog<BolestanDijalog>(k, Dialogs2DController.dijalozi.BolestanDijalog, "HealthDugme");
		bolestan.brojPotionaText = new GameObject("brojLekova").AddComponent<TextMesh>();

		k.tok.UpaliToTiredDijalog();
		Engine.RunFrame();
		Assert.Equal("1", umoran.brojPotionaText.text);
		k.Tapni("PotionDugme");
		Assert.False(umoran.gameObject.activeSelf);
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.Equal(new[] { 0, 0, 0, 0 }, Napici());

		// The only potion went to the tired dialog, so the health button has none to give: the
		// dialog closes, the fridge opens and the counts stay at zero.
		k.tok.UpaliBolestanDijalog();
		Engine.RunFrame();
		k.Tapni("HealthDugme");
		Assert.False(bolestan.gameObject.activeSelf);
		Assert.True(k.ekrani[(int)FullScreenController.uloga.frizider].activeSelf);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Napici());
		Assert.Empty(Engine.Exceptions);
	}

	// A dialog of the scene with its button, off until it is shown.
	static T Dijalog<T>(KucaScena k, Dialogs2DController.dijalozi koji, string dugme) where T : Component {
		GameObject dijalog = k.dijalozi[(int)koji];
		k.Dugme(dugme, dijalog.transform);
		return dijalog.AddComponent<T>();
	}

	[Fact]
	public void AfterALevelUpAPetNotYetGrownIsOfferedTheGrowUpPotionWhichLeadsToTheKitchensFridge() {
		KucaScena k = KucaScena.Napravi();
		GameObject ponuda = k.dijalozi[(int)Dialogs2DController.dijalozi.BuyAdultPotionDialog];
		k.Dugme("PotionDugme", ponuda.transform);
		ponuda.AddComponent<BuyAdultPotionDialog>();

		// The offer is expected to appear after a delay between 0.9 s and 1.1 s.
		k.tok.PrikaziAdultPotionDialogPoPotrebi();
		Engine.RunSeconds(0.9f);
		Assert.False(ponuda.activeSelf);
		Engine.RunSeconds(0.2f);
		Assert.True(ponuda.activeSelf);

		k.Tapni("PotionDugme");
		Assert.False(ponuda.activeSelf);
		// Tapping the potion button is expected to switch to the kitchen and open its fridge.
		Assert.Equal(ScreenFlowController.roomEnum.KitchenRoom, ScreenFlowController.lastSelectedRoom);
		Assert.True(k.ekrani[(int)FullScreenController.uloga.frizider].activeSelf);

		// Not offered to a pet that has the potion already or is grown up.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 0, 1 });
		// With the grow potion already owned, and then with VelicinaPande at 4, neither call is
		// expected to show the offer, even after 1.5 s.
		k.tok.PrikaziAdultPotionDialogPoPotrebi();
		global::PlayerPrefs.SetInt("VelicinaPande", 4);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 0, 0 });
		k.tok.PrikaziAdultPotionDialogPoPotrebi();
		Engine.RunSeconds(1.5f);
		Assert.False(ponuda.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
