/*
 * Tests the rock-paper-scissors room. The constructor builds the pet, an animation table, sounds,
 * and the room with three player icons, three pet icons, a rock button, a coin and a tutorial; it
 * then switches the room on and runs a frame. LjubimacBira seeds the shared random generator so
 * that the pet's next pick is known. Each test then taps rock and waits out the round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RockPaperScissorsTests : MiniGameTestsBase {

	Camera hud;
	PapirKamenMakazeSoba soba;
	GameObject kamen;

	public RockPaperScissorsTests() {
		hud = Kamera("HudCamera", false);
		GameObject model = Objekat("MainModel");
		model.AddComponent<Animator>();
		MainModelController.mainModelController = model.AddComponent<MainModelController>();
		// The animation controller is filled while switched off and only then activated, so its
		// start-up sees the table and the listening object.
		AnimationController anim = Objekat("AnimationController", null, false).AddComponent<AnimationController>();
		anim.niz_animacija = Enumerable.Range(0, 80).Select(i => new AnimationController.Animacija()).ToArray();
		anim.objekatZaSlushanje = Objekat("Slusanje");
		anim.gameObject.SetActive(true);
		SoundController zvuci = Objekat("Zvuci").AddComponent<SoundController>();
		zvuci.Zvuci = Zvuci(30);

		GameObject go = Objekat("PapirKamenMakaze", null, false);
		soba = go.AddComponent<PapirKamenMakazeSoba>();
		soba.HudCamera = hud;
		soba.animacije = anim;
		soba.kojiZvuk = zvuci;
		soba.IgracIkonice = Enumerable.Range(0, 3).Select(i => Objekat("Igrac" + i, go.transform, false)).ToArray();
		soba.KucheIkonice = Enumerable.Range(0, 3).Select(i => Objekat("Ljubimac" + i, go.transform, false)).ToArray();
		soba.PKMDugmici = Objekat("PKMDugmici", go.transform);
		// Only the rock button is made, because every test plays rock.
		kamen = Dugme("KamenDugme", 0f, 0f, soba.PKMDugmici.transform);
		soba.novcic = Objekat("Novcic", go.transform, false);
		Objekat("NovcicSlika", soba.novcic.transform);
		soba.ZvezdiceNovcic = Objekat("ZvezdiceNovcic", null, false);
		soba.pkmTutorijal = Objekat("PKMTutorijal", go.transform, false);
		go.SetActive(true);
		Engine.RunFrame();
	}

	/// <summary>Seeds the shared random numbers so that the pet's next pick (1 paper, 2 rock, 3 scissors) is this one.</summary>
	static void LjubimacBira(int izbor) {
		// Seeds are tried from 0 upward until Range(1, 4) draws the wanted pick. Then the same
		// seed is set again, so the room's next draw repeats that pick. Range(1, 4) yields only 1,
		// 2 or 3, so only those picks end the loop.
		for (int seme = 0; ; seme++) {
			Random.InitState(seme);
			if (Random.Range(1, 4) == izbor) {
				Random.InitState(seme);
				return;
			}
		}
	}

	[Fact]
	public void J47_RockAgainstScissorsPaysFiveCoinsATieOrALossNothing() {
		CoinsDiamondsController.PostaviBrojCoina(100);

		// The pet picks scissors (3). The player's rock shows icon 1 and the pet's scissors show
		// icon 2, that is the pick minus one.
		LjubimacBira(3);
		Tapni(hud, kamen);
		Assert.False(soba.PKMDugmici.activeSelf);
		Assert.True(soba.IgracIkonice[1].activeSelf);
		Assert.True(soba.KucheIkonice[2].activeSelf);
		// After the round, 4.2 seconds later, rock beats scissors: 100 + 5 coins. The buttons are
		// back and the icons hidden.
		Engine.RunSeconds(4.2f);
		Assert.Equal(105, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(soba.PKMDugmici.activeSelf);
		Assert.False(soba.IgracIkonice[1].activeSelf);
		Assert.False(soba.KucheIkonice[2].activeSelf);

		// Rock against rock (pet icon 1) ties, and rock against paper (pick 1, icon 0) loses; the
		// total stays at 105.
		LjubimacBira(2);
		Tapni(hud, kamen);
		Assert.True(soba.KucheIkonice[1].activeSelf);
		Engine.RunSeconds(4.2f);
		LjubimacBira(1);
		Tapni(hud, kamen);
		Assert.True(soba.KucheIkonice[0].activeSelf);
		Engine.RunSeconds(4.2f);
		Assert.Equal(105, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void LeavingInTheMiddleOfAWinningRoundPaysNothingAndResetsTheChoice() {
		CoinsDiamondsController.PostaviBrojCoina(0);
		LjubimacBira(3);
		Tapni(hud, kamen);
		// Partway through a winning round the coin is showing but not yet paid.
		Engine.RunSeconds(2.2f);
		Assert.True(soba.novcic.activeSelf);

		// Switching the room off mid-round is expected to cancel the payout and put the buttons
		// and icons back.
		soba.gameObject.SetActive(false);
		Engine.RunSeconds(3f);
		Assert.Equal(0, CoinsDiamondsController.VratiBrojCoina());
		Assert.False(soba.novcic.activeSelf);
		Assert.True(soba.PKMDugmici.activeSelf);
		Assert.False(soba.IgracIkonice[1].activeSelf);
		Assert.False(soba.KucheIkonice[2].activeSelf);
	}
}
