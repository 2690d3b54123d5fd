/*
 * Flies a snowball toward the spot where the main camera stood when it was enabled. On arrival it
 * spawns a particle effect there and destroys itself.
 */
using UnityEngine;

public class Grudva : MonoBehaviour {

	private bool targetLocked = false;
	private Vector3 target = new Vector3(0, 0, 0);
	private float brzina = 5;
	
	void OnEnable(){
		Debug.Log ("KREIRANA GRUDVA");
		
		target = Camera.main.transform.position;
		targetLocked = true;
	}
	
	void Update () {
		if (targetLocked)
		{
			// Lerp covers a share of the remaining gap each frame, about 8% at 60 fps (5 × 0.016),
			// so the snowball slows near the end and the 0.7 threshold ends the flight.
			transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * brzina);
			if (Vector3.Magnitude(transform.position - target) < 0.7f)
			{
				GameObject go = (GameObject)Instantiate(MainModelController.mainModelController.GrudvaPartikli2);
				go.transform.position = transform.position;
				
				Debug.Log ("UNISTAVA GRUDVU");
				
				Destroy(gameObject);
			}
		}
	}
}
