using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : MiniGameTestsBase {

	Camera kamera;
	Puzzle puzzle;

	/// <summary>
	/// The puzzle scene as it holds its objects: the camera, the board (pozadina2), the gallery
	/// photo, the piece prefab (kept out of the live scene under an inactive holder) and the level
	/// control with its end screen. Its Start reads the picture (the blank square "0" that ships),
	/// lays the pieces out and shuffles them.
	/// </summary>
	void Scena(int mod) {
		MostIScena(32);
		global::PlayerPrefs.SetInt("puzzleMode", mod);
		global::PlayerPrefs.SetInt("MuzikaOn", 1);
		Puzzle.brojPobeda = 0;
		Puzzle.brojPobedaHard = 0;
		kamera = Kamera("Main Camera", true);
		GameObject pozadina = Objekat("pozadina2");
		pozadina.transform.localScale = new Vector3(9f, 12f, 1f);
		Objekat("GallerySetPhoto").AddComponent<SpriteRenderer>();

		GameObject prefabi = Objekat("Prefabi", null, false);
		GameObject komadic = Objekat("Komadic", prefabi.transform);
		komadic.AddComponent<CombineSides>();
		komadic.AddComponent<PuzzlePiece>();
		komadic.AddComponent<MeshRenderer>();
		komadic.AddComponent<BoxCollider>();
		komadic.AddComponent<AudioSource>();

		GameObject kontrola = Objekat("empty_LevelControl", null, false);
		puzzle = kontrola.AddComponent<Puzzle>();
		puzzle.komadic = komadic;
		puzzle.pozadina2 = pozadina;
		puzzle.winSound = Zvuci(1)[0];
		puzzle.vatrometZvuk = Zvuci(1)[0];
		puzzle.ekranZaKraj = Objekat("EkranZaKraj", null, false);
		puzzle.nagradaAnim = Objekat("NagradaAnim", null, false);
		puzzle.nagradaTxt1 = Tekst("Nagrada1");
		puzzle.nagradaTxt2 = Tekst("Nagrada2");
		kontrola.SetActive(true);
		Engine.RunSeconds(1.2f);
	}

	/// <summary>
	/// Presses where that piece lies, drags whichever piece is on top there and drops it so that it
	/// lands by x and y on the point given; answers the name of the piece dragged.
	/// </summary>
	string Prevuci(GameObject komad, System.Func<string, Vector3> cilj) {
		Vector3 od = kamera.WorldToScreenPoint(komad.transform.position);
		RaycastHit pogodak;
		Physics.Raycast(kamera.ScreenPointToRay(od), out pogodak);
		string uhvacen = pogodak.transform.name;
		Vector3 pomeraj = cilj(uhvacen) - pogodak.transform.position;
		pomeraj.z = 0f;
		Vector3 doTacke = kamera.WorldToScreenPoint(komad.transform.position + pomeraj);
		Engine.MouseButtonDown(od);
		Engine.RunFrame();
		Engine.MouseButtonHeld(doTacke);
		Engine.RunFrame();
		Engine.MouseButtonUp(doTacke);
		Engine.RunFrame();
		Engine.RunSeconds(0.3f);
		return uhvacen;
	}

	/// <summary>Loose pieces, the one on top first, each dropped on its own place until none is left.</summary>
	void Slozi() {
		for (int i = 0; i < 100 && puzzle.dictionary.Count > 0; i++) {
			Prevuci(GameObject.Find(puzzle.dictionary.Keys.First()), ime => puzzle.dictionary[ime]);
		}
	}

	[Fact]
	public void J46_PlacingEveryPieceSolvesThePictureAndPaysFiveCoins() {
		CoinsDiamondsController.PostaviBrojCoina(100);
		Scena(0);
		Assert.Equal(4, Puzzle.brojKomX);
		Assert.Equal(16, puzzle.dictionary.Count);

		Slozi();
		Assert.Empty(puzzle.dictionary);
		Engine.RunSeconds(1.5f);

		Assert.True(puzzle.ekranZaKraj.activeSelf);
		Assert.True(puzzle.nagradaAnim.activeSelf);
		Assert.Equal("+5", puzzle.nagradaTxt1.text);
		Assert.Equal(105, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal("ss", global::PlayerPrefs.GetString("puzzleSolved0"));
		Assert.NotNull(GameObject.Find("GallerySetPhoto").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, Puzzle.brojPobeda);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void APieceDroppedOffItsPlaceStaysLooseAndOneDroppedCloseSnapsAndLocks() {
		Scena(0);
		string ime = puzzle.dictionary.Keys.First();
		string prvi = Prevuci(GameObject.Find(ime), n => puzzle.dictionary[n] + new Vector3(0.2f, 0f, 0f));
		Assert.Equal(16, puzzle.dictionary.Count);
		Assert.True(GameObject.Find(prvi).GetComponent<BoxCollider>().enabled);

		Vector3 mesto = puzzle.dictionary[prvi];
		Prevuci(GameObject.Find(prvi), n => puzzle.dictionary[n] + new Vector3(0.05f, -0.05f, 0f));
		GameObject komad = GameObject.Find(prvi);
		Assert.Equal(15, puzzle.dictionary.Count);
		Assert.False(puzzle.dictionary.ContainsKey(prvi));
		Assert.False(komad.GetComponent<BoxCollider>().enabled);
		Assert.Equal(new Vector3(mesto.x, mesto.y, -1f), komad.transform.position);
		Assert.False(puzzle.ekranZaKraj.activeSelf);
	}

	[Fact]
	public void HardModeCutsSixColumnsAndPaysTen() {
		CoinsDiamondsController.PostaviBrojCoina(0);
		Scena(1);
		Assert.Equal(6, Puzzle.brojKomX);
		Assert.Equal(36, puzzle.dictionary.Count);

		Slozi();
		Engine.RunSeconds(1.5f);
		Assert.True(puzzle.ekranZaKraj.activeSelf);
		Assert.Equal("+10", puzzle.nagradaTxt2.text);
		Assert.Equal(10, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(1, Puzzle.brojPobedaHard);
		Assert.Equal(0, Puzzle.brojPobeda);
	}

	[Fact]
	public void TheDialogSwitchesTheModeReloadingTheLevelAndTogglesTheSound() {
		MostIScena(32);
		global::PlayerPrefs.SetInt("MuzikaOn", 1);
		AudioListener.volume = 1f;
		GameObject go = Objekat("PuzzleDialog", null, false);
		PuzzleDialogControl d = go.AddComponent<PuzzleDialogControl>();
		d.SoundOFF = Objekat("SoundOFF", go.transform);
		d.ModeEasyLabel = Objekat("Easy", go.transform, false);
		d.ModeHardLabel = Objekat("Hard", go.transform);
		go.SetActive(true);
		Assert.True(d.ModeEasyLabel.activeSelf);
		Assert.False(d.ModeHardLabel.activeSelf);
		Assert.False(d.SoundOFF.activeSelf);

		d.ModeButtonClicked();
		Assert.Equal(1, global::PlayerPrefs.GetInt("puzzleMode"));
		Assert.True(d.ModeHardLabel.activeSelf);
		Assert.Equal(new[] { 32, 32 }, Engine.RequestedScenes.ToArray());

		d.SoundButtonClicked();
		Assert.Equal(2, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(d.SoundOFF.activeSelf);
		d.SoundButtonClicked();
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(d.SoundOFF.activeSelf);
	}
}
