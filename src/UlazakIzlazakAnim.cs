/*
 * Replays an animation object by switching it off and then on, even when it is already active.
 */
using UnityEngine;

public class UlazakIzlazakAnim : MonoBehaviour {

	public GameObject UlazakIzlazakAnimObject;
	
	
	public void UpaliAnimUlazakIzlazak()
	{
		UlazakIzlazakAnimObject.SetActive(false);
		
		UlazakIzlazakAnimObject.SetActive(true);
	}
	
	
}
