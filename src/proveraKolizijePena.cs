/*
 * Counts particle collisions on this object. On the third and any later collision, it plays the
 * "PenaReverse" animation and starts a coroutine that destroys the object 0.1 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class proveraKolizijePena : MonoBehaviour {

	private int brojKolizija;

	void Start () {
	
	}

	void OnParticleCollision(GameObject other)
	{
		this.brojKolizija++;
		if (this.brojKolizija >= 3) {
			base.gameObject.GetComponent<Animation> ().Play ("PenaReverse");
			base.StartCoroutine ("UnistiObjekat");
		}
	}

	IEnumerator UnistiObjekat()
	{
		yield return new WaitForSeconds (0.1f);
		Destroy (base.gameObject);
	}
}
