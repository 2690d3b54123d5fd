/*
 * Tests the level bar in the living room. UdjiUDnevnu saves the level and points. It builds the
 * rooms scene, optionally with a living-room wall that unlocks at level 2, and shows the living
 * room with mission 8. It then switches the level controller on and runs a frame. Each test adds
 * points with PovecajPoene and runs seconds so the bar and screens can play. It then checks the
 * level, the saved prefs, coins, unlocked items and the screen shown: the plain level-up screen,
 * the growth screen or the one past the last level.
 */
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest {

	ScenaZaSobe s;
	LivingRoomItemsModel zid;

	/// <summary>The living room shown and the level bar running, at the level and points saved.</summary>
	void UdjiUDnevnu(int level, int poeni, LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom zidZaLevel2 = LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.NoneSelected) {
		global::PlayerPrefs.SetInt("TrenutniLevel", level);
		global::PlayerPrefs.SetInt("TrenutniPoeni", poeni);
		s = ScenaZaSobe.Napravi(scena => {
			if (zidZaLevel2 != LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.NoneSelected) {
				// The wall starts as ElementUnlocksAtLevel with unlocksAtLevel 2, so reaching
				// level 2 should move it to sale.
				zid = ScenaZaSobe.StvarDnevne(zidZaLevel2, scena.dnevnaStvari.transform, ItemModel.ElementState.ElementUnlocksAtLevel, 300);
				zid.unlocksAtLevel = 2;
				scena.dnevnaStvari.backgrounds.Add(zid);
			}
		});
		s.DnevnaSoba();
		// Mission 8 is set so the test can check that a level-up fulfils it.
		s.Misija(8);
		s.sobe2D[0].SetActive(true);
		s.sobe3D[0].SetActive(true);
		s.level.gameObject.SetActive(true);
		Engine.RunFrame();
	}

	[Fact]
	public void J19_PointsPastTheBarRaiseTheLevelPayItsCoinsAndUnlockItsItemsOnTheLevelUpScreen() {
		CoinsDiamondsController.PostaviBrojCoina(100);
		UdjiUDnevnu(1, 0, LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.candy_factory_wall_lr);

		// At level 1 the bar is 50 points. 30 stays below it. 30 + 21 = 51 passes, and the saved
		// points go back to 0 rather than keeping the 1 over.
		s.level.PovecajPoene(30);
		Engine.RunSeconds(3f);
		Assert.Equal(1, LevelController.level);
		s.level.PovecajPoene(21);
		Engine.RunSeconds(3f);

		Assert.Equal(2, LevelController.level);
		Assert.Equal(2, global::PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(0, global::PlayerPrefs.GetInt("TrenutniPoeni"));
		// The coins paid are entry 1 of levelCoinsNumber, added to the 100 set before.
		Assert.Equal(100 + s.level.levelCoinsNumber[1].brNovcica, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(s.Ispunjena(8));
		Assert.True(s.levelUp.gameObject.activeSelf);
		Assert.False(s.sobe2D[0].activeSelf);
		Assert.Equal("2", s.zajednicko.LevelNumberGlavaScenaTXTSenka.text);
		// The unlocked wall is now on sale and flagged as new, and its name shows on the level-up
		// screen with the living-room wall icon.
		Assert.Equal(ItemModel.ElementState.ElementInSale, zid.GetElementCurrentState());
		Assert.True(zid.isThisNewUnlockedElement());
		Assert.Equal("Candy Factory Wall", s.levelUp.LevelUpEkranTekst1.text);
		Assert.True(s.levelUp.IkoniceLevelUp1[(int)LevelController.Ikonica.Wall_LivingRoom].activeSelf);
		Assert.True(s.levelUp.unlock1ButtonLevelUp.activeSelf);
		Assert.False(s.levelUp.unlock2ButtonLevelUp.activeSelf);

		// Taps wait out the screen's sounds; then a tap goes back to the room, which celebrates.
		Klik(new Vector3(10f, 10f, 0f));
		Assert.True(s.levelUp.gameObject.activeSelf);
		// Four seconds let the screen's sounds finish, after which a click closes it and the
		// living room returns.
		Engine.RunSeconds(4f);
		Klik(new Vector3(10f, 10f, 0f));
		Assert.False(s.levelUp.gameObject.activeSelf);
		Assert.True(s.sobe2D[0].activeSelf);
		Engine.RunSeconds(0.4f);
		Assert.Equal(62, s.animacije.getTrenutnaAnimacija());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PointsExactlyUpToTheBarRaiseTheLevel() {
		UdjiUDnevnu(1, 0);
		s.level.PovecajPoene(50);
		Engine.RunSeconds(5f);
		Assert.Equal(2, LevelController.level);
		Assert.True(s.levelUp.gameObject.activeSelf);
		Assert.Equal(0, global::PlayerPrefs.GetInt("TrenutniPoeni"));
	}

	[Fact]
	public void AtAGrowthLevelThePetGrowsAndTheGrowthLoaderGoesThroughTheGrowthSceneToTheBiggerMainScene() {
		// Level 4 with 200 points plus 60 passes the bar into level 5. This sets "VelicinaPande"
		// to 2 and shows the growth screen instead of the plain one.
		UdjiUDnevnu(4, 200);
		s.level.PovecajPoene(60);
		Engine.RunSeconds(3f);
		Assert.Equal(5, LevelController.level);
		Assert.Equal(2, global::PlayerPrefs.GetInt("VelicinaPande"));
		Assert.True(s.levelUpRaste.gameObject.activeSelf);
		Assert.False(s.levelUp.gameObject.activeSelf);
		// No scene is requested in the first five seconds. After one more second the growth scene
		// is requested.
		Engine.RunSeconds(5f);
		Assert.Empty(Engine.RequestedScenes);

		Engine.RunSeconds(1f);
		Assert.Equal(new[] { MainSetterController.indeksMedjusceneRast }, Engine.RequestedScenes.ToArray());

		// The growth scene's own loader.
		GameObject loader = Iskljucen("LoaderMedjuscene");
		loader.AddComponent<LoaderZAMedjuScenuPovecavanje>().slika = new GameObject("slika").AddComponent<UnityEngine.UI.Image>();
		loader.SetActive(true);
		// Two frames let the growth scene's loader request the bigger main scene after it.
		Engine.RunFrames(2);
		Assert.Equal(new[] { MainSetterController.indeksMedjusceneRast, MainSetterController.boySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PastTheLastLevelEachLevelGivesTwoHundredFiftyCoinsAndASkipSleepPotion() {
		CoinsDiamondsController.PostaviBrojCoina(0);
		// At the last level 1500 points stay below the bar, as the level after three seconds
		// shows. Another 150 passes it.
		UdjiUDnevnu(LevelController.maksimalniLevel, 1500);
		Engine.RunSeconds(3f);
		Assert.Equal(LevelController.maksimalniLevel, LevelController.level);
		s.level.PovecajPoene(150);
		Engine.RunSeconds(3f);

		Assert.Equal(LevelController.maksimalniLevel + 1, LevelController.level);
		Assert.True(s.levelUpNovi.gameObject.activeSelf);
		// Starting from 0 coins, the level pays 250. The potion counts go from all zeros to one in
		// slot 2.
		Assert.Equal(250, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(new[] { 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
	}
}
