using UnityEngine;

/// <summary>
/// On the object brojacAchivement. Reports what the player does toward the achievements to the
/// GPlaySkripta on the GooglePlay object. GPlaySkripta has five achievement ids (0 to 4), so the
/// calls share them by theme:
/// 0 growing up (ToddlerAch, KidAch, TeenAch, Achievement_level_up),
/// 1 potions (Drink*Potion, BackToBabyAch),
/// 2 washing (Okupan, OpraoZube, Achievement_bathing_time),
/// 3 playing and food (Achievement_poking_time, Achievement_hamburgers_time),
/// 4 sharing (SherujSelfie).
/// A milestone (the callers call it when it is reached) unlocks its achievement; a repeated action
/// adds one step to its achievement every time.
/// </summary>
public class AchCounter : MonoBehaviour {

	public void Achievement_bathing_time(){
		Dostignuce(2);
	}

	public void Achievement_hamburgers_time(){
		Dostignuce(3);
	}

	public void Achievement_level_up(){
		Dostignuce(0);
	}

	public void Achievement_poking_time(){
		Dostignuce(3);
	}

	public void BackToBabyAch(){
		Dostignuce(1);
	}

	public void ToddlerAch(){
		Dostignuce(0);
	}

	public void KidAch(){
		Dostignuce(0);
	}

	public void TeenAch(){
		Dostignuce(0);
	}

	public void DrinkEnergyPotion(){
		Korak(1);
	}

	public void DrinkHungryPotion(){
		Korak(1);
	}

	public void DrinkHealthPotion(){
		Korak(1);
	}

	public void Okupan(){
		Korak(2);
	}

	public void OpraoZube(){
		Korak(2);
	}

	public void SherujSelfie(){
		Korak(4);
	}

	void Dostignuce(int ach){
		GPlaySkripta gPlay = VratiGPlay();
		if (gPlay != null) {
			gPlay.OtkljucajAch(ach);
		}
	}

	void Korak(int ach){
		GPlaySkripta gPlay = VratiGPlay();
		if (gPlay != null) {
			gPlay.PodesiProgress(ach, 1);
		}
	}

	/// <summary>
	/// Without the GooglePlay object (a scene started on its own) nothing is reported.
	/// </summary>
	GPlaySkripta VratiGPlay(){
		GameObject gPlay = GameObject.Find("GooglePlay");
		if (gPlay == null) {
			return null;
		}
		return gPlay.GetComponent<GPlaySkripta>();
	}
}
