using UnityEngine;

/// <summary>
/// The fridges' food table: how much kitchen energy each food gives. One row per food category, in
/// the order KitchenRoom2DController numbers them (0 HranaDrinks, 1 HranaFast, 2 HranaFruits,
/// 3 HranaMeals, 4 HranaSweet, 5 HranaVeggies), one entry per food index. The values are set on
/// the component; until then each of a category's eight foods gives 10.
/// </summary>
public class FrizideriSvi : MonoBehaviour {

	public static FrizideriSvi frizideriSvi;

	/// <summary>
	/// Set while the coin shop was opened from the fridge, so closing the shop goes back there.
	/// </summary>
	public static bool shopIzFrizidera = false;

	public int[] HranaDrinks = new int[] {10, 10, 10, 10, 10, 10, 10, 10};
	public int[] HranaFast = new int[] {10, 10, 10, 10, 10, 10, 10, 10};
	public int[] HranaFruits = new int[] {10, 10, 10, 10, 10, 10, 10, 10};
	public int[] HranaMeals = new int[] {10, 10, 10, 10, 10, 10, 10, 10};
	public int[] HranaSweet = new int[] {10, 10, 10, 10, 10, 10, 10, 10};
	public int[] HranaVeggies = new int[] {10, 10, 10, 10, 10, 10, 10, 10};

	public int VratiEnergijuTrenutneHrane(int kategorija, int index){
		switch (kategorija) {
		case 0: return HranaDrinks[index];
		case 1: return HranaFast[index];
		case 2: return HranaFruits[index];
		case 3: return HranaMeals[index];
		case 4: return HranaSweet[index];
		default: return HranaVeggies[index];
		}
	}
}
