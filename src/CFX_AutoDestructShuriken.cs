/*
 * Polls the particle system, children included, every half second; once nothing is alive it
 * deactivates the object if OnlyDeactivate is set, and otherwise destroys it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				} else {
					GameObject.Destroy(gameObject);
				}
				break;
			}
		}
	}
}
