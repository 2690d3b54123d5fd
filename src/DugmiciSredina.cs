/*
 * Spreads the energy buttons evenly across the HUD camera's visible width, with PodesiDugmice
 * placing five and PodesiDugmiceTeretana four. Both convert the screen's left and right edges to
 * world x through Scene2dController's HUD camera and inset them by a margin, so the outer buttons
 * sit just inside the edges.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {

	public Transform[] dugmiciEnergija;

	void Start () {
		
	}

	/// <summary>
	/// Needs at least five entries in dugmiciEnergija.
	/// </summary>
	public void PodesiDugmice(){
		float desno;

		// Scene index 10 uses a smaller right inset, 0.50 instead of 0.57.
		if(Application.loadedLevel == 10){
			desno = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f,0f)).x - 0.50f;
		} else {
			desno = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f,0f)).x - 0.57f;
		}
		float levo = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(0f, 0f,0f)).x + 0.57f;

		dugmiciEnergija[0].position = new Vector3(levo ,dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		// Four equal gaps for five buttons; levo -2.43 and desno 2.43 give deoM 1.215 and x
		// positions -2.43, -1.215, 0, 1.215, 2.43.
		float deoM = (desno - levo)/4.0f;
		dugmiciEnergija[1].position = new Vector3(levo + deoM ,dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(levo + deoM + deoM ,dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[3].position = new Vector3(desno - deoM ,dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija[4].position = new Vector3(desno ,dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
	}

	public void PodesiDugmiceTeretana(){
		float desno = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f,0f)).x - 0.57f;
		float levo = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(0f, 0f,0f)).x + 0.57f;

		dugmiciEnergija[0].position = new Vector3(levo ,dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		// Three equal gaps for four buttons, so the inner two sit a third in from each edge.
		float deoM = (desno - levo)/3.0f;
		dugmiciEnergija[1].position = new Vector3(levo + deoM ,dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(desno - deoM ,dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija[3].position = new Vector3(desno ,dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
	}
}
