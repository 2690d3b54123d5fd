/*
 * Drives the dress-up room, entered from the living room's button, through tab and arrow taps. It
 * checks which part objects are active, the coins, item states and the keys saved in PlayerPrefs.
 * UdjiUDnevnu builds the scene and fills s, d, slatko, naocare and irvas, which each test then
 * reads: an outfit and glasses are for sale and a costume is owned. The purchase test quits,
 * resets the engine on the same DataFolder and calls UdjiUDnevnu again, so what the pet wears
 * afterwards comes only from what was saved.
 */
using UnityEngine;
using Xunit;
using Id = MainModelItemsModel.EnumOfIdentifiersForMainModelParts;

public class DressUpTests : EngineTest {

	ScenaZaSobe s;
	ScenaZaSobe.DugmiciIzbora d;
	MainModelItemsModel slatko, naocare, irvas;

	/// <summary>The pet in the living room, with an outfit, glasses and a costume for sale besides
	/// what it wears. The dress-up room waits on the living room's dress-up button.</summary>
	GameObject UdjiUDnevnu() {
		s = ScenaZaSobe.Napravi(scena => {
			Transform delovi = scena.model.transform;
			// slatko costs 200 and naocare 150. irvas is owned, so choosing it takes no coins.
			slatko = ScenaZaSobe.DeoModela(Id.sweet_outfit, delovi, ItemModel.ElementState.ElementInSale, 200);
			naocare = ScenaZaSobe.DeoModela(Id.SquareGlasses, delovi, ItemModel.ElementState.ElementInSale, 150);
			irvas = ScenaZaSobe.DeoModela(Id.reindeer_costume, delovi, ItemModel.ElementState.ElementOwned);
			scena.modelKontroler.Outfits.Add(slatko);
			scena.modelKontroler.Glasses.Add(naocare);
			scena.modelKontroler.Costumes.Add(irvas);
		});
		// Missions 10, 36 and 47 are set up so that tests can later ask Ispunjena about them.
		s.Misija(10);
		s.Misija(36);
		s.Misija(47);
		s.DnevnaSoba();
		d = s.DressUp();
		GameObject dugme = Dugme("DressUpDugme", new Vector3(98f, 4f, 0f), s.dnevna.transform);
		s.sobe2D[0].SetActive(true);
		s.sobe3D[0].SetActive(true);
		Engine.RunFrame();
		return dugme;
	}

	/// <summary>
	/// A part counts as worn when the GameObject of its first reference is active.
	/// </summary>
	static bool Nosi(MainModelItemsModel deo) {
		return deo.goReferences[0].gameObject.activeSelf;
	}

	/// <summary>
	/// The first outfit is the one the pet wears at the start. slatko is added after it, so one
	/// right tap reaches slatko.
	/// </summary>
	MainModelItemsModel Osnovno() {
		return s.modelKontroler.Outfits[0];
	}

	[Fact]
	public void J21_ClothesBoughtInTheDressUpRoomAreWornSavedAndWornAgainAfterARestart() {
		CoinsDiamondsController.PostaviBrojCoina(500);
		GameObject dugme = UdjiUDnevnu();
		Assert.True(Nosi(Osnovno()));
		Assert.False(Nosi(slatko));

		s.KlikNaHud(dugme);
		Assert.True(s.sobe2D[8].activeSelf);
		// The outfit tab, then the next outfit, bought.
		s.dressUp.KliknutoKategorijaDugme(5);
		s.KlikNaHud(d.desno);
		Assert.True(Nosi(slatko));
		Assert.True(d.otkljucano.activeSelf);
		Assert.Equal("200", s.dressUp.cenaItemaText.text);
		s.KlikNaHud(d.otkljucano);
		// 500 less 200 for the outfit leaves 300. A further 150 for the glasses leaves 150, which
		// is also expected after the restart.
		Assert.Equal(300, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(ItemModel.ElementState.ElementOwned, slatko.GetElementCurrentState());
		Assert.Equal("MainModelItemCategorysweet_outfit", global::PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY));
		Assert.True(d.izabrano.activeSelf);

		s.dressUp.KliknutoKategorijaDugme(2);
		s.KlikNaHud(d.desno);
		s.KlikNaHud(d.otkljucano);
		Assert.Equal(150, CoinsDiamondsController.VratiBrojCoina());
		Assert.True(Nosi(naocare));

		s.KlikNaHud(d.zatvori);
		Assert.True(s.sobe2D[0].activeSelf);
		Assert.True(Nosi(slatko));
		Assert.False(Nosi(Osnovno()));
		Assert.True(Nosi(naocare));
		Assert.True(s.Ispunjena(36));
		Assert.Equal(59, s.animacije.getTrenutnaAnimacija());
		Assert.True(s.Ispunjena(10));
		Assert.Empty(Engine.Exceptions);

		Engine.ApplicationQuit();
		Engine.Reset(DataFolder);
		UdjiUDnevnu();
		Assert.True(Nosi(slatko));
		Assert.True(Nosi(naocare));
		Assert.False(Nosi(Osnovno()));
		Assert.Equal(150, CoinsDiamondsController.VratiBrojCoina());
	}

	[Fact]
	public void ACostumeReplacesTheOutfitGlassesAndHatAndBackLeavesForTheRoomItCameFrom() {
		GameObject dugme = UdjiUDnevnu();
		// The glasses are saved and owned before the room opens, so the pet is wearing them when
		// the costume is chosen.
		global::PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY, naocare.GetUniqueElementIdentifier());
		naocare.SetElementState(ItemModel.ElementState.ElementOwned);
		s.KlikNaHud(dugme);
		Assert.True(Nosi(naocare));

		s.dressUp.KliknutoKategorijaDugme(3);
		s.KlikNaHud(d.desno);
		s.KlikNaHud(d.upaljeno);
		Assert.Equal(irvas.GetUniqueElementIdentifier(), global::PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY));
		Assert.Equal(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_DEFAULT_VALUE, global::PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY));
		Assert.Equal(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_DEFAULT_VALUE, global::PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY));
		Assert.True(Nosi(irvas));
		Assert.False(Nosi(naocare));

		// Back with a dialog open stays; without one it goes back to the living room.
		Dialogs2DController.aktivanDijalog = true;
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(s.sobe2D[8].activeSelf);
		Dialogs2DController.aktivanDijalog = false;
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(s.sobe2D[0].activeSelf);
		Assert.False(LivingRoom2DController.DressUpIzDnevne);
		Assert.True(Nosi(irvas));
		Assert.False(Nosi(Osnovno()));
		Assert.True(s.Ispunjena(47));
	}

	[Fact]
	public void AChristmasItemShowsItsTimerOverAMaskedPetAndCannotBeChosen() {
		GameObject dugme = UdjiUDnevnu();
		// Set after the scene is built, so only this test sees slatko as a Christmas item.
		slatko.SetElementState(ItemModel.ElementState.ElementUnlocksOnChristmas);
		s.KlikNaHud(dugme);
		s.dressUp.KliknutoKategorijaDugme(5);
		s.KlikNaHud(d.desno);

		GameObject tajmer = s.dressUp.DugmiciSelect[5];
		Assert.True(tajmer.activeSelf);
		Assert.True(s.dressUp.MaskForChristmasAndNewYearElements.activeSelf);
		// The pet sits at y -100 while the mask shows and is back at 0 once the room is closed.
		Assert.Equal(-100f, s.model.transform.localPosition.y);
		s.KlikNaHud(tajmer);
		Assert.True(s.dijalozi.dijaloziSvi[25].activeSelf);

		s.KlikNaHud(d.zatvori);
		// Nothing is chosen, so no outfit key is written and the first outfit is worn again.
		Assert.False(global::PlayerPrefs.HasKey(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY));
		Assert.True(Nosi(Osnovno()));
		Assert.Equal(0f, s.model.transform.localPosition.y);
	}
}
