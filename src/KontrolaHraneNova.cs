using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The kitchen's plates. Each food object is named by its category and its index in that
/// category's stock array ("HranaFruits6", "HranaPotions2"), as KitchenRoom2DController reads
/// them; only food in stock is shown, one on each plate, and the arrows scroll through it.
/// </summary>
public class KontrolaHraneNova : MonoBehaviour {

	public Transform[] tanjiri;
	public GameObject[] namirnice;

	/// <summary>
	/// Name prefix of the food objects, and the stock array it counts in
	/// ("kolicinaNamirnica" + kategorija), with that array's length.
	/// </summary>
	static string[] prefiksi = new string[] {"HranaPotions", "HranaDrinks", "HranaFast", "HranaFruits", "HranaMeals", "HranaSweet", "HranaVeggies"};
	static string[] kategorije = new string[] {"Potions", "Drinks", "FastFood", "Fruits", "Meals", "Sweets", "Veggies"};
	static int[] duzine = new int[] {4, 8, 8, 8, 8, 8, 8};

	/// <summary>
	/// Index, among the food in stock, of the one on the first plate.
	/// </summary>
	int prvaNaTanjiru = 0;

	void OnEnable () {
		PostaviHranuNaTanjire ();
	}

	/// <summary>
	/// One of the eaten food is taken from its stock, and the plates are filled again.
	/// </summary>
	public void PojeoHranu (string imeHrane) {
		int kategorija = VratiKategoriju (imeHrane);
		int[] kolicine = PlayerPrefsX.GetIntArray ("kolicinaNamirnica" + kategorije[kategorija], 0, duzine[kategorija]);
		kolicine[int.Parse (imeHrane.Substring (prefiksi[kategorija].Length))]--;
		PlayerPrefsX.SetIntArray ("kolicinaNamirnica" + kategorije[kategorija], kolicine);
		PostaviHranuNaTanjire ();
	}

	public void StrelicaLevo () {
		prvaNaTanjiru--;
		PostaviHranuNaTanjire ();
	}

	public void StrelicaDesno () {
		prvaNaTanjiru++;
		PostaviHranuNaTanjire ();
	}

	int VratiKategoriju (string imeHrane) {
		for (int i = 0; i < prefiksi.Length; i++) {
			if (imeHrane.StartsWith (prefiksi[i])) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Hides every food, then puts the ones in stock on the plates from prvaNaTanjiru on, going
	/// round past the last; with fewer foods than plates, the rest of the plates stay empty.
	/// </summary>
	void PostaviHranuNaTanjire () {
		List<GameObject> naStanju = new List<GameObject> ();
		for (int i = 0; i < namirnice.Length; i++) {
			namirnice[i].SetActive (false);
			int kategorija = VratiKategoriju (namirnice[i].name);
			int[] kolicine = PlayerPrefsX.GetIntArray ("kolicinaNamirnica" + kategorije[kategorija], 0, duzine[kategorija]);
			if (kolicine[int.Parse (namirnice[i].name.Substring (prefiksi[kategorija].Length))] > 0) {
				naStanju.Add (namirnice[i]);
			}
		}
		if (naStanju.Count == 0) {
			return;
		}
		prvaNaTanjiru = (prvaNaTanjiru % naStanju.Count + naStanju.Count) % naStanju.Count;
		for (int i = 0; i < tanjiri.Length && i < naStanju.Count; i++) {
			Transform hrana = naStanju[(prvaNaTanjiru + i) % naStanju.Count].transform;
			hrana.SetParent (tanjiri[i]);
			hrana.localPosition = Vector3.zero;
			hrana.gameObject.SetActive (true);
		}
	}
}
