/*
 * Tests of the bedroom, where tapping the 3D object "Lampa_1" puts the pet to sleep or wakes it.
 * The pet's state is read from BedRoom2DController.spavaAvatar, the PlayerPrefs key
 * OstavljenDaSpava ("da" asleep, "ne" awake), the sheep object OvciceSve and the animation number
 * AnimationController reports. Each test writes PlayerPrefs before the house scene is built so the
 * scene starts from those values, and most enter the bedroom through USpavacoj. Time passes
 * through Engine.RunSeconds, a later game start is imitated with Engine.Reset, and the tests check
 * that the engine recorded no exception. The last two tests cover the promo bubble for the maker's
 * other games that can replace the sheep while the pet sleeps.
 */
using UnityEngine;
using Xunit;

public class BedroomTests : EngineTest {

	/// <summary>
	/// Builds the house scene, switches to the bedroom and runs one frame so the switch is done
	/// before a test taps anything.
	/// </summary>
	static KucaScena USpavacoj() {
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuSpavacu();
		Engine.RunFrame();
		return k;
	}

	[Fact]
	public void J11_TheLampPutsThePetToSleepAndItWakesWhenTheSleepIsFull() {
		// Sleep energy starts at 97, three short of the 100 that the test expects after 60 seconds
		// of sleep.
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 97);
		KucaScena k = USpavacoj();

		k.Tapni3D("Lampa_1");
		Assert.True(BedRoom2DController.spavaAvatar);
		Assert.Equal("da", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.True(Scene3dController.scene3dController.zvezdiceSpavaca.activeSelf);
		Assert.False(k.spavaca.OvciceSve.activeSelf);
		// The sheep are not shown right after the tap; they have appeared by 4.5 seconds.
		Engine.RunSeconds(4.5f);
		Assert.True(k.spavaca.OvciceSve.activeSelf);
		// The sleeping pet plays animation 45; once the sleep fills it wakes to animation 43, and
		// a tap that wakes it (next test) gives 44.
		Assert.Equal(45, AnimationController.animationControler.getTrenutnaAnimacija());

		Engine.RunSeconds(60f);
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.False(BedRoom2DController.spavaAvatar);
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.False(k.spavaca.OvciceSve.activeSelf);
		Assert.Equal(43, AnimationController.animationControler.getTrenutnaAnimacija());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheLampAgainWakesThePetRestedOrNotAndLeavingTheRoomWakesItToo() {
		// With sleep energy at 5 the sleep cannot fill within these few seconds, so each wake-up
		// here comes only from the lamp or from leaving the room.
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		KucaScena k = USpavacoj();
		k.Tapni3D("Lampa_1");
		Engine.RunSeconds(5f);
		Assert.True(BedRoom2DController.spavaAvatar);

		k.Tapni3D("Lampa_1");
		Assert.False(BedRoom2DController.spavaAvatar);
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(44, AnimationController.animationControler.getTrenutnaAnimacija());
		Assert.False(Scene3dController.scene3dController.zvezdiceSpavaca.activeSelf);

		k.Tapni3D("Lampa_1");
		Engine.RunSeconds(5f);
		Assert.True(BedRoom2DController.spavaAvatar);
		// Leaving for the kitchen (Soba2D then reports 1) wakes the pet and stores "ne" just as
		// the lamp does.
		k.Tapni("KuhinjaSobaDugme");
		Assert.Equal(1, k.Soba2D());
		Assert.False(BedRoom2DController.spavaAvatar);
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ThePetWillNotSleepWithDirtyTeethWhenItNeedsTheToiletOrWhenItIsNotTired() {
		(string kljuc, int vrednost, int oblacic)[] slucajevi = {
			("trenutnaVrednostCistoceZuba", 5, 5),
			("EnergijaKupatilo", 5, 1),
			("EnergijaSpavacaSoba", 100, -1),
		};
		// Each case sets one key that keeps the pet awake and names the bubble that must show:
		// teeth cleanliness 5 shows bubble 5, bathroom energy 5 shows bubble 1, and sleep energy
		// 100 shows none (-1).
		foreach (var slucaj in slucajevi) {
			// Every case starts from a fresh engine and empty PlayerPrefs; sleep energy 50 leaves
			// the pet tired, so only the case's key can stop it from sleeping.
			Engine.Reset(DataFolder);
			global::PlayerPrefs.DeleteAll();
			global::PlayerPrefs.listaItemaPrefs.Clear();
			global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
			global::PlayerPrefs.SetInt(slucaj.kljuc, slucaj.vrednost);
			KucaScena k = USpavacoj();

			k.Tapni3D("Lampa_1");
			Engine.RunSeconds(5f);

			Assert.False(BedRoom2DController.spavaAvatar);
			Assert.False(global::PlayerPrefs.GetString("OstavljenDaSpava") == "da");
			Assert.False(k.spavaca.OvciceSve.activeSelf);
			// FindIndex gives the index of the first active bubble, or -1 when none is active,
			// which is the expected value of the not-tired case.
			Assert.Equal(slucaj.oblacic, System.Array.FindIndex(Bubbles2DController.bubbles2DController.bubbles, b => b.activeSelf));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void APetLeftSleepingSleepsOnWhenTheGameOpensAndWakesIfItSleptEnoughMeanwhile() {
		// A pet left asleep (OstavljenDaSpava "da") with half its sleep opens in the bedroom, room
		// 3, still asleep with the sheep shown.
		global::PlayerPrefs.SetString("OstavljenDaSpava", "da");
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
		KucaScena k = KucaScena.Napravi();
		Assert.Equal(3, k.Soba2D());
		Assert.True(BedRoom2DController.spavaAvatar);
		Assert.True(k.spavaca.OvciceSve.activeSelf);

		// An hour later: the sleep filled up while the game was away.
		Engine.Reset(DataFolder);
		global::PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		// The exit time is stored as DateTime.ToBinary text an hour back; that hour fills the
		// sleep from 50 to 100, so the pet opens awake and "ne" is stored.
		global::PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.AddHours(-1).ToBinary().ToString());
		global::PlayerPrefs.SetString("OstavljenDaSpava", "da");
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
		k = KucaScena.Napravi();
		Assert.Equal(3, k.Soba2D());
		Assert.Equal(100, k.energija.VratiEnergijuSpavaca());
		Assert.False(BedRoom2DController.spavaAvatar);
		Assert.False(k.spavaca.OvciceSve.activeSelf);
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>The sleeping pet's promo bubble, with these of the maker's games not installed.</summary>
	NativeAdKontroler4OurGames Promo(KucaScena k, params string[] paketi) {
		// A text parser is created for the bubble to take its title from, and each package given
		// is listed as an external game that is not installed.
		GameObject parser = Iskljucen("XmlParserController");
		XmlParserController.xmlParserController = parser.AddComponent<XmlParserController>();
		MiniGamesScreenController.miniGamesScreenController.externalGames = System.Array.ConvertAll(paketi, paket => new MiniGamesScreenController.ExternalGame { paket = paket, instaliran = false });
		// The promo controller goes on the sleeping pet's OurNativeAd object, with a sprite
		// renderer and two texts so the test can read the icon and texts it shows.
		NativeAdKontroler4OurGames promo = k.spavaca.OurNativeAd.AddComponent<NativeAdKontroler4OurGames>();
		promo.slika = k.spavaca.OurNativeAd.AddComponent<SpriteRenderer>();
		promo.callToActionText = new GameObject("callToAction").AddComponent<TextMesh>();
		promo.titleText = new GameObject("title").AddComponent<TextMesh>();
		return promo;
	}

	[Fact]
	public void WhileOneOfTheMakersOtherGamesIsNotInstalledTheSleepingPetShowsItsBubbleInsteadOfTheSheep() {
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
		KucaScena k = USpavacoj();
		// With one package missing, the bubble must show mashaIcon in place of the sheep once the
		// pet is asleep.
		NativeAdKontroler4OurGames promo = Promo(k, "com.mashathedog.myvirtualpet");
		k.spavaca.mashaIcon = new Sprite();

		k.Tapni3D("Lampa_1");
		Engine.RunSeconds(4.5f);

		Assert.True(BedRoom2DController.spavaAvatar);
		Assert.False(k.spavaca.OvciceSve.activeSelf);
		Assert.True(k.spavaca.OurNativeAd.activeSelf);
		Assert.Same(k.spavaca.mashaIcon, promo.slika.sprite);
		Assert.Equal("INSTALL", promo.callToActionText.text);
		// The title is the parser's text 280 with line breaks turned into spaces; the next check
		// makes sure an empty text cannot pass this comparison.
		Assert.Equal(XmlParserController.xmlParserController.VratiMiTekst2(280).stringValue.Replace(System.Environment.NewLine, " "), promo.titleText.text);
		Assert.NotEqual("", promo.titleText.text);

		k.Tapni3D("Lampa_1");
		Assert.False(k.spavaca.OurNativeAd.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WithTwoOfTheMakersGamesNotInstalledEachIsShownOnceBeforeAnyRepeats() {
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", 50);
		KucaScena k = USpavacoj();
		NativeAdKontroler4OurGames promo = Promo(k, "com.mycatemma.virtualpet", "com.mashathedog.myvirtualpet");
		k.spavaca.emmaIcon = new Sprite { name = "Emma" };
		k.spavaca.mashaIcon = new Sprite { name = "Masha" };

		// Four rounds of sleep and wake; each round records the icon name the bubble showed.
		string[] prikazani = new string[4];
		for (int i = 0; i < 4; i++) {
			k.Tapni3D("Lampa_1");
			Engine.RunSeconds(4.5f);
			Assert.True(k.spavaca.OurNativeAd.activeSelf);
			prikazani[i] = promo.slika.sprite.name;
			k.Tapni3D("Lampa_1");
		}
		// The icons follow the order the packages were given, and repeat only after each one has
		// been shown once.
		Assert.Equal(new[] { "Emma", "Masha", "Emma", "Masha" }, prikazani);
		Assert.Empty(Engine.Exceptions);
	}
}
