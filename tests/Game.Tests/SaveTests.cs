/*
 * Tests saving into and loading from numbered slot files. The constructor makes a fresh SaveGame
 * object so that its start-up reloads the prefs list. SaveEkran and LoadEkran build the two
 * screens with ten slots each, their text rows and their confirmation dialogs (12 to overwrite, 13
 * to load). The first test saves, overwrites and loads a slot through taps. The second sends Save
 * and Load messages straight to the SaveGame object to try a missing slot and an unreadable one.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : HudEkranTest {

	/// <summary>
	/// The SaveGame object the second test sends Save and Load messages to.
	/// </summary>
	readonly GameObject saveGame;

	// The start's SaveGame object comes first: its Awake reloads the prefs list, as at every start.
	// (The static keeps the last test's instance, which Engine.Reset leaves undestroyed.)
	public SaveTests() {
		SaveLoadControll.control = null;
		saveGame = new GameObject("SaveGame");
		saveGame.AddComponent<SaveLoadControll>();
	}

	// The ten slots of a save or load screen: a filled slot holds the button Dugme<n>.
	static GameObject[] Slotovi(GameObject ekran) {
		// Every slot starts switched off; the screen itself decides which slots show.
		GameObject[] slotovi = new GameObject[10];
		for (int i = 0; i < slotovi.Length; i++) {
			slotovi[i] = Objekat("Slot" + (i + 1), ekran.transform);
			slotovi[i].SetActive(false);
		}
		return slotovi;
	}

	static TextMesh[] Tekstovi() {
		TextMesh[] tekstovi = new TextMesh[10];
		for (int i = 0; i < tekstovi.Length; i++) {
			tekstovi[i] = new GameObject("tekst" + i).AddComponent<TextMesh>();
		}
		return tekstovi;
	}

	SaveGameEkranController SaveEkran() {
		GameObject ekran = Iskljucen("14SaveGameEkranController");
		SaveGameEkranController s = ekran.AddComponent<SaveGameEkranController>();
		s.sliderHolder = new GameObject("sliderHolder").transform;
		s.Slotovi = Slotovi(ekran);
		// The empty-slot buttons sit straight on the screen, outside the slots, and start switched
		// off.
		s.SlotoviPrazni = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			Dugme("Dugme" + (i + 1), s.Slotovi[i]);
			s.SlotoviPrazni[i] = Dugme("EmptyDugme" + (i + 1), ekran);
			s.SlotoviPrazni[i].SetActive(false);
		}
		s.imenaUredjaja = Tekstovi();
		s.level = Tekstovi();
		s.brojKoina = Tekstovi();
		s.vreme = Tekstovi();
		SaveGameEkranController.saveGameEkranController = s;
		// Dialog 12 asks before overwriting; its YesDugme confirms.
		Dijalog<OverWriteDijalog>(12);
		Dugme("YesDugme", Dijalozi.dijaloziSvi[12]);
		return s;
	}

	LoadGameEkranController LoadEkran() {
		GameObject ekran = Iskljucen("LoadGameEkran");
		LoadGameEkranController l = ekran.AddComponent<LoadGameEkranController>();
		l.sliderHolder = new GameObject("sliderHolder").transform;
		l.Slotovi = Slotovi(ekran);
		for (int i = 0; i < 10; i++) {
			Dugme("Dugme" + (i + 1), l.Slotovi[i]);
		}
		l.imenaUredjaja = Tekstovi();
		l.level = Tekstovi();
		l.brojKoina = Tekstovi();
		l.vreme = Tekstovi();
		LoadGameEkranController.loadGameEkranController = l;
		// Dialog 13 asks before loading.
		Dijalog<AreYouSureToLoad>(13);
		Dugme("YesDugme", Dijalozi.dijaloziSvi[13]);
		return l;
	}

	static string Slot(int n) {
		// Slot n lives in persistentDataPath as playerInfo<n>.dat; for example, slot 3 is
		// playerInfo3.dat.
		return Path.Combine(Application.persistentDataPath, "playerInfo" + n + ".dat");
	}

	[Fact]
	public void J31_SaveIntoASlotOverwriteItAndLoadItBack() {
		CoinsDiamondsController.PostaviBrojCoina(750);
		// Values present at save time. Coins, level and imePande are expected back after the load;
		// StaroVremeIzlaz is not.
		global::PlayerPrefs.SetInt("TrenutniLevel", 4);
		global::PlayerPrefs.SetInt("VelicinaPande", 2);
		global::PlayerPrefs.SetString("imePande", "Rudolf");
		global::PlayerPrefs.SetString("StaroVremeIzlaz", "pre");

		SaveGameEkranController save = SaveEkran();
		save.gameObject.SetActive(true);
		// Saving into empty slot 1 writes its file, sets the slot count to 1 and fills row 0 with
		// coins, level and device name. The next empty button, 2, is then expected to show.
		Tapni("EmptyDugme1");

		Assert.True(File.Exists(Slot(1)));
		Assert.Equal(1, global::PlayerPrefs.GetInt("brojSacuvanihProgresa"));
		Assert.Equal("750", save.brojKoina[0].text);
		Assert.Equal("4", save.level[0].text);
		Assert.Equal(SystemInfo.deviceName, save.imenaUredjaja[0].text);
		Assert.True(save.Slotovi[0].activeSelf);
		Assert.True(save.SlotoviPrazni[1].activeSelf);

		// Changing the coins to 300 and tapping the filled slot asks before overwriting;
		// confirming rewrites row 0 with 300.
		CoinsDiamondsController.PostaviBrojCoina(300);
		Tapni("Dugme1");
		Assert.True(Dijalozi.dijaloziSvi[12].activeSelf);
		Tapni("YesDugme");
		Assert.False(Dijalozi.dijaloziSvi[12].activeSelf);
		Assert.Equal("300", save.brojKoina[0].text);
		// A second slot, saved after slot 1's file.
		Tapni("EmptyDugme2");

		// Values changed after saving, so the load can show what it restores.
		CoinsDiamondsController.PostaviBrojCoina(20);
		global::PlayerPrefs.SetInt("VelicinaPande", 1);
		global::PlayerPrefs.SetString("imePande", "Drugi");
		global::PlayerPrefs.SetString("StaroVremeIzlaz", "posle");
		save.gameObject.SetActive(false);
		LoadGameEkranController load = LoadEkran();
		load.gameObject.SetActive(true);
		// The load screen reads its rows from the slot headers, so slot 1 shows the overwritten
		// 300.
		Assert.Equal("300", load.brojKoina[0].text);
		Tapni("Dugme1");
		Assert.True(Dijalozi.dijaloziSvi[13].activeSelf);
		Tapni("YesDugme");
		Engine.RunSeconds(0.5f);

		Assert.Empty(Engine.Exceptions);
		Assert.Equal(300, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("Rudolf", global::PlayerPrefs.GetString("imePande"));
		// StaroVremeIzlaz keeps "posle", the value set after saving, while coins and imePande come
		// back from the file.
		Assert.Equal("posle", global::PlayerPrefs.GetString("StaroVremeIzlaz"));
		// The slots' headers and count, which the save and load screens show, still tell what the files hold.
		Assert.Equal("300", global::PlayerPrefs.GetString("brojKoinaZaLoadSave1"));
		// Two filled slots, 1 and 2.
		Assert.Equal(2, global::PlayerPrefs.GetInt("brojSacuvanihProgresa"));
		// The load asks for scene 35 and then the main scene at boySanta_MainScene_Index.
		Assert.Equal(new[] { 35, MainSetterController.boySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
	}

	[Fact]
	public void AMissingSlotRestoresNothingButStillReturnsToTheMainScene() {
		CoinsDiamondsController.PostaviBrojCoina(40);
		// Slot 1 is saved with 40 coins and its file is moved to slot 3, so slots 1 and 2 have no
		// file.
		saveGame.SendMessage("Save", 1);
		File.Move(Slot(1), Slot(3));
		CoinsDiamondsController.PostaviBrojCoina(90);

		// Loading the missing slot 2 keeps the 90 coins but still asks for scene 35 and then the
		// main scene.
		saveGame.SendMessage("Load", 2);
		Engine.RunSeconds(0.5f);

		Assert.Equal(90, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(new[] { 35, MainSetterController.babySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());

		// The slots are counted up to the first gap: slots 1 and 3 count one.
		saveGame.SendMessage("Save", 1);
		Assert.Equal(1, global::PlayerPrefs.GetInt("brojSacuvanihProgresa"));

		// An unreadable slot file restores nothing either.
		File.WriteAllBytes(Slot(1), new byte[] { 1, 2, 3 });
		CoinsDiamondsController.PostaviBrojCoina(15);

		saveGame.SendMessage("Load", 1);
		Engine.RunSeconds(0.5f);

		Assert.Empty(Engine.Exceptions);
		Assert.Equal(15, CoinsDiamondsController.VratiBrojCoina());
		// Each load, including the failed ones, adds the same pair of scene requests, so there are
		// four entries after two loads.
		Assert.Equal(new[] { 35, MainSetterController.babySanta_MainScene_Index, 35, MainSetterController.babySanta_MainScene_Index }, Engine.RequestedScenes.ToArray());
	}
}
