/*
 * Enabling the object sets ScreenFlowController.aktivanBubble and starts a coroutine. After vreme
 * seconds the coroutine clears the flag and deactivates the object. OnDisable also clears the
 * flag, so it is reset even when the object is turned off early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

	public float vreme = 1f;





	public UgasiGameObjekatNaVreme()
	{
	}

	private void OnEnable()
	{
		ScreenFlowController.aktivanBubble = true;
		base.StartCoroutine("Ugasi");
	}

	private IEnumerator Ugasi()
	{
		yield return new WaitForSeconds(this.vreme);
		ScreenFlowController.aktivanBubble = false;
		base.gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		ScreenFlowController.aktivanBubble = false;
	}
}
