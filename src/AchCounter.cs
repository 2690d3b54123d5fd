using UnityEngine;

/// <summary>
/// On the object brojacAchivement. Counts what the player does toward the achievements, keeps each
/// count in prefs (AchBrojac_ plus the method's name, so it goes into saves) and reports to the
/// GPlaySkripta on the GooglePlay object. GPlaySkripta has five achievement ids (0 to 4), so the
/// calls share them by theme:
/// 0 growing up (ToddlerAch, KidAch, TeenAch, Achievement_level_up),
/// 1 potions (Drink*Potion, BackToBabyAch),
/// 2 washing (Okupan, OpraoZube, Achievement_bathing_time),
/// 3 playing and food (Achievement_poking_time, Achievement_hamburgers_time),
/// 4 sharing (SherujSelfie).
/// A milestone (the callers call it when it is reached) unlocks its achievement the first time
/// only; a repeated action adds one step to its achievement every time.
/// </summary>
public class AchCounter : MonoBehaviour {

	public void Achievement_bathing_time(){
		Dostignuce("Achievement_bathing_time", 2);
	}

	public void Achievement_hamburgers_time(){
		Dostignuce("Achievement_hamburgers_time", 3);
	}

	public void Achievement_level_up(){
		Dostignuce("Achievement_level_up", 0);
	}

	public void Achievement_poking_time(){
		Dostignuce("Achievement_poking_time", 3);
	}

	public void BackToBabyAch(){
		Dostignuce("BackToBabyAch", 1);
	}

	public void ToddlerAch(){
		Dostignuce("ToddlerAch", 0);
	}

	public void KidAch(){
		Dostignuce("KidAch", 0);
	}

	public void TeenAch(){
		Dostignuce("TeenAch", 0);
	}

	public void DrinkEnergyPotion(){
		Korak("DrinkEnergyPotion", 1);
	}

	public void DrinkHungryPotion(){
		Korak("DrinkHungryPotion", 1);
	}

	public void DrinkHealthPotion(){
		Korak("DrinkHealthPotion", 1);
	}

	public void Okupan(){
		Korak("Okupan", 2);
	}

	public void OpraoZube(){
		Korak("OpraoZube", 2);
	}

	public void SherujSelfie(){
		Korak("SherujSelfie", 4);
	}

	/// <summary>
	/// Milestone: counted every time, unlocked only on the first.
	/// </summary>
	void Dostignuce(string ime, int ach){
		if (Izbroj(ime) == 1) {
			GPlaySkripta gPlay = VratiGPlay();
			if (gPlay != null) {
				gPlay.OtkljucajAch(ach);
			}
		}
	}

	/// <summary>
	/// Repeated action: counted, and one step added every time.
	/// </summary>
	void Korak(string ime, int ach){
		Izbroj(ime);
		GPlaySkripta gPlay = VratiGPlay();
		if (gPlay != null) {
			gPlay.PodesiProgress(ach, 1);
		}
	}

	int Izbroj(string ime){
		int broj = PlayerPrefs.GetInt("AchBrojac_" + ime, 0) + 1;
		PlayerPrefs.SetInt("AchBrojac_" + ime, broj);
		return broj;
	}

	/// <summary>
	/// Without the GooglePlay object (a scene started on its own) the counts are kept and nothing
	/// is reported.
	/// </summary>
	GPlaySkripta VratiGPlay(){
		GameObject gPlay = GameObject.Find("GooglePlay");
		if (gPlay == null) {
			return null;
		}
		return gPlay.GetComponent<GPlaySkripta>();
	}
}
