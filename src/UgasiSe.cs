/*
 * Deactivates its object vreme seconds of scaled time (0.7 by default) after each enable.
 */
using UnityEngine;
using System.Collections;

public class UgasiSe : MonoBehaviour {
	
	public float vreme=0.7f;

	void OnEnable()
	{
		StartCoroutine("Gasi");
  	}
	
	IEnumerator Gasi()
	{
		yield return new WaitForSeconds(vreme);
		gameObject.SetActive(false);
	}

}
