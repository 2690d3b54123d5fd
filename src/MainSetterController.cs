using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Holds what differs between the pet's four sizes (baby, boy, man, granpa: VelicinaPande 1 to 4):
/// the build index of each size's main, toothbrushing and shower scene, the levels on which the pet
/// grows, and the layout of the rooms. It also gives the holiday presents and counts the newly
/// unlocked items that the rooms show on their notification badges.
/// </summary>
public class MainSetterController : MonoBehaviour {

	public static MainSetterController mainSetterController;

	#region sceneIndeksi
	// Build indices of each size's scenes. The baby's main scene is 1, the scene the loaders load
	// by default (their sceneForLoad starts at 1), and LoaderGlavna swaps it for the main scene of
	// the current size. The others take build indices that no literal scene number in the code
	// uses (0 start, 2-9, 15, 16, 26, 30-33 mini games, 11 tutorial, 12 intermediate scene,
	// 17 intro, 35 empty scene for loading a save).
	public static int babySanta_MainScene_Index = 1;
	public static int boySanta_MainScene_Index = 10;
	public static int manSanta_MainScene_Index = 13;
	public static int granpaSanta_MainScene_Index = 14;

	public static int babySanta_PranjeZubaScene_Index = 18;
	public static int boySanta_PranjeZubaScene_Index = 19;
	public static int manSanta_PranjeZubaScene_Index = 20;
	public static int granpaSanta_PranjeZubaScene_Index = 21;

	public static int babySanta_TusiranjeScene_Index = 22;
	public static int boySanta_TusiranjeScene_Index = 23;
	public static int manSanta_TusiranjeScene_Index = 24;
	public static int granpaSanta_TusiranjeScene_Index = 25;

	/// <summary>
	/// The scene shown while the pet grows; LoaderZAPovecavanje loads it.
	/// </summary>
	public static int indeksMedjusceneRast = 27;
	#endregion

	#region leveliRasta
	// Reaching one of these levels makes the pet one size bigger (LevelController).
	public static int babySanta_boySanta_LevelRaste = 5;
	public static int boySanta_manSanta_LevelRaste = 10;
	public static int manSanta_granpaSanta_LevelRaste = 15;
	#endregion

	#region raspored
	// The scenes' layout: where the camera and the pet stand in each room and scene, for each size.
	// The real values belong to the scenes, which are not written here, so positions and rotations
	// are zero, scales are one and every camera has the same field of view.

	// Pozicije.
	public static Vector3 Dress_PozKamereDnevnaSoba = Vector3.zero;
	public static Vector3 Dress_PozKamereKuhinjaSoba = Vector3.zero;
	public static Vector3 Dress_PozKamereKupatiloSoba = Vector3.zero;
	public static Vector3 Dress_PozKamereSpavacaSoba = Vector3.zero;
	public static Vector3 PozBabyKadaPisa = Vector3.zero;
	public static Vector3 PozBabyKadaSere = Vector3.zero;
	public static Vector3 PozBoyKadaPisa = Vector3.zero;
	public static Vector3 PozBoyKadaSere = Vector3.zero;
	public static Vector3 PozGranpaKadaPisa = Vector3.zero;
	public static Vector3 PozGranpaKadaSere = Vector3.zero;
	public static Vector3 PozKamereDnevnaSoba = Vector3.zero;
	public static Vector3 PozKamereDressUpSoba = Vector3.zero;
	public static Vector3 PozKamereGitaraSobaMaliPas = Vector3.zero;
	public static Vector3 PozKamereKlonjaSoba = Vector3.zero;
	public static Vector3 PozKamereKuhinjaSoba = Vector3.zero;
	public static Vector3 PozKamereKupatiloSoba = Vector3.zero;
	public static Vector3 PozKamereSpavacaSoba = Vector3.zero;
	public static Vector3 PozMainModelDnevnaSoba = Vector3.zero;
	public static Vector3 PozMainModelDnevnaSobaBoy = Vector3.zero;
	public static Vector3 PozMainModelDnevnaSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelDnevnaSobaMan = Vector3.zero;
	public static Vector3 PozMainModelKlonjaSobaBaby = Vector3.zero;
	public static Vector3 PozMainModelKlonjaSobaBoy = Vector3.zero;
	public static Vector3 PozMainModelKlonjaSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelKlonjaSobaMan = Vector3.zero;
	public static Vector3 PozMainModelKuhinjaSobaBaby = Vector3.zero;
	public static Vector3 PozMainModelKuhinjaSobaBoy = Vector3.zero;
	public static Vector3 PozMainModelKuhinjaSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelKuhinjaSobaMan = Vector3.zero;
	public static Vector3 PozMainModelKupatiloSoba = Vector3.zero;
	public static Vector3 PozMainModelKupatiloSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelKupatiloSobaMan = Vector3.zero;
	public static Vector3 PozMainModelPranjeZubaBaby = Vector3.zero;
	public static Vector3 PozMainModelPranjeZubaGranpa = Vector3.zero;
	public static Vector3 PozMainModelPranjeZubaMan = Vector3.zero;
	public static Vector3 PozMainModelPranjeZubaaBoy = Vector3.zero;
	public static Vector3 PozMainModelSpavacaSobaBaby = Vector3.zero;
	public static Vector3 PozMainModelSpavacaSobaBoy = Vector3.zero;
	public static Vector3 PozMainModelSpavacaSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelSpavacaSobaMan = Vector3.zero;
	public static Vector3 PozMainModelTusiranjeBaby = Vector3.zero;
	public static Vector3 PozMainModelTusiranjeSobaBoy = Vector3.zero;
	public static Vector3 PozMainModelTusiranjeSobaGranpa = Vector3.zero;
	public static Vector3 PozMainModelTusiranjeSobaMan = Vector3.zero;
	public static Vector3 PozMalogPsaGitaraSoba = Vector3.zero;
	public static Vector3 PozManKadaPisa = Vector3.zero;
	public static Vector3 PozManKadaSere = Vector3.zero;
	public static Vector3 PozmainModelDressUpSoba = Vector3.zero;
	public static Vector3 UnlockingElemntsParrentPosition_Baby = Vector3.zero;
	public static Vector3 UnlockingElemntsParrentPosition_Boy = Vector3.zero;
	public static Vector3 UnlockingElemntsParrentPosition_Granpa = Vector3.zero;
	public static Vector3 UnlockingElemntsParrentPosition_Man = Vector3.zero;
	public static Vector3 pozicijaBubblesBabyDnevnaSoba = Vector3.zero;
	public static Vector3 pozicijaBubblesBabyKuhinja = Vector3.zero;
	public static Vector3 pozicijaBubblesBabyKupatilo = Vector3.zero;
	public static Vector3 pozicijaBubblesBabySpavaca = Vector3.zero;
	public static Vector3 pozicijaBubblesBoyDnevnaSoba = Vector3.zero;
	public static Vector3 pozicijaBubblesBoyKuhinja = Vector3.zero;
	public static Vector3 pozicijaBubblesBoyKupatilo = Vector3.zero;
	public static Vector3 pozicijaBubblesBoySpavaca = Vector3.zero;
	public static Vector3 pozicijaBubblesGranpaDnevnaSoba = Vector3.zero;
	public static Vector3 pozicijaBubblesGranpaKuhinja = Vector3.zero;
	public static Vector3 pozicijaBubblesGranpaKupatilo = Vector3.zero;
	public static Vector3 pozicijaBubblesGranpaSpavaca = Vector3.zero;
	public static Vector3 pozicijaBubblesManDnevnaSoba = Vector3.zero;
	public static Vector3 pozicijaBubblesManKuhinja = Vector3.zero;
	public static Vector3 pozicijaBubblesManKupatilo = Vector3.zero;
	public static Vector3 pozicijaBubblesManSpavaca = Vector3.zero;
	public static Vector3 pozicijaGrudiDnevnaSobaBaby = Vector3.zero;
	public static Vector3 pozicijaGrudiDnevnaSobaBoy = Vector3.zero;
	public static Vector3 pozicijaGrudiDnevnaSobaGranpa = Vector3.zero;
	public static Vector3 pozicijaGrudiDnevnaSobaMan = Vector3.zero;
	public static Vector3 pozicijaUstaDnevnaSobaBaby = Vector3.zero;
	public static Vector3 pozicijaUstaDnevnaSobaBoy = Vector3.zero;
	public static Vector3 pozicijaUstaDnevnaSobaGranpa = Vector3.zero;
	public static Vector3 pozicijaUstaDnevnaSobaMan = Vector3.zero;
	public static Vector3 pozicijaUstaKuhinjaSobaBaby = Vector3.zero;
	public static Vector3 pozicijaUstaKuhinjaSobaBoy = Vector3.zero;
	public static Vector3 pozicijaUstaKuhinjaSobaGranpa = Vector3.zero;
	public static Vector3 pozicijaUstaKuhinjaSobaMan = Vector3.zero;
	public static Vector3 pozicijaUstaKupatiloSobaBaby = Vector3.zero;
	public static Vector3 pozicijaUstaKupatiloSobaBoy = Vector3.zero;
	public static Vector3 pozicijaUstaKupatiloSobaGranpa = Vector3.zero;
	public static Vector3 pozicijaUstaKupatiloSobaMan = Vector3.zero;
	public static Vector3 pozicijaUstaSobaTusiranjeBaby = Vector3.zero;
	public static Vector3 pozicijaUstaSobaTusiranjeBoy = Vector3.zero;
	public static Vector3 pozicijaUstaSobaTusiranjeGranpa = Vector3.zero;
	public static Vector3 pozicijaUstaSobaTusiranjeMan = Vector3.zero;
	public static Vector3 pozicijaUstaSpavacaSobaBaby = Vector3.zero;
	public static Vector3 pozicijaUstaSpavacaSobaBoy = Vector3.zero;
	public static Vector3 pozicijaUstaSpavacaSobaGranpa = Vector3.zero;
	public static Vector3 pozicijaUstaSpavacaSobaMan = Vector3.zero;

	// Rotacije (Euler uglovi).
	public static Vector3 Dress_RotacijaKamereDnevnaSoba = Vector3.zero;
	public static Vector3 Dress_RotacijaKamereKuhinjaSoba = Vector3.zero;
	public static Vector3 Dress_RotacijaKamereKupatiloSoba = Vector3.zero;
	public static Vector3 Dress_RotacijaKamereSpavacaSoba = Vector3.zero;
	public static Vector3 ModelRotationDnevnaSoba = Vector3.zero;
	public static Vector3 ModelRotationDnevnaSobaGranpa = Vector3.zero;
	public static Vector3 ModelRotationDnevnaSobaMan = Vector3.zero;
	public static Vector3 RotacijaKamereDnevnaSoba = Vector3.zero;
	public static Vector3 RotacijaKamereDressUpSoba = Vector3.zero;
	public static Vector3 RotacijaKamereGitaraSobaMaliPas = Vector3.zero;
	public static Vector3 RotacijaKamereKlonjaSoba = Vector3.zero;
	public static Vector3 RotacijaKamereKuhinjaSoba = Vector3.zero;
	public static Vector3 RotacijaKamereKupatiloSoba = Vector3.zero;
	public static Vector3 RotacijaKamereSpavacaSoba = Vector3.zero;
	public static Vector3 RotacijaMainModelDressUpBaby = Vector3.zero;
	public static Vector3 RotacijaMainModelDressUpBoy = Vector3.zero;
	public static Vector3 RotacijaMainModelDressUpGranpa = Vector3.zero;
	public static Vector3 RotacijaMainModelDressUpMan = Vector3.zero;
	public static Vector3 RotacijaMainModelKuhinjaSoba = Vector3.zero;
	public static Vector3 RotacijaMainModelSpavacaSoba = Vector3.zero;
	public static Vector3 RotacijaMainModelTusiranjeSoba = Vector3.zero;
	public static Vector3 RotacijaMalogPsaGitaraSoba = Vector3.zero;

	// Velicine.
	public static Vector3 ScaleBabyDnevnaSoba = Vector3.one;
	public static Vector3 ScaleBabyDressUpSoba = Vector3.one;
	public static Vector3 ScaleBabyKuhinjaSoba = Vector3.one;
	public static Vector3 ScaleBabyKupatiloSoba = Vector3.one;
	public static Vector3 ScaleBabyPisa = Vector3.one;
	public static Vector3 ScaleBabyPranjeZuba = Vector3.one;
	public static Vector3 ScaleBabySere = Vector3.one;
	public static Vector3 ScaleBabySpavacaSoba = Vector3.one;
	public static Vector3 ScaleBabyTusiranjeSoba = Vector3.one;
	public static Vector3 ScaleBoyDnevnaSoba = Vector3.one;
	public static Vector3 ScaleBoyDressUpSoba = Vector3.one;
	public static Vector3 ScaleBoyKuhinjaSoba = Vector3.one;
	public static Vector3 ScaleBoyKupatiloSoba = Vector3.one;
	public static Vector3 ScaleBoyPisa = Vector3.one;
	public static Vector3 ScaleBoyPranjeZuba = Vector3.one;
	public static Vector3 ScaleBoySere = Vector3.one;
	public static Vector3 ScaleBoySpavacaSoba = Vector3.one;
	public static Vector3 ScaleBoyTusiranjeSoba = Vector3.one;
	public static Vector3 ScaleGranpaDnevnaSoba = Vector3.one;
	public static Vector3 ScaleGranpaDressUpSoba = Vector3.one;
	public static Vector3 ScaleGranpaKuhinjaSoba = Vector3.one;
	public static Vector3 ScaleGranpaKupatiloSoba = Vector3.one;
	public static Vector3 ScaleGranpaPisa = Vector3.one;
	public static Vector3 ScaleGranpaPranjeZuba = Vector3.one;
	public static Vector3 ScaleGranpaSere = Vector3.one;
	public static Vector3 ScaleGranpaSpavacaSoba = Vector3.one;
	public static Vector3 ScaleGranpaTusiranjeSoba = Vector3.one;
	public static Vector3 ScaleMainModelKlonjaSobaBaby = Vector3.one;
	public static Vector3 ScaleMainModelKlonjaSobaBoy = Vector3.one;
	public static Vector3 ScaleMainModelKlonjaSobaGranpa = Vector3.one;
	public static Vector3 ScaleMainModelKlonjaSobaMan = Vector3.one;
	public static Vector3 ScaleMalogPsaGitaraSobaBaby = Vector3.one;
	public static Vector3 ScaleMalogPsaGitaraSobaKid = Vector3.one;
	public static Vector3 ScaleMalogPsaGitaraSobaTodller = Vector3.one;
	public static Vector3 ScaleManDnevnaSoba = Vector3.one;
	public static Vector3 ScaleManDressUpSoba = Vector3.one;
	public static Vector3 ScaleManKuhinjaSoba = Vector3.one;
	public static Vector3 ScaleManKupatiloSoba = Vector3.one;
	public static Vector3 ScaleManPisa = Vector3.one;
	public static Vector3 ScaleManPranjeZuba = Vector3.one;
	public static Vector3 ScaleManSere = Vector3.one;
	public static Vector3 ScaleManSpavacaSoba = Vector3.one;
	public static Vector3 ScaleManTusiranjeSoba = Vector3.one;

	// Vidno polje kamere.
	public static float Dress_fieldOfViewKamereDnevnaSoba = 60f;
	public static float Dress_fieldOfViewKamereKuhinjaSoba = 60f;
	public static float Dress_fieldOfViewKamereKupatiloSoba = 60f;
	public static float Dress_fieldOfViewKamereSpavacaSoba = 60f;
	public static float fieldOfViewKamereDnevnaSoba = 60f;
	public static float fieldOfViewKamereDressUpSoba = 60f;
	public static float fieldOfViewKamereGitaraSobaMaliPas = 60f;
	public static float fieldOfViewKamereKlonjaSoba = 60f;
	public static float fieldOfViewKamereKuhinjaSoba = 60f;
	public static float fieldOfViewKamereKupatiloSoba = 60f;
	public static float fieldOfViewKamereSpavacaSoba = 60f;

	// Visina tacke na stomaku iznad koje dodir golica, a ispod koje je udarac u stomak.
	public static float stomakGranicaBaby = 0f;
	public static float stomakGranicaBoy = 0f;
	public static float stomakGranicaGranpa = 0f;
	public static float stomakGranicaKupatiloBaby = 0f;
	public static float stomakGranicaKupatiloBoy = 0f;
	public static float stomakGranicaKupatiloGranpa = 0f;
	public static float stomakGranicaKupatiloMan = 0f;
	public static float stomakGranicaMan = 0f;
	#endregion

	/// <summary>
	/// The main scene of the pet's current size.
	/// </summary>
	public static int vratiIndeksZaUcitavanjeScene_Glavna(){
		return ScenaZaVelicinu(babySanta_MainScene_Index, boySanta_MainScene_Index, manSanta_MainScene_Index, granpaSanta_MainScene_Index);
	}

	public static int vratiIndeksZaUcitavanjeScene_PranjeZuba(){
		return ScenaZaVelicinu(babySanta_PranjeZubaScene_Index, boySanta_PranjeZubaScene_Index, manSanta_PranjeZubaScene_Index, granpaSanta_PranjeZubaScene_Index);
	}

	public static int vratiIndeksZaUcitavanjeScene_Tusiranje(){
		return ScenaZaVelicinu(babySanta_TusiranjeScene_Index, boySanta_TusiranjeScene_Index, manSanta_TusiranjeScene_Index, granpaSanta_TusiranjeScene_Index);
	}

	/// <summary>
	/// The scene of the pet's size (VelicinaPande). A size other than 2, 3 or 4 counts as the baby.
	/// </summary>
	static int ScenaZaVelicinu(int baby, int boy, int man, int granpa){
		switch (PlayerPrefs.GetInt("VelicinaPande", 1)) {
		case 2: return boy;
		case 3: return man;
		case 4: return granpa;
		default: return baby;
		}
	}

	/// <summary>
	/// Loads the main scene for the size saved in VelicinaPande (after growing, or after the
	/// grown-up potion).
	/// </summary>
	public static void UcitajOdgovarajucuScenuUzavisnostiOdVelicine(){
		Application.LoadLevel(vratiIndeksZaUcitavanjeScene_Glavna());
	}

	#region praznicniPokloni
	/// <summary>
	/// On or after Christmas (UtilsTimeUnlockingElements.christmasTimeDate, device time) the
	/// Christmas items are unlocked and the pet holds out a present to tap, once: the prefs key
	/// remembers it. Returns true only on the entry that gave the present.
	/// </summary>
	public static bool GiveUserChristmasPresentIfNedded(){
		return DajPoklon("PoklonZaBozicDat", UtilsTimeUnlockingElements.christmasTimeDate, true);
	}

	/// <summary>
	/// The same for New Year (UtilsTimeUnlockingElements.NewYearTimeDate) and the New Year items.
	/// </summary>
	public static bool GiveUserNewYearPresentIfNedded(){
		return DajPoklon("PoklonZaNovuGodinuDat", UtilsTimeUnlockingElements.NewYearTimeDate, false);
	}

	static bool DajPoklon(string kljuc, DateTime datumPraznika, bool bozic){
		// Only the main scene's rooms hand the present over (the pet holds it out, a tap on it pays);
		// elsewhere, as in the tutorial, it waits for the next main-scene entry.
		if (AnimationController.animationControler == null) {
			return false;
		}
		if (PlayerPrefs.HasKey(kljuc)) {
			return false;
		}
		// Negative before the holiday's date.
		if (UtilsTimeUnlockingElements.returnTimeSpanFromSomeDate(datumPraznika).TotalSeconds < 0) {
			return false;
		}
		PlayerPrefs.SetInt(kljuc, 1);

		if (bozic) {
			MainModelController.mainModelController.UnlockChristmasTimerElements();
		} else {
			MainModelController.mainModelController.UnlockNewYearTimerElements();
		}
		// The present game: the pet shows a present, and tapping it gives the reward
		// (LivingRoom2DController, "IgraZaChristmasPoklon").
		AnimationController.animationControler.IgraZaChristmasNewYear();
		return true;
	}
	#endregion

	/// <summary>
	/// Switches off every potion effect and their parent, so no effect from before shows in the
	/// room being opened.
	/// </summary>
	public static void PogasiEffectsPotionsParrent(){
		PotionsEffectController efekti = PotionsEffectController.potionsEffectController;
		efekti.SkipSleepEffectDnevna.SetActive(false);
		efekti.SkipSleepEffectKuhinja.SetActive(false);
		efekti.SkipSleepEffectKupatilo.SetActive(false);
		efekti.SkipSleepEffectSpavaca.SetActive(false);
		efekti.HungryEffectKuhinja.SetActive(false);
		efekti.SmanjivanjeEffectKuhinja.SetActive(false);
		efekti.HealthEffectKuhinja.SetActive(false);
		efekti.gameObject.SetActive(false);
	}

	#region noveStvari
	// The number of items still marked new (isThisNewUnlockedElement) for the badge on the dress-up
	// and decor buttons.

	public int VratiNoveStvariDressUp(){
		MainModelController model = MainModelController.mainModelController;
		return BrojNovih(model.Eyes.Array, model.Hats.Array, model.Beards.Array, model.Glasses.Array, model.Costumes.Array, model.Mittens.Array, model.Outfits.Array);
	}

	public int VratiNoveStvariDecorDnevna(){
		LivingRoomItemController soba = LivingRoomItemController.livingRoomItemController;
		return BrojNovih(soba.backgrounds.Array, soba.floors.Array, soba.carpets.Array, soba.gameConsoles.Array, soba.Easels.Array);
	}

	public int VratiNoveStvariDecorKuhinja(){
		KitchenRoomItemController soba = KitchenRoomItemController.kitchenRoomItemController;
		return BrojNovih(soba.walls.Array, soba.tableCloths.Array, soba.refrigirators.Array, soba.windows.Array, soba.kitchenDesks.Array);
	}

	public int VratiNoveStvariDecorKupatilo(){
		BathRoomItemController soba = BathRoomItemController.bathRoomItemController;
		return BrojNovih(soba.walls.Array, soba.tiles.Array, soba.carpets.Array, soba.mirror.Array, soba.bathTab.Array);
	}

	public int VratiNoveStvariDecorSpavaca(){
		BedRoomItemController soba = BedRoomItemController.bedRoomItemController;
		return BrojNovih(soba.walls.Array, soba.sheets.Array, soba.lamps.Array, soba.beds.Array, soba.closets.Array);
	}

	static int BrojNovih(params IEnumerable<ItemModel>[] liste){
		int broj = 0;
		foreach (IEnumerable<ItemModel> lista in liste)
			foreach (ItemModel item in lista)
				if (item.isThisNewUnlockedElement())
					broj++;
		return broj;
	}
	#endregion
}
