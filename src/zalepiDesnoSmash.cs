/*
 * Sets this object's x to the right screen edge as seen through GlavnaKameran, keeping y and z. It
 * repeats at 0.1, 0.2, 0.3, 0.8 and 1.8 seconds after Start, each time reading the screen width
 * and camera again.
 */
using UnityEngine;
using System.Collections;

public class zalepiDesnoSmash : MonoBehaviour {

	public Camera GlavnaKameran;

	void Start () {
		LepiDesno ();
		StartCoroutine ("ZalepiDesnoPortrait");
	}

	IEnumerator ZalepiDesnoPortrait(){
		yield return new WaitForSeconds (0.1f);
		LepiDesno ();
		yield return new WaitForSeconds (0.1f);
		LepiDesno ();
		yield return new WaitForSeconds (0.1f);
		LepiDesno ();
		yield return new WaitForSeconds (0.5f);
		LepiDesno ();
		yield return new WaitForSeconds (1f);
		LepiDesno ();
	}

	void LepiDesno(){
		// Screen point (width, 0) is the bottom-right corner; only its world x is used.
		transform.position = new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width - 0f,0.0f)).x,transform.position.y,transform.position.z);
	}
}
