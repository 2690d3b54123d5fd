/*
 * Tests the holiday presents. The constructor builds a pet wearing a costume that unlocks on
 * Christmas and eyes that unlock on New Year, plus switched-off dress-up, living-room and bathroom
 * controllers. The first test switches on a bathroom built by Kupatilo, checks that the present
 * game starts, then taps the present held in front of the 3D camera and checks the payout. The
 * second test calls MainSetterController's present checks directly while moving the holiday dates.
 * Dispose puts those static dates back so that later tests see the real ones.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PresentTests : HudEkranTest, IDisposable {

	/// <summary>
	/// The Christmas item the tests watch; its state goes from ElementUnlocksOnChristmas to
	/// ElementOwned when the present is given.
	/// </summary>
	readonly MainModelItemsModel bozicniKostim = new MainModelItemsModel {
		element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.reindeer_costume,
		elementState = ItemModel.ElementState.ElementUnlocksOnChristmas
	};
	/// <summary>
	/// The New Year item; it must stay locked when only the Christmas present is given.
	/// </summary>
	readonly MainModelItemsModel novogodisnjeOci = new MainModelItemsModel {
		element_identifier = MainModelItemsModel.EnumOfIdentifiersForMainModelParts.starry_eyes,
		elementState = ItemModel.ElementState.ElementUnlocksOnNewYear
	};
	/// <summary>
	/// The extras of the living room and the bathroom, which the test expects hidden while the
	/// present game runs and shown again after the tap.
	/// </summary>
	readonly GameObject dodaciDnevna, dodaciKupatilo;
	/// <summary>
	/// The static holiday dates as they were at construction, kept so Dispose can restore them
	/// after the second test moves them; statics outlive the test instance.
	/// </summary>
	readonly DateTime bozic = UtilsTimeUnlockingElements.christmasTimeDate, novaGodina = UtilsTimeUnlockingElements.NewYearTimeDate;

	// The pet with a costume that unlocks on Christmas and eyes that unlock on New Year, its table of
	// animations, the texts, and the dress-up room and the extras of the living room and the bathroom
	// (those rooms held switched off).
	public PresentTests() {
		GameObject pet = new GameObject("MainModel");
		// The pet's controller is published through its static before any room looks for it.
		MainModelController.mainModelController = pet.AddComponent<MainModelController>();
		pet.AddComponent<Animator>();
		MainModelController.mainModelController.Costumes.Add(bozicniKostim);
		MainModelController.mainModelController.Eyes.Add(novogodisnjeOci);
		// 80 animations, each numbered by its own index, so the current animation reads back as a
		// plain number (70 in the first test).
		AnimationController.animationControler.niz_animacija = Enumerable.Range(0, 80).Select(i => new AnimationController.Animacija { brojka_animacije = i }).ToArray();
		MainSetterController.mainSetterController = Napravi<MainSetterController>();
		Scene3dController.scene3dController.mainModelRotationGO = new GameObject("mainModelRotationGO");
		LocaliseWishlistAndNaughty.localiseWishlistAndNaughty = null;
		XmlParserController.xmlParserController = Napravi<XmlParserController>();
		// The dress-up room is made switched off, so its own start-up code waits while its
		// references are filled in.
		GameObject dressUp = Iskljucen("DressUpSoba");
		DressUpSoba.dressUpSoba = dressUp.AddComponent<DressUpSoba>();
		DressUpSoba.dressUpSoba.MaskForChristmasAndNewYearElements = new GameObject("MaskForChristmasAndNewYearElements");
		DressUpSoba.dressUpSoba.NewStuff = new GameObject("NewStuff");
		DressUpSoba.dressUpSoba.imeDelaText = new GameObject("imeDelaText").AddComponent<TextMesh>();

		GameObject dnevna = Iskljucen("LivingRoomItemController");
		LivingRoomItemController.livingRoomItemController = dnevna.AddComponent<LivingRoomItemController>();
		dodaciDnevna = new GameObject("AdditionalThingsDnevna");
		LivingRoomItemController.livingRoomItemController.AdditionalThings = dodaciDnevna;
		GameObject kupatilo = Iskljucen("BathRoomItemController");
		BathRoomItemController.bathRoomItemController = kupatilo.AddComponent<BathRoomItemController>();
		dodaciKupatilo = new GameObject("AdditionalThingsKupatilo");
		BathRoomItemController.bathRoomItemController.AdditionalThings = dodaciKupatilo;
	}

	/// <summary>
	/// Declared with new; because the class lists IDisposable again, the interface call reaches
	/// this method, which restores the dates and then runs the base cleanup.
	/// </summary>
	public new void Dispose() {
		UtilsTimeUnlockingElements.christmasTimeDate = bozic;
		UtilsTimeUnlockingElements.NewYearTimeDate = novaGodina;
		base.Dispose();
	}

	// The bathroom as the main scene holds it (its HUD, 3D camera and potion effects; the reward dialog is HudScena's),
	// still switched off, and the present the pet holds out, in front of the 3D camera.
	BathRoom2DController Kupatilo() {
		// Potion effects with their holder switched off, as the false argument asks.
		PotionsEffectController.potionsEffectController = ScenaZaSobe.Efekti(null, false);

		GameObject soba3D = new GameObject("Soba3D");
		// The 3D room sits at x 100 with its camera at z -10. The present at local z 10 ends up at
		// world (100, 0, 0), ten units straight in front of the camera.
		soba3D.transform.position = new Vector3(100f, 0f, -10f);
		GameObject kamera = new GameObject("Main Camera");
		kamera.tag = "MainCamera";
		kamera.transform.SetParent(soba3D.transform);
		Scene3dController.scene3dController.mainCamera = kamera.AddComponent<Camera>();
		Scene3dController.scene3dController.VrataWcParrent = new GameObject("VrataWcParrent");
		// Its name is what the test later finds with GameObject.Find.
		GameObject poklon = Objekat("Poklonce:Poklon", soba3D.transform);
		poklon.transform.localPosition = new Vector3(0f, 0f, 10f);
		// The collider gives the tap's ray something to hit.
		poklon.AddComponent<BoxCollider>();

		MutualItems2DRoomsController hud = MutualItems2DRoomsController.mutualItems2DRoomsController;
		hud.aktivnaSobaKupatilo = new GameObject("aktivnaSobaKupatilo");
		// Badges are built by Znacka, whose child 1 holds the TextMesh the first test reads for
		// the count of new items.
		hud.notifDressUp = ScenaZaSobe.Znacka("notifDressUp", null);
		hud.notifDecor = ScenaZaSobe.Znacka("notifDecor", null);
		hud.dugmiciEnergije = ScenaZaSobe.DugmiciEnergije(hud.transform);

		BathRoomItemController.bathRoomItemController.WcSign = new GameObject("WcSign");
		BathRoomItemController.bathRoomItemController.WcSign.AddComponent<Animator>();
		BathRoomItemController.bathRoomItemController.AnimTusParrent = new GameObject("AnimTusParrent");

		// Built switched off, so the bathroom's start-up only runs when a test activates it.
		GameObject go = Iskljucen("BathRoom2DController");
		BathRoom2DController b = go.AddComponent<BathRoom2DController>();
		b.rukaTutwcSign = new GameObject("rukaTutwcSign");
		b.rukaTutPranjeZuba = new GameObject("rukaTutPranjeZuba");
		b.skipSleepDugme = new GameObject("skipSleepDugme");
		b.potionDugmeText = new GameObject("potionDugmeText").AddComponent<TextMesh>();
		b.pozicijaUsta = new GameObject("pozicijaUsta").transform;
		// The static is set last, once every reference the bathroom reads has been filled in.
		BathRoom2DController.bathRoom2DController = b;
		return b;
	}

	[Fact]
	public void J38_OnChristmasThePetHoldsOutAPresentAndTappingItGivesAThousandCoins() {
		// 100 coins to start, so the expected total after the present is 100 + 1000 = 1100.
		CoinsDiamondsController.PostaviBrojCoina(100);
		LevelUpEkran.posleLevelUp = false;
		BathRoom2DController kupatilo = Kupatilo();
		// Switching the bathroom on is what the test expects to hand out the Christmas present.
		kupatilo.gameObject.SetActive(true);

		// The present is recorded as given: the flag key exists, the costume is owned and marked
		// new, and the dress-up badge counts 1.
		Assert.True(global::PlayerPrefs.HasKey("PoklonZaBozicDat"));
		Assert.Equal(ItemModel.ElementState.ElementOwned, bozicniKostim.GetElementCurrentState());
		Assert.True(bozicniKostim.isThisNewUnlockedElement());
		Assert.Equal("1", MutualItems2DRoomsController.mutualItems2DRoomsController.notifDressUp.transform.GetChild(1).GetComponent<TextMesh>().text);
		// The present game runs animation 70, and both rooms' extras are hidden while it does.
		Assert.True(AnimationController.animationControler.igraZaChristmas);
		Assert.Equal(70, AnimationController.animationControler.getTrenutnaAnimacija());
		Assert.False(dodaciDnevna.activeSelf);
		Assert.False(dodaciKupatilo.activeSelf);

		// One frame passes before the tap, so the room's per-frame input handling is running when
		// the tap comes.
		Engine.RunFrame();
		Tapni(Scene3dController.scene3dController.mainCamera, GameObject.Find("Poklonce:Poklon"));

		Assert.Empty(Engine.Exceptions);
		Assert.Equal(1100, CoinsDiamondsController.VratiBrojCoina());
		// The tap opens the reward dialog showing +1000, ends the present game and shows the
		// extras again.
		Assert.True(Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.Reward].activeSelf);
		Assert.Equal("+1000", Dialogs2DController.rewardDialogController.RewardTextMesh.text);
		Assert.False(AnimationController.animationControler.igraZaChristmas);
		Assert.True(dodaciDnevna.activeSelf);
		Assert.True(dodaciKupatilo.activeSelf);
	}

	[Fact]
	public void EachHolidayGivesOnePresentOnlyOnOrAfterItsDay() {
		// Christmas tomorrow and New Year in eight days: neither present is due, and the costume
		// stays locked.
		UtilsTimeUnlockingElements.christmasTimeDate = DateTime.Now.AddDays(1);
		UtilsTimeUnlockingElements.NewYearTimeDate = DateTime.Now.AddDays(8);
		Assert.False(MainSetterController.GiveUserChristmasPresentIfNedded());
		Assert.False(MainSetterController.GiveUserNewYearPresentIfNedded());
		Assert.Equal(ItemModel.ElementState.ElementUnlocksOnChristmas, bozicniKostim.GetElementCurrentState());
		Assert.False(AnimationController.animationControler.igraZaChristmas);

		// With Christmas yesterday the first call gives the present and the second returns false,
		// so the present is given once only.
		UtilsTimeUnlockingElements.christmasTimeDate = DateTime.Now.AddDays(-1);
		Assert.True(MainSetterController.GiveUserChristmasPresentIfNedded());
		Assert.False(MainSetterController.GiveUserChristmasPresentIfNedded());
		// Giving the Christmas present leaves the New Year item locked.
		Assert.Equal(ItemModel.ElementState.ElementUnlocksOnNewYear, novogodisnjeOci.GetElementCurrentState());

		// A New Year date of now counts as reached, so the present is given on the day itself.
		UtilsTimeUnlockingElements.NewYearTimeDate = DateTime.Now;
		Assert.True(MainSetterController.GiveUserNewYearPresentIfNedded());
		Assert.False(MainSetterController.GiveUserNewYearPresentIfNedded());
		Assert.Equal(ItemModel.ElementState.ElementOwned, novogodisnjeOci.GetElementCurrentState());
	}
}
