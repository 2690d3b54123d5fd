/*
 * Unloads unused assets, then loads the main scene index supplied by MainSetterController,
 * draining the image fill as the load goes on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoaderZAMedjuScenuPovecavanje : MonoBehaviour {

	int sceneForLoad;
	public Image slika;
	
	void OnEnable()
	{
		sceneForLoad = MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna();
		Resources.UnloadUnusedAssets();
		slika.fillAmount = 1;
		StartCoroutine("UcitajScenu");

	}
	
	private AsyncOperation async;
	 
	private float procenat;
	
	
	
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
			// Fill is the inverse of progress, so progress 0.25 leaves a fill of 0.75.
			slika.fillAmount = 1-procenat;
	}	
}
