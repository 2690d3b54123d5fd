/*
 * On Escape release, hides the HUD and shows the pause screen, unless the static Komunikacija flag
 * is set; then it only sends the Komunikacija object a dismiss message.
 */
using UnityEngine;

public class HUDSpikes : MonoBehaviour {

	public GameObject HUD;
	public GameObject pauzaGame;

	void Update(){

		if (Input.GetKeyUp(KeyCode.Escape)){
			if(Komunikacija.Chartboost != true){
					HUD.SetActive(false);
					pauzaGame.SetActive(true);
				}else{
					if(GameObject.Find ("Komunikacija") != null){
						GameObject.Find ("Komunikacija").SendMessage("SkloniChartboost");
					}
				}
        }

	}

}
