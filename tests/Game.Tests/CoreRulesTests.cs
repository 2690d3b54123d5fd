using UnityEngine;
using Xunit;

public class CoreRulesTests : EngineTest {

	[Fact]
	public void APurchaseWithTooFewCoinsTakesNothingAndTheCountOnScreenFollows() {
		CoinsDiamondsController coins = Napravi<CoinsDiamondsController>("CoinsDiamondsController", false);
		coins.brojCoinaTXT = new GameObject("brojCoina").AddComponent<TextMesh>();
		coins.gameObject.SetActive(true);
		CoinsDiamondsController.coinsDiamondsController = coins;
		CoinsDiamondsController.PostaviBrojCoina(300);

		Assert.False(coins.ProveriDaLiImaDovoljnoKoina(301));
		Assert.Equal(300, CoinsDiamondsController.VratiBrojCoina());

		Assert.True(coins.ProveriDaLiImaDovoljnoKoina(300));
		Assert.Equal(0, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("0", coins.brojCoinaTXT.text);
		CoinsDiamondsController.coinsDiamondsController = null;
	}

	[Fact]
	public void ArraysKeepTheirValuesAcrossARestartOfThePrefs() {
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", new[] { 0, 3, 0, 0, 7, 0, 0, 1 });
		PlayerPrefsX.SetBoolArray("kupljeniKovcezi", new[] { true, false, true });
		global::PlayerPrefs.Save();

		Engine.Reset(DataFolder);

		Assert.Equal(new[] { 0, 3, 0, 0, 7, 0, 0, 1 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 0, 8));
		Assert.Equal(new[] { true, false, true }, PlayerPrefsX.GetBoolArray("kupljeniKovcezi", false, 5));
		// A key never written gives defaultSize items of defaultValue.
		Assert.Equal(new[] { 2, 2, 2, 2 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 2, 4));
	}

	[Fact]
	public void TheMainSceneFollowsThePetsSize() {
		for (int velicina = 1; velicina <= 4; velicina++) {
			global::PlayerPrefs.SetInt("VelicinaPande", velicina);
			MainSetterController.UcitajOdgovarajucuScenuUzavisnostiOdVelicine();
		}
		Assert.Equal(new[] {
			MainSetterController.babySanta_MainScene_Index, MainSetterController.boySanta_MainScene_Index,
			MainSetterController.manSanta_MainScene_Index, MainSetterController.granpaSanta_MainScene_Index
		}, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.granpaSanta_MainScene_Index, Application.loadedLevel);
	}
}
