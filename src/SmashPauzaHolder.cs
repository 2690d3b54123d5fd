/*
 * While this pause holder is active, the main camera shows frost; enabling it can also play a
 * sound.
 */
using UnityEngine;

public class SmashPauzaHolder : MonoBehaviour {

	public AudioSource mraz;

	void OnEnable(){

		if(mraz != null){
			mraz.Play ();
		}

		Camera.main.GetComponent<FrostAnimation> ().PrikaziFrost ();
	}

	void OnDisable(){
		Camera.main.GetComponent<FrostAnimation> ().SkloniFrost ();
	}
}
