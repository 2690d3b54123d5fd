/*
 * Drives the naughty-or-nice quiz through taps. The constructor wires the quiz component and the
 * living room controller's static instance. Odgovori sets the ticks and presses Submit, and each
 * test lets 3.1 seconds of frames pass before checking coins, dialogs, the gauge and the stored
 * key. The second test shows that a submitted answer stands until the quiz object is switched off
 * and on again, which clears the ticks and the result dialog.
 */
using UnityEngine;
using Xunit;

public class QuizTests : HudEkranTest {

	readonly NaughtyOrNiceListScript kviz;
	readonly GameObject notyNiceDugme;

	// The quiz screen: five question texts with their tick buttons, the gauge, Submit and the two
	// result dialogs; and the living room's quiz button (the room itself held switched off).
	public QuizTests() {
		GameObject ekran = Iskljucen("NaughtyEkran");
		kviz = ekran.AddComponent<NaughtyOrNiceListScript>();
		kviz.questionsTexts = new TextMesh[5];
		kviz.checkmarkObjects = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			GameObject pitanje = Dugme("PitanjeDugme" + i, ekran);
			pitanje.AddComponent<MeshRenderer>();
			kviz.questionsTexts[i] = pitanje.AddComponent<TextMesh>();
			kviz.checkmarkObjects[i] = new GameObject("check" + i);
			kviz.checkmarkObjects[i].SetActive(false);
		}
		Dugme("SubmitDugme", ekran);
		kviz.gaugeAnimator = new GameObject("gauge").AddComponent<Animator>();
		kviz.parserForTexts = new GameObject("parser").AddComponent<xmlParserText>();
		kviz.niceDialog = new GameObject("niceDialog");
		kviz.naughtyDialog = new GameObject("naughtyDialog");

		GameObject soba = Iskljucen("LivingRoom2DController");
		// Setting the static field makes this controller, and the quiz button handed to it below,
		// the ones any code going through LivingRoom2DController.livingRoom2DController will see.
		LivingRoom2DController.livingRoom2DController = soba.AddComponent<LivingRoom2DController>();
		notyNiceDugme = new GameObject("NaughtyOrNiceDugme");
		LivingRoom2DController.livingRoom2DController.notyNiceDugme = notyNiceDugme;
	}

	// Ticks the good deeds among the first "tacnih" questions and the naughty ones among the rest,
	// tapping only where the shown tick differs.
	void Odgovori(int tacnih) {
		for (int i = 0; i < 5; i++) {
			bool dobro = kviz.questionsTexts[i].text.StartsWith("Good deed");
			// Tap only where the wanted tick differs from the shown one: with tacnih 4, a good
			// deed at i 4 gives (false == true) = false, so it should be unticked, and a shown
			// tick there gets tapped off.
			if (((i < tacnih) == dobro) != kviz.checkmarkObjects[i].activeSelf) {
				Tapni("PitanjeDugme" + i);
			}
		}
		Tapni("SubmitDugme");
	}

	[Fact]
	public void J35_FourRightAnswersAreNiceAndGiveTwoHundredCoins() {
		CoinsDiamondsController.PostaviBrojCoina(100);
		kviz.gameObject.SetActive(true);
		Odgovori(4);
		// The checks run only after 3.1 seconds of frames, so anything the quiz shows with a delay
		// is already on screen.
		Engine.RunSeconds(3.1f);

		Assert.Empty(Engine.Exceptions);
		Assert.Equal(300, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(kviz.niceDialog.activeSelf);
		Assert.True(kviz.gaugeAnimator.GetBool("BioJeDobar"));
		Assert.False(notyNiceDugme.activeSelf);
		Assert.True(global::PlayerPrefs.HasKey("lastTimeSpanForNotyNice"));
	}

	[Fact]
	public void ThreeRightAreNaughtyAndTheAnswerStandsUntilTheQuizOpensAgain() {
		CoinsDiamondsController.PostaviBrojCoina(100);
		kviz.gameObject.SetActive(true);
		Odgovori(3);
		Engine.RunSeconds(3.1f);
		Assert.True(kviz.naughtyDialog.activeSelf);
		Assert.False(kviz.niceDialog.activeSelf);

		// A second submit before the quiz reopens changes nothing: no nice dialog appears and the
		// coins stay at 100.
		Odgovori(5);
		Engine.RunSeconds(3.1f);
		Assert.False(kviz.niceDialog.activeSelf);
		Assert.Equal(100, CoinsDiamondsController.VratiBrojCoina());

		// Switching the quiz off and on resets it, so only the answer after this point is paid.
		kviz.gameObject.SetActive(false);
		kviz.gameObject.SetActive(true);
		Assert.False(kviz.naughtyDialog.activeSelf);
		Assert.All(kviz.checkmarkObjects, tick => Assert.False(tick.activeSelf));
		Odgovori(5);
		Engine.RunSeconds(3.1f);
		Assert.True(kviz.niceDialog.activeSelf);
		Assert.Equal(300, CoinsDiamondsController.VratiBrojCoina());
	}
}
