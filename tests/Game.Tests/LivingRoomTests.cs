/*
 * Drives the living room through simulated frames, taps and a held pointer, and checks which
 * animation number the pet plays, which missions count as done, and what the feather, the sick
 * flag and the idle bubbles show. Each test first calls UdjiUDnevnu, which builds the scene, adds
 * head and belly colliders under the pet model and switches on the first 2D room before a frame
 * runs. Udari and Mazi are input helpers on the same engine clock. Static flags on the game's
 * controllers are set or read directly by type name.
 */
using UnityEngine;
using Xunit;

public class LivingRoomTests : EngineTest {

	ScenaZaSobe s;
	/// <summary>
	/// The tap targets for the 3D camera, both at z 5 with the head one unit above the belly.
	/// </summary>
	GameObject glava, stomak;

	/// <summary>The living room shown, with the pet's head and belly colliders in front of the 3D
	/// camera.</summary>
	void UdjiUDnevnu() {
		s = ScenaZaSobe.Napravi();
		s.DnevnaSoba();
		glava = Dugme("GlavaKol", new Vector3(0f, 1f, 5f), s.model.transform);
		stomak = Dugme("StomakKol", new Vector3(0f, 0f, 5f), s.model.transform);
		s.sobe2D[0].SetActive(true);
		Engine.RunFrame();
	}

	/// <summary>A head poke: the tap, the room's wait for a swipe, and the engine returning the
	/// poke's state to idle.</summary>
	void Udari() {
		s.KlikNa3D(glava);
		Engine.RunSeconds(0.15f);
		s.Stanje(new ReturnToIdlePatch(), "1.Udarac", 0.3f, 0.4f);
	}

	[Fact]
	public void J16_ThreePokesKnockThePetDownAndTheNextPokeThrowsASnowballAtTheCamera() {
		UdjiUDnevnu();
		// Three missions are activated so the test can see which pokes complete them.
		s.Misija(48);
		s.Misija(13);
		s.Misija(42);

		// The first poke alone completes mission 48.
		Udari();
		Assert.True(s.Ispunjena(48));
		Udari();
		// The third poke waits 0.7 s rather than 0.15 s so that animation 2 can be read before its
		// state is sent back to idle; mission 13 is still open after it.
		s.KlikNa3D(glava);
		Engine.RunSeconds(0.7f);
		Assert.Equal(2, s.animacije.getTrenutnaAnimacija());
		s.Stanje(new ReturnToIdlePatch(), "2.Udarac 2", 0.5f, 0.6f);
		Assert.False(s.Ispunjena(13));

		// The fourth poke starts animation 76, and only then do missions 13 and 42 count as done.
		s.KlikNa3D(glava);
		Engine.RunSeconds(0.15f);
		Assert.Equal(76, s.animacije.getTrenutnaAnimacija());
		Assert.True(s.Ispunjena(13));
		Assert.True(s.Ispunjena(42));

		s.Stanje(new PatchZaGrudvanje(), "76.Grudvanje", 2f, 1.2f);
		Assert.False(s.modelKontroler.Grudva.activeSelf);
		Assert.NotNull(GameObject.Find("GrudvaPartikli1(Clone)"));
		Assert.NotNull(GameObject.Find("GrudvaPrefab(Clone)"));
		// After another second the thrown snowball's clone is gone and the second particle effect
		// exists.
		Engine.RunSeconds(1f);
		Assert.Null(GameObject.Find("GrudvaPrefab(Clone)"));
		Assert.NotNull(GameObject.Find("GrudvaPartikli2(Clone)"));
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>Holds the pointer at a screen point for the given seconds, moving it a little
	/// each frame as a stroking finger does.</summary>
	static void Mazi(Vector3 ekran, float sekundi) {
		float kraj = Time.time + sekundi;
		// The loop counts frames, not time, so how many offsets are used depends on frame length;
		// the phase steps 0.7 rad per frame, e.g. i = 0 gives offset (0, 10) and i = 1 about (9.7,
		// 7.6) px.
		for (int i = 0; Time.time < kraj; i++) {
			Engine.MouseButtonHeld(ekran + new Vector3(15f * Mathf.Sin(i * 0.7f), 10f * Mathf.Cos(i * 0.7f), 0f));
			Engine.RunFrame();
		}
	}

	[Fact]
	public void StrokingTheBellyOverTenSecondsEndsInTheLoveAnimationAndCountsForTheMissions() {
		UdjiUDnevnu();
		s.Misija(1);
		s.Misija(20);
		Vector3 ekran = s.kamera3D.WorldToScreenPoint(stomak.transform.position);

		Engine.MouseButtonDown(ekran);
		Engine.RunFrame();
		Mazi(ekran, 1f);
		// One second of stroking sets the stroking flag and plays animation 16.
		Assert.True(LivingRoom2DController.mazisGa);
		Assert.Equal(16, s.animacije.getTrenutnaAnimacija());

		// A finger held still in the long tickle round stops it, and no later round starts.
		Mazi(ekran, 4.6f);
		Assert.Equal(17, s.animacije.getTrenutnaAnimacija());
		for (float kraj = Time.time + 3f; Time.time < kraj; ) {
			Engine.MouseButtonHeld(ekran);
			Engine.RunFrame();
		}
		Assert.Equal(0, s.animacije.getTrenutnaAnimacija());
		// A further 10.5 s of stroking, then release, ends in animation 72 and completes both
		// missions.
		Mazi(ekran, 10.5f);
		Engine.MouseButtonUp(ekran);
		Engine.RunFrame();

		Assert.False(LivingRoom2DController.mazisGa);
		Assert.Equal(72, s.animacije.getTrenutnaAnimacija());
		Assert.True(s.Ispunjena(1));
		Assert.True(s.Ispunjena(20));
	}

	[Fact]
	public void AShortStrokeGoesBackToIdleWithoutTheMissionsAndATapOnTheBellyTickles() {
		UdjiUDnevnu();
		s.Misija(1);
		Vector3 ekran = s.kamera3D.WorldToScreenPoint(stomak.transform.position);

		Engine.MouseButtonDown(ekran);
		Engine.RunFrame();
		// Two seconds of stroking is too short: release goes back to idle (0) and mission 1 stays
		// open.
		Mazi(ekran, 2f);
		Engine.MouseButtonUp(ekran);
		Engine.RunFrame();
		Assert.Equal(0, s.animacije.getTrenutnaAnimacija());
		Assert.False(s.Ispunjena(1));

		// Above the belly line (0 for the baby) a tap tickles, below it the belly is patted.
		Klik(s.kamera3D.WorldToScreenPoint(stomak.transform.position + new Vector3(0f, 0.2f, 0f)));
		Assert.Equal(52, s.animacije.getTrenutnaAnimacija());
		s.Stanje(new ReturnToIdlePatch(), "52.Igranje1_c", 0.3f, 0.4f);
		Klik(s.kamera3D.WorldToScreenPoint(stomak.transform.position + new Vector3(0f, -0.2f, 0f)));
		Assert.Equal(33, s.animacije.getTrenutnaAnimacija());
	}

	[Fact]
	public void TheFeatherTicklesWhileItMovesOverThePetAndLeavesWhenItStops() {
		UdjiUDnevnu();
		GameObject dugme = Dugme("GolickanjePercetomDugme", new Vector3(98f, -4f, 0f), s.dnevna.transform);
		GameObject perce = s.dnevna.perceZaGolickanje;

		s.KlikNaHud(dugme);
		Assert.True(perce.activeSelf);

		Vector3 ekran = s.hud.WorldToScreenPoint(perce.transform.position);
		Engine.MouseButtonDown(ekran);
		Engine.RunFrame();
		// A point over the pet in the HUD's world space; the loop below sweeps the pointer up to
		// 40 px either side of it for 15 frames.
		Vector3 nadPandom = s.hud.WorldToScreenPoint(new Vector3(100.5f, 0f, 0f));
		for (int i = 0; i < 15; i++) {
			Engine.MouseButtonHeld(nadPandom + new Vector3(40f * Mathf.Sin(i * 0.7f), 0f, 0f));
			Engine.RunFrame();
		}
		Assert.True(LivingRoom2DController.golickasGaPercetom);
		Assert.Equal(70, s.animacije.getTrenutnaAnimacija());
		// The feather follows the pointer and ends within 0.2 of x 100.4.
		Assert.Equal(100.5f - 0.1f, perce.transform.position.x, 0.2f);

		// Forty frames with the pointer held still end the tickling and play animation 74.
		for (int i = 0; i < 40; i++) {
			Engine.MouseButtonHeld(nadPandom);
			Engine.RunFrame();
		}
		Assert.False(LivingRoom2DController.golickasGaPercetom);
		Assert.Equal(74, s.animacije.getTrenutnaAnimacija());

		Engine.MouseButtonUp(nadPandom);
		Engine.RunFrame();
		Assert.False(perce.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASickPetShowsTheSickDialogForTheFeatherAndIgnoresPokes() {
		UdjiUDnevnu();
		// The flag is set before the tap, so the feather button opens the sick dialog instead of
		// the feather.
		EnergyController.bolestanJe = true;
		GameObject dugme = Dugme("GolickanjePercetomDugme", new Vector3(98f, -4f, 0f), s.dnevna.transform);

		s.KlikNaHud(dugme);
		Assert.False(s.dnevna.perceZaGolickanje.activeSelf);
		Assert.True(s.dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.BolestanDijalog].activeSelf);

		s.KlikNa3D(glava);
		Engine.RunSeconds(0.2f);
		Assert.NotEqual(1, s.animacije.getTrenutnaAnimacija());
	}

	[Fact]
	public void AnIdlePetThinksOfTheLoadedAdAfterTwoSecondsOrElseOfAGameNotInstalled() {
		UdjiUDnevnu();
		NativeAdKontroler.ad_loaded = true;
		// At 1.5 s the ad bubble (12) is not yet shown; by 2.5 s it is.
		Engine.RunSeconds(1.5f);
		Assert.False(s.bubbles.bubbles[12].activeSelf);
		Engine.RunSeconds(1f);
		Assert.True(s.bubbles.bubbles[12].activeSelf);

		NativeAdKontroler.ad_loaded = false;
		// A single external game, marked not installed, so the cross-promo bubble (13) has
		// something to offer.
		MiniGamesScreenController.miniGamesScreenController.externalGames = new[] {
			new MiniGamesScreenController.ExternalGame { paket = "com.mashathedog.myvirtualpet", instaliran = false }
		};
		s.dnevna.PrikaziBubbleNativeAdIliCrossPromo();
		Assert.True(s.bubbles.bubbles[13].activeSelf);
		Assert.False(s.bubbles.bubbles[12].activeSelf);
		NativeAdKontroler4OurGames promo = s.bubbles.bubbles[13].GetComponent<NativeAdKontroler4OurGames>();
		Assert.Equal("INSTALL", promo.callToActionText.text);
		// The title is text 280 with its line breaks replaced by spaces.
		Assert.Equal(XmlParserController.xmlParserController.VratiMiTekst2(280).stringValue.Replace(System.Environment.NewLine, " "), promo.titleText.text);
	}
}
