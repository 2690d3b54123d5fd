/*
 * On each particle collision, spawns the splash prefab at the other object's x, this object's y
 * and a fixed z of -0.2, using this object's rotation.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {

	public GameObject splash;

	private Vector3 pozDole;

	void Start () {
	
	}

	void OnParticleCollision(GameObject other)
	{
		pozDole = new Vector3 (other.transform.position.x, base.gameObject.transform.position.y, -0.2f);
		Instantiate (splash, pozDole, base.gameObject.transform.rotation);
	}
}
