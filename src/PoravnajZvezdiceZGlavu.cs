/*
 * Keeps this object 0.02 units above the head collider of the MainModelController on its
 * grandparent. If the grandparent has none, the object stays where it is.
 */
using UnityEngine;

public class PoravnajZvezdiceZGlavu : MonoBehaviour {

	Transform glavaKolajder;
	bool podesiPolozaj;
	void OnEnable () {
        // The check runs on each enable, so changing the parent takes effect only at the next
        // enable.
        if (transform.parent.parent.GetComponent<MainModelController>() != null) {
            glavaKolajder = transform.parent.parent.GetComponent<MainModelController>().GlavaKolajder.transform;
            	podesiPolozaj = true;
        } else {
        	podesiPolozaj = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
		if (podesiPolozaj) {
			transform.position = new Vector3(glavaKolajder.transform.position.x,glavaKolajder.transform.position.y+0.02f,glavaKolajder.transform.position.z);
		}
	}
}
