/*
 * These tests feed the pet in the kitchen of a KucaScena. Food stock is set in PlayerPrefs before
 * the scene is built, and fingers are simulated through the HUD camera. Each check then reads the
 * energies, the stock array and which foods the plates show.
 */
using UnityEngine;
using Xunit;

public class KitchenTests : EngineTest {

	static KucaScena UKuhinji() {
		KucaScena k = KucaScena.Napravi();
		k.tok.UpaliSobuKuhinju();
		Engine.RunFrame();
		return k;
	}

	/// <summary>
	/// Each category's stock is an 8-entry int array, read as zeros when the key is missing.
	/// </summary>
	static int[] Zaliha(string kategorija) {
		return PlayerPrefsX.GetIntArray("kolicinaNamirnica" + kategorija, 0, 8);
	}

	static void PostaviZalihu(string kategorija, int indeks, int kolicina) {
		int[] zaliha = Zaliha(kategorija);
		zaliha[indeks] = kolicina;
		PlayerPrefsX.SetIntArray("kolicinaNamirnica" + kategorija, zaliha);
	}

	// Press on the food, carry it over a few frames and let go where the finger ends.
	static void Prevuci(KucaScena k, GameObject hrana, Vector3 doSveta) {
		// Both ends are turned into screen points through the HUD camera, because the input is
		// given in screen space.
		Vector3 od = k.hudKamera.WorldToScreenPoint(hrana.transform.position);
		Vector3 ka = k.hudKamera.WorldToScreenPoint(doSveta);
		Engine.MouseButtonDown(od);
		Engine.RunFrame();
		// Ten held steps move from 1/10 to the full way, so the last held point equals the release
		// point.
		for (int i = 1; i <= 10; i++) {
			Engine.MouseButtonHeld(Vector3.Lerp(od, ka, i / 10f));
			Engine.RunFrame();
		}
		Engine.MouseButtonUp(ka);
		Engine.RunFrame();
	}

	[Fact]
	public void J9_FoodDraggedToTheMouthFeedsThePetAndIsTakenFromTheStock() {
		global::PlayerPrefs.SetInt("EnergijaKuhinja", 40);
		PostaviZalihu("Fruits", 6, 2);
		KucaScena k = UKuhinji();
		GameObject jabuka = GameObject.Find("HranaFruits6");
		Vector3 naTanjiru = jabuka.transform.position;

		// Feeding lifts the kitchen energy from 40 to 50 and takes one apple from 2. It also gives
		// 10 points, lowers bathroom and teeth by 2 and cleanliness by 1. The apple goes back to
		// its plate because one remains.
		Prevuci(k, jabuka, k.kuhinja.pozicijaUsta.position);

		Assert.Equal(50, k.energija.VratiEnergijuKuhinja());
		Assert.Equal(1, Zaliha("Fruits")[6]);
		Assert.Equal(10, global::PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(25 - 2, k.energija.VratiEnergijuKupatilo());
		Assert.Equal(20 - 2, k.energija.VratiEnergijuCistoceZuba());
		Assert.Equal(15 - 1, k.energija.VratiEnergijuCistoce());
		Assert.True(jabuka.activeSelf);
		Assert.Equal(naTanjiru, jabuka.transform.position);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void NothingIsEatenWhenTheKitchenIsFullWhenThePetNeedsTheToiletOrWhenTheFoodMissesTheMouth() {
		(string kljuc, int vrednost, bool doUsta)[] slucajevi = {
			("EnergijaKuhinja", 100, true),
			("EnergijaKupatilo", 3, true),
			("EnergijaKuhinja", 40, false),
		};
		foreach (var slucaj in slucajevi) {
			// Each case resets the engine and clears every PlayerPrefs key and item list, so one
			// case's stock or energy cannot carry into the next.
			Engine.Reset(DataFolder);
			global::PlayerPrefs.DeleteAll();
			global::PlayerPrefs.listaItemaPrefs.Clear();
			global::PlayerPrefs.SetInt("EnergijaKuhinja", 40);
			global::PlayerPrefs.SetInt(slucaj.kljuc, slucaj.vrednost);
			PostaviZalihu("FastFood", 0, 1);
			KucaScena k = UKuhinji();
			GameObject burger = GameObject.Find("HranaFast0");
			Vector3 naTanjiru = burger.transform.position;
			int kuhinja = k.energija.VratiEnergijuKuhinja();

			// The missed case drops the burger 2 units above its plate, away from the mouth.
			Prevuci(k, burger, slucaj.doUsta ? k.kuhinja.pozicijaUsta.position : naTanjiru + new Vector3(0f, 2f, 0f));

			Assert.Equal(kuhinja, k.energija.VratiEnergijuKuhinja());
			Assert.Equal(1, Zaliha("FastFood")[0]);
			Assert.Equal(naTanjiru, burger.transform.position);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ATapFeedsTooTheArrowsScrollThePlatesAndTheLastOfAFoodLeavesThem() {
		global::PlayerPrefs.SetInt("EnergijaKuhinja", 40);
		PostaviZalihu("Drinks", 1, 1);
		PostaviZalihu("FastFood", 0, 1);
		PostaviZalihu("Fruits", 6, 1);
		PostaviZalihu("Sweets", 4, 1);
		KucaScena k = UKuhinji();
		Assert.Equal(new[] { "HranaDrinks1", "HranaFast0", "HranaFruits6" }, NaTanjirima(k));

		k.Tapni("StrelicaDesnoDugme");
		Assert.Equal(new[] { "HranaFast0", "HranaFruits6", "HranaSweet4" }, NaTanjirima(k));
		// A tap counts only once the head has turned back from the plates.
		Engine.RunSeconds(1f);

		k.Tapni("HranaFruits6");
		// Eating the last apple sets its stock to 0 and takes it off the plates. The remaining
		// foods move up, and Drinks1, scrolled out before, fills the third plate.
		Assert.Equal(50, k.energija.VratiEnergijuKuhinja());
		Assert.Equal(0, Zaliha("Fruits")[6]);
		Assert.False(GameObject.Find("HranaFruits6"));
		Assert.Equal(new[] { "HranaFast0", "HranaSweet4", "HranaDrinks1" }, NaTanjirima(k));
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// For each plate, this returns the name of its last active child, or null when none is active.
	/// </summary>
	static string[] NaTanjirima(KucaScena k) {
		string[] imena = new string[k.tanjiri.tanjiri.Length];
		for (int i = 0; i < imena.Length; i++) {
			foreach (Transform hrana in k.tanjiri.tanjiri[i]) {
				if (hrana.gameObject.activeSelf) {
					imena[i] = hrana.name;
				}
			}
		}
		return imena;
	}
}
