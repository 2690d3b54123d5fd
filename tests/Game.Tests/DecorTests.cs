/*
 * Drives the decorating screens through HUD taps and checks what each choice leaves behind: which
 * wall object is active, the coin count, the item's state and the wall key saved in PlayerPrefs.
 * The living-room tests start from UdjiUDnevnu, which fills the fields s, d, santas and laponia
 * that the test then reads. The restart check quits, resets the engine on the same DataFolder and
 * calls UdjiUDnevnu again, so only what was saved carries over. The other-rooms test builds its
 * own scene and wires each room's screen by reflection through EkranSobe.
 */
using UnityEngine;
using Xunit;

public class DecorTests : EngineTest {

	ScenaZaSobe s;
	ScenaZaSobe.DugmiciIzbora d;
	/// <summary>
	/// santas is whatever the scene builder puts first in backgrounds. laponia is added after it by
	/// UdjiUDnevnu, so it is the next wall to the right.
	/// </summary>
	LivingRoomItemsModel santas, laponia;

	/// <summary>The living room with two walls: Santa's home (owned, the default) and Laponia (for
	/// sale, colourable). The decorating screen waits on the living room's decor button.</summary>
	GameObject UdjiUDnevnu(int cenaLaponie = 300) {
		s = ScenaZaSobe.Napravi(scena => {
			santas = scena.dnevnaStvari.backgrounds[0];
			// The price is a parameter, but every test here uses the default of 300. That is both
			// the text the shop shows and the amount a purchase takes.
			laponia = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.laponia_wall_lr, scena.dnevnaStvari.transform, ItemModel.ElementState.ElementInSale, cenaLaponie);
			laponia.ColorableObject = true;
			scena.dnevnaStvari.backgrounds.Add(laponia);
		});
		// Missions 35 and 65 are set up here so that tests can later ask Ispunjena about them.
		s.Misija(35);
		s.Misija(65);
		s.DnevnaSoba();
		d = s.DecorDnevna();
		GameObject decorDugme = Dugme("DecorDugme", new Vector3(98f, 4f, 0f), s.dnevna.transform);
		s.sobe2D[0].SetActive(true);
		s.sobe3D[0].SetActive(true);
		Engine.RunFrame();
		return decorDugme;
	}

	/// <summary>
	/// A wall counts as shown when the GameObject of its first reference is active. Every wall
	/// assertion in this class reads that flag through here.
	/// </summary>
	static GameObject Zid(ItemModel zid) {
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
		// 1000 coins less the 300 price leaves 700. The same 700 is expected after the restart, so
		// the purchase is saved and not taken twice.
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
		// Resetting on the same DataFolder keeps what the game wrote. The checks that follow
		// therefore prove that the wall, its colour and the coins were persisted.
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
		// No active-background key is written, so leaving shows the default wall again and not
		// Laponia.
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
		// zakljucan can only unlock at a level, and nov keeps the builder's default state. Both
		// are added after the scene is built, before the decor button is tapped.
		LivingRoomItemsModel zakljucan = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.icy_mountains_wall_lr, s.dnevnaStvari.transform, ItemModel.ElementState.ElementUnlocksAtLevel);
		LivingRoomItemsModel nov = ScenaZaSobe.StvarDnevne(LivingRoomItemsModel.EnumOfIdentifiersForLivingRoom.north_pole_wall_lr, s.dnevnaStvari.transform);
		// The list becomes santas, zakljucan, laponia, nov. From santas the first right tap lands
		// on nov, the next wraps to santas, and the next passes over the locked zakljucan to reach
		// laponia. A left tap then returns to santas.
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

	/// <summary>A decorating screen of another room on its 2D room, its references filled as its
	/// scene fills them: the shared buttons, a text for each text, a badge for each badge.</summary>
	static ScenaZaSobe.DugmiciIzbora EkranSobe<T>(ScenaZaSobe s, int soba2D) where T : MonoBehaviour {
		GameObject go = s.sobe2D[soba2D];
		T ekran = go.AddComponent<T>();
		ScenaZaSobe.DugmiciIzbora dugmici = s.EkranIzbora(go.transform, out GameObject[] select, out GameObject[] plavi, out GameObject boja, out Transform slajder, 6);
		// Only public instance fields are filled. The four names are checked first, so the
		// GameObject field MenjanjeBoja gets the colour object and not a new badge. Any other
		// TextMesh or GameObject field gets a new child named after the field, and fields of other
		// types are left as they are.
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields()) {
			if (f.IsStatic) {
				continue;
			}
			if (f.Name == "DugmiciSelect") f.SetValue(ekran, select);
			else if (f.Name == "PlaviDugmici") f.SetValue(ekran, plavi);
			else if (f.Name == "MenjanjeBoja") f.SetValue(ekran, boja);
			else if (f.Name == "slajder") f.SetValue(ekran, slajder);
			else if (f.FieldType == typeof(TextMesh)) f.SetValue(ekran, Komponenta<TextMesh>(f.Name, go.transform));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(ekran, ScenaZaSobe.Znacka(f.Name, go.transform));
		}
		return dugmici;
	}

	/// <summary>
	/// Builds an owned wall whose object starts switched off and carries a MeshRenderer. The
	/// identifier is set through a public field looked up by the name element_identifier on T.
	/// </summary>
	static T Zid<T>(object id, Transform roditelj) where T : ItemModel, new() {
		T zid = new T();
		typeof(T).GetField("element_identifier").SetValue(zid, id);
		zid.elementState = ItemModel.ElementState.ElementOwned;
		GameObject go = Objekat(id.ToString(), roditelj, false);
		go.AddComponent<MeshRenderer>();
		zid.goReferences = new[] { new ItemModel.GameObjectReferences { gameObject = go } };
		return zid;
	}

	[Fact]
	public void TheKitchenBathroomAndBedroomEachKeepTheirOwnChosenWall() {
		// Each room gets two owned walls, so choosing one costs no coins. The second wall of each
		// pair is kept to compare against what gets saved.
		KitchenRoomItemsModel kuhinjaZid = null;
		BathRoomItemsModel kupatiloZid = null;
		BedRoomItemsModel spavacaZid = null;
		s = ScenaZaSobe.Napravi(scena => {
			scena.kuhinjaStvari.walls.Add(Zid<KitchenRoomItemsModel>(KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.stripes_wall, scena.kuhinjaStvari.transform));
			scena.kuhinjaStvari.walls.Add(kuhinjaZid = Zid<KitchenRoomItemsModel>(KitchenRoomItemsModel.EnumOfIdentifiersForKitchenRoom.green_forest_wall, scena.kuhinjaStvari.transform));
			scena.kupatiloStvari.walls.Add(Zid<BathRoomItemsModel>(BathRoomItemsModel.EnumOfIdentifiersForBathRoomRoom.stripes_wall, scena.kupatiloStvari.transform));
			scena.kupatiloStvari.walls.Add(kupatiloZid = Zid<BathRoomItemsModel>(BathRoomItemsModel.EnumOfIdentifiersForBathRoomRoom.green_forest_wall, scena.kupatiloStvari.transform));
			scena.spavacaStvari.walls.Add(Zid<BedRoomItemsModel>(BedRoomItemsModel.EnumOfIdentifiersForBedRoom.stripes_wall, scena.spavacaStvari.transform));
			scena.spavacaStvari.walls.Add(spavacaZid = Zid<BedRoomItemsModel>(BedRoomItemsModel.EnumOfIdentifiersForBedRoom.green_forest_wall, scena.spavacaStvari.transform));
		});
		ScenaZaSobe.DugmiciIzbora kuhinja = EkranSobe<DecorKuhinjaSoba>(s, 5);
		ScenaZaSobe.DugmiciIzbora kupatilo = EkranSobe<DecorKupatiloSoba>(s, 6);
		ScenaZaSobe.DugmiciIzbora spavaca = EkranSobe<DecorSpavacaSoba>(s, 7);
		Engine.RunFrame();

		s.tokEkrana.UpaliDecorSobuKuhinju();
		// In each room the right arrow moves from the first wall to the second, and upaljeno
		// chooses it. The three rooms run one after another on the same scene.
		s.KlikNaHud(kuhinja.desno);
		s.KlikNaHud(kuhinja.upaljeno);
		s.KlikNaHud(kuhinja.zatvori);
		s.tokEkrana.UpaliDecorSobuKupatilo();
		s.KlikNaHud(kupatilo.desno);
		s.KlikNaHud(kupatilo.upaljeno);
		s.KlikNaHud(kupatilo.zatvori);
		s.tokEkrana.UpaliDecorSobuSpavacu();
		s.KlikNaHud(spavaca.desno);
		s.KlikNaHud(spavaca.upaljeno);
		s.KlikNaHud(spavaca.zatvori);

		Assert.Equal(kuhinjaZid.GetUniqueElementIdentifier(), global::PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WALL_PREFS_KEY));
		Assert.Equal(kupatiloZid.GetUniqueElementIdentifier(), global::PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_WALL_PREFS_KEY));
		Assert.Equal(spavacaZid.GetUniqueElementIdentifier(), global::PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_WALL_PREFS_KEY));
		Assert.True(Zid(kuhinjaZid).activeSelf && Zid(kupatiloZid).activeSelf && Zid(spavacaZid).activeSelf);
		Assert.False(s.kuhinjaStvari.walls[0].goReferences[0].gameObject.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
