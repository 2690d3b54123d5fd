/*
 * Loads a scene in the background while an image's fill shrinks from 1 toward 0 with load
 * progress, then deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoaderZAMedjuScenuSmanjivanje : MonoBehaviour {

	public Image slika;
	
	void OnEnable()
	{
		Resources.UnloadUnusedAssets();

		slika.fillAmount = 1;
		StartCoroutine("UcitajScenu");

	}
	
	private AsyncOperation async;
	 
	private float procenat;
	
	/// <summary>
	/// The initializer runs when the component is constructed, so the index is read once rather
	/// than on every OnEnable.
	/// </summary>
	int sceneForLoad = MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna();
	
	private int i_test = 1;	
	
	IEnumerator UcitajScenu()
	{
		slika.fillAmount = 1;
		
		async = Application.LoadLevelAsync(sceneForLoad);
		
		yield return async;
		this.gameObject.SetActive(false);
	}
	
	void Update()
	{
			procenat = async.progress;
			slika.fillAmount = 1-procenat;
	}
}
