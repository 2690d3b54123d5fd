/*
 * Sets this object's x to the left screen edge as seen through GlavnaKamera, keeping y and z. It
 * repeats at 0.1, 0.2, 0.3, 0.8 and 1.8 seconds after Start, each time reading the camera again.
 */
using UnityEngine;
using System.Collections;

public class zalepiLevoSmash : MonoBehaviour {

	public Camera GlavnaKamera;
	
	void Start () {
		LepiLevo ();
		StartCoroutine ("ZalepiLevoPortrait");
	}
	
	IEnumerator ZalepiLevoPortrait(){
		yield return new WaitForSeconds (0.1f);
		LepiLevo ();
		yield return new WaitForSeconds (0.1f);
		LepiLevo ();
		yield return new WaitForSeconds (0.1f);
		LepiLevo ();
		yield return new WaitForSeconds (0.5f);
		LepiLevo ();
		yield return new WaitForSeconds (1f);
		LepiLevo ();
	}
	
	void LepiLevo(){
		// Screen point (0, 0) is the bottom-left corner; only its world x is used.
		transform.position = new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0.0f)).x,transform.position.y,transform.position.z);
	}
}
