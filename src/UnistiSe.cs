/*
 * Destroys its own GameObject vreme seconds after Start.
 */
using UnityEngine;

public class UnistiSe : MonoBehaviour {
	public float vreme;
	void Start () {
		Destroy(this.gameObject,vreme);
	}
}
