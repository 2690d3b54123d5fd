/*
 * Runs the first scene twice, the second time against a reset engine, and checks the first-run
 * seeding and the scene picked afterwards. The first run stores language, session, coins and drink
 * stock; the later run counts session 2 and targets the main scene.
 */
using UnityEngine;
using Xunit;

public class StartTests : EngineTest {

	[Fact]
	public void J1_FirstRunSeedsAndPlaysTheIntroThenALaterRunTakesTheLoader() {
		PrvaScena.Napravi();
		// No scene is requested until about three seconds have passed: none at 2.9 s, one by 3.1
		// s.
		Engine.RunSeconds(2.9f);
		Assert.Empty(Engine.RequestedScenes);
		Engine.RunSeconds(0.2f);

		Assert.Equal("Engleski", global::PlayerPrefs.GetString("jezik"));
		Assert.Equal(1, global::PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaDrinks", 0, 8));
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(17, MedjuScenaLoader.sceneForLoadMedjuscena);

		Engine.ApplicationQuit();
		// Resetting with the data folder keeps the saved prefs, which the session count of 2
		// shows.
		Engine.Reset(DataFolder);
		PrvaScena.Napravi();
		Engine.RunSeconds(3.1f);

		Assert.Equal(2, global::PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(new[] { 12 }, Engine.RequestedScenes.ToArray());
		Assert.Equal(MainSetterController.babySanta_MainScene_Index, MedjuScenaLoader.sceneForLoadMedjuscena);
	}
}
