/*
 * Activates one random child among indices 0 to 8 as the shown hint.
 */
using System;
using UnityEngine;

public class HintsManager : MonoBehaviour
{
	private void Start()
	{
		int index = UnityEngine.Random.Range(0, 9);
		base.transform.GetChild(index).gameObject.SetActive(true);
	}
}
