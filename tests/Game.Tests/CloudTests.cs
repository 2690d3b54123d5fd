/*
 * Tests of cloud saving and loading, achievements and leaderboard scores through the Google Play
 * Games platform as the test engine provides it. The constructor puts every test in the main
 * scene; Pocetak builds the GooglePlay and SaveGame objects and runs a frame, and Podesavanja
 * builds and opens the settings screen. Results are read from the platform's recorded lists
 * (PrikazaniEkrani, Napredak, Koraci, Rezultati) and from the .bin files under
 * persistentDataPath/PlayGamesSaves. The PlayerPrefs key LogovanSaGoogle marks a sign-in that
 * carries over to the next start.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class CloudTests : EngineTest {

	// The player is in the main scene, whose sounds the settings buttons play.
	public CloudTests() {
		Application.LoadLevel(MainSetterController.babySanta_MainScene_Index);
		// The list is cleared so that the later check of requested scenes sees only requests made
		// during the test.
		Engine.RequestedScenes.Clear();
		SoundController.soundController = ZvuciScene("SoundController");
	}

	// The start's SaveGame and GooglePlay objects, which stay on through every scene, then a frame so
	// GooglePlay's Start activates the platform (and signs in again if it was signed in before).
	static GameObject Pocetak() {
		// Both static references are cleared so no object from an earlier test is left in them
		// when the new objects are added.
		SaveLoadControll.control = null;
		SettingsScreenController.settingsScreenController = null;
		new GameObject("SaveGame").AddComponent<SaveLoadControll>();
		GameObject googlePlay = new GameObject("GooglePlay");
		googlePlay.AddComponent<GPlaySkripta>();
		Engine.RunFrame();
		return googlePlay;
	}

	// The settings screen of the main scene, opened: it asks GooglePlay whether the player is signed in.
	SettingsScreenController Podesavanja() {
		MutualItems2DRoomsController.mutualItems2DRoomsController = Napravi<MutualItems2DRoomsController>();
		MutualItems2DRoomsController.mutualItems2DRoomsController.datumRodjenjaTXT = Komponenta<TextMesh>("datumRodjenjaTXT");
		GameObject go = Iskljucen("SettingsEkran");
		SettingsScreenController s = go.AddComponent<SettingsScreenController>();
		s.checkMuzika = new GameObject("checkMuzika");
		s.checkNotif = new GameObject("checkNotif");
		s.imeJezika = new GameObject("imeJezika").AddComponent<TextMesh>();
		s.imeJezika.gameObject.AddComponent<MeshRenderer>();
		s.loadDugme = new GameObject("LoadButton");
		JezikEkran.brojJezika = 0;
		SettingsScreenController.settingsScreenController = s;
		// The screen is activated only after all its fields are set, because opening it is when it
		// asks GooglePlay about the sign-in and shows or hides the load button.
		go.SetActive(true);
		return s;
	}

	static string[] CloudSaves() {
		string folder = Path.Combine(Application.persistentDataPath, "PlayGamesSaves");
		// With no save folder yet an empty array is returned, since Directory.GetFiles would throw
		// on a missing directory.
		return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.bin") : new string[0];
	}

	[Fact]
	public void J32_SaveToTheCloudAfterSigningInThenLoadItBack() {
		Pocetak();
		CoinsDiamondsController.PostaviBrojCoina(640);
		LevelController.level = 3;
		SettingsScreenController podesavanja = Podesavanja();
		Assert.False(podesavanja.loadDugme.activeSelf);

		// While signed out, the first Save tap signs in, stores LogovanSaGoogle, shows the save
		// screen and writes one save.
		podesavanja.KlikNa2DObjekat("SaveButton");
		Assert.True(global::PlayerPrefs.HasKey("LogovanSaGoogle"));
		Assert.Contains("SelectSavedGameUI:Save game progress", PlayGamesPlatform.PrikazaniEkrani);
		string sacuvano = Assert.Single(CloudSaves());
		// The .meta file beside the save begins with the level set above, 3.
		Assert.StartsWith("Level : 3 at", File.ReadAllLines(Path.ChangeExtension(sacuvano, ".meta"))[0]);

		podesavanja.gameObject.SetActive(false);
		// Reopening the screen asks about the sign-in again, and now the load button shows.
		podesavanja.gameObject.SetActive(true);
		Assert.True(podesavanja.loadDugme.activeSelf);

		// Coins drop to 5 so that a loaded 640 proves the save was read back; mozeDisable is set
		// so the test can see the load clear it.
		CoinsDiamondsController.PostaviBrojCoina(5);
		global::Komunikacija.mozeDisable = true;
		podesavanja.KlikNa2DObjekat("LoadButton");
		Engine.RunSeconds(0.5f);

		Assert.Empty(Engine.Exceptions);
		Assert.Equal(640, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(global::Komunikacija.mozeDisable);
		// Loading requests scene 35 first and then the main scene.
		Assert.Equal(new[] { 35, MainSetterController.babySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
	}

	[Fact]
	public void SignedInAtStartOneSaveTapSaves() {
		// A stored LogovanSaGoogle makes Pocetak's frame sign in again, so the player is
		// authenticated and one Save tap writes one save.
		global::PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		Pocetak();
		Assert.True(Social.localUser.authenticated);

		Podesavanja().KlikNa2DObjekat("SaveButton");
		Assert.Single(CloudSaves());
	}

	[Fact]
	public void SignedOutNothingIsSentOrSaved() {
		// While signed out, neither the achievement calls, the cloud save message nor the score
		// publish record anything on the platform or on disk.
		GameObject googlePlay = Pocetak();
		AchCounter brojac = new GameObject("brojacAchivement").AddComponent<AchCounter>();
		brojac.ToddlerAch();
		brojac.Okupan();
		googlePlay.SendMessage("_SaveToCloud");
		googlePlay.GetComponent<GPlaySkripta>().PublishScore(1, 120);

		Assert.Empty(PlayGamesPlatform.Napredak);
		Assert.Empty(PlayGamesPlatform.Koraci);
		Assert.Empty(PlayGamesPlatform.Rezultati);
		Assert.Empty(PlayGamesPlatform.PrikazaniEkrani);
		Assert.Empty(CloudSaves());
	}

	[Fact]
	public void SignedInAMilestoneUnlocksStepsAddUpAndScoresGoToTheGamesBoard() {
		Komunikacija kom = PrvaScena.Napravi();
		GameObject googlePlay = GameObject.Find("GooglePlay");
		kom.saljiSkor = googlePlay.GetComponent<GPlaySkripta>();
		Engine.RunFrame();
		// LogujSe signs in after the first frame, so every call below runs signed in.
		googlePlay.SendMessage("LogujSe", false);
		AchCounter brojac = new GameObject("brojacAchivement").AddComponent<AchCounter>();

		brojac.ToddlerAch();
		brojac.Okupan();
		brojac.Okupan();
		kom.gameObject.SendMessage("ScoreZaFlappy", 120);

		// ToddlerAch unlocks ACHIEVEMENT_ID_1 at 100 percent, each Okupan adds one step to
		// ACHIEVEMENT_ID_3 (two calls, two entries), and the score 120 goes to LEADERBOARD_ID_2.
		Assert.Equal(new[] { new PlayGamesPlatform.ProgresDostignuca("ACHIEVEMENT_ID_1", 100.0) }, PlayGamesPlatform.Napredak.ToArray());
		Assert.Equal(2, PlayGamesPlatform.Koraci.Count(k => k == new PlayGamesPlatform.KoraciDostignuca("ACHIEVEMENT_ID_3", 1)));
		Assert.Equal(new[] { new PlayGamesPlatform.Rezultat("LEADERBOARD_ID_2", 120) }, PlayGamesPlatform.Rezultati.ToArray());

		// Signing out forgets the sign-in, so the next start does not sign in by itself.
		googlePlay.SendMessage("IzlogujSe");
		Assert.False(global::PlayerPrefs.HasKey("LogovanSaGoogle"));
	}
}
