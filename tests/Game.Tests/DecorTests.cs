using UnityEngine;
using Xunit;

public class DecorTests : EngineTest {

	ScenaZaSobe s;
	ScenaZaSobe.DugmiciIzbora d;
	LivingRoomItemsModel santas, laponia;

	/// <summary>The living room with two walls: Santa's home (owned, the default) and Laponia (for
	/// sale, colourable). The decorating screen waits on the living room's decor button.</summary>
	GameObject UdjiUDnevnu(int cenaLaponie = 300) {
		s = ScenaZaSobe.Napravi(scena => {
			santas = scena.dnevnaStvari.backgrounds[0];
			laponia = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.laponia_wall_lr, scena.dnevnaStvari.transform, ItemModel.ElementState.ElementInSale, cenaLaponie);
			laponia.ColorableObject = true;
			scena.dnevnaStvari.backgrounds.Add(laponia);
		});
		s.Misija(35);
		s.Misija(65);
		s.DnevnaSoba();
		d = s.DecorDnevna();
		GameObject decorDugme = ScenaZaSobe.Dugme("DecorDugme", new Vector3(98f, 4f, 0f), s.dnevna.transform);
		s.sobe2D[0].SetActive(true);
		s.sobe3D[0].SetActive(true);
		Engine.RunFrame();
		return decorDugme;
	}

	static GameObject Zid(LivingRoomItemsModel zid) {
		return zid.goReferences[0].gameObject;
	}

	[Fact]
	public void J20_AWallBoughtWithCoinsIsChosenColouredAndShownAgainAfterARestart() {
		CoinsDiamondsController.PostaviBrojCoina(1000);
		GameObject decorDugme = UdjiUDnevnu();
		Assert.True(Zid(santas).activeSelf);
		Assert.False(Zid(laponia).activeSelf);

		s.KlikNaHud(decorDugme);
		Assert.True(s.sobe2D[4].activeSelf);
		Assert.False(s.sobe2D[0].activeSelf);
		s.KlikNaHud(d.desno);
		Assert.True(Zid(laponia).activeSelf);
		Assert.False(Zid(santas).activeSelf);
		Assert.True(d.otkljucano.activeSelf);
		Assert.Equal("300", s.decorDnevna.cenaItemaOtkljucanoText.text);
		Assert.Equal("Laponia Wall", s.decorDnevna.imeDelaText.text);

		s.KlikNaHud(d.otkljucano);
		Assert.Equal(700, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(ItemModel.ElementState.ElementOwned, laponia.GetElementCurrentState());
		Assert.Equal("LivingRoomItemCategorylaponia_wall_lr", global::PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY));
		Assert.True(d.izabrano.activeSelf);
		Assert.True(s.decorDnevna.MenjanjeBoja.activeSelf);

		// The colour wheel stopping on a colour.
		s.decorDnevna.ObojiElement(2);
		Assert.Equal(s.paleta[2], Zid(laponia).GetComponent<MeshRenderer>().material.GetColor("_NewColor"));

		s.KlikNaHud(d.zatvori);
		Assert.True(s.sobe2D[0].activeSelf);
		Assert.True(Zid(laponia).activeSelf);
		Assert.True(s.Ispunjena(65));
		Assert.Equal(68, s.animacije.getTrenutnaAnimacija());
		Assert.True(s.Ispunjena(35));
		Assert.Empty(Engine.Exceptions);

		Engine.ApplicationQuit();
		Engine.Reset(DataFolder);
		UdjiUDnevnu();
		Assert.True(Zid(laponia).activeSelf);
		Assert.False(Zid(santas).activeSelf);
		Assert.Equal(s.paleta[2], Zid(laponia).GetComponent<MeshRenderer>().material.GetColor("_NewColor"));
		Assert.Equal(700, CoinsDiamondsController.VratiBrojCoina());
	}

	[Fact]
	public void WithTooFewCoinsTheShopSaysSoAndLeavingShowsTheSavedWallAgain() {
		CoinsDiamondsController.PostaviBrojCoina(299);
		GameObject decorDugme = UdjiUDnevnu();
		s.KlikNaHud(decorDugme);
		s.KlikNaHud(d.desno);
		s.KlikNaHud(d.otkljucano);

		Assert.Equal(299, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(ItemModel.ElementState.ElementInSale, laponia.GetElementCurrentState());
		Assert.True(s.dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.notEnoughCoins].activeSelf);
		Assert.False(global::PlayerPrefs.HasKey(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY));

		s.KlikNaHud(d.zatvori);
		Assert.True(Zid(santas).activeSelf);
		Assert.False(Zid(laponia).activeSelf);
		Assert.False(s.Ispunjena(65));
		Assert.NotEqual(68, s.animacije.getTrenutnaAnimacija());
	}

	[Fact]
	public void TheBadgeCountsANewItemTheArrowGoesToItFirstAndLockedItemsAreSkipped() {
		GameObject decorDugme = UdjiUDnevnu();
		LivingRoomItemsModel zakljucan = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.icy_mountains_wall_lr, s.dnevnaStvari.transform, ItemModel.ElementState.ElementUnlocksAtLevel);
		LivingRoomItemsModel nov = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.north_pole_wall_lr, s.dnevnaStvari.transform);
		s.dnevnaStvari.backgrounds.Array.Insert(1, zakljucan);
		s.dnevnaStvari.backgrounds.Add(nov);
		nov.SetAsNewUnlockedElement(true);

		s.KlikNaHud(decorDugme);
		Assert.True(Zid(santas).activeSelf);
		Assert.True(s.decorDnevna.notifZid.activeSelf);
		Assert.Equal("1", s.decorDnevna.notifZid.transform.GetChild(1).GetComponent<TextMesh>().text);

		// The arrow goes to the new wall first; once seen it is no longer new.
		s.KlikNaHud(d.desno);
		Assert.True(Zid(nov).activeSelf);
		Assert.True(s.decorDnevna.NewStuff.activeSelf);
		Assert.False(nov.isThisNewUnlockedElement());
		Assert.False(s.decorDnevna.notifZid.activeSelf);
		Assert.True(d.upaljeno.activeSelf);

		s.KlikNaHud(d.desno);
		Assert.True(Zid(santas).activeSelf);
		s.KlikNaHud(d.desno);
		Assert.True(Zid(laponia).activeSelf);
		Assert.False(Zid(zakljucan).activeSelf);
		s.KlikNaHud(d.levo);
		Assert.True(Zid(santas).activeSelf);
		Assert.False(s.decorDnevna.NewStuff.activeSelf);
	}
}
