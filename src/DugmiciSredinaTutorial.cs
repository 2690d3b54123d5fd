/*
 * Spreads energy buttons evenly across the HUD camera's visible width, inset from both edges.
 * PodesiDugmice lays out five buttons in four equal gaps. PodesiDugmiceTeretana lays out four in
 * three gaps, using the HUD camera from Scene2dController. Only x is computed; y and z come from
 * existing positions.
 */
using UnityEngine;

public class DugmiciSredinaTutorial : MonoBehaviour {

    public Transform[] dugmiciEnergija;
	
	void Start() {

	}

	public Camera HUDCamera;
	public void PodesiDugmice() {
		// Insets of 0.5 on the right and 0.57 on the left, in world units, keep the end buttons on
		// screen.
		float desnaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - 0.5f;
		float levaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x + 0.57f;

		dugmiciEnergija[0].position = new Vector3(levaIvica, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);

		// Example: edges at -4.43 and 4.5 give a gap of 2.2325, so the buttons sit at x -4.43,
		// -2.1975, 0.035, 2.2675 and 4.5.
		float distancaString = (desnaIvica - levaIvica)/4;
		dugmiciEnergija[1].position = new Vector3(levaIvica + distancaString, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(levaIvica + distancaString + distancaString, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[3].position = new Vector3(desnaIvica - distancaString, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);	    
	    dugmiciEnergija[4].position = new Vector3(desnaIvica, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);	    
	}

	public void PodesiDugmiceTeretana() {
		float desnaIvica = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - 0.57f;
		float levaIvica = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x + 0.57f;
		
		dugmiciEnergija[0].position = new Vector3(levaIvica, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		
		float distancaString = (desnaIvica - levaIvica)/3;
		dugmiciEnergija[1].position = new Vector3(levaIvica + distancaString, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position = new Vector3(desnaIvica - distancaString, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);	    
		dugmiciEnergija[3].position = new Vector3(desnaIvica, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);	    
	}
	
	public void UpaliDugme(int index) {
		// index must fall within dugmiciEnergija; otherwise an IndexOutOfRangeException is thrown.
		dugmiciEnergija[index].gameObject.SetActive(true);
	}
}
