/*
 * Shows a language-specific logo, works out which scene should really be loaded, and then loads
 * the fixed scene index 12, passing the worked-out index through
 * MedjuScenaLoader.sceneForLoadMedjuscena. If sceneForLoad is any of the four Santa variants of
 * the main, shower or tooth-brushing scene, it is replaced by the index MainSetterController
 * returns for that kind of scene. Other indices pass through unchanged. The coroutine resets the
 * bar, hides Ugasi, waits for the load and then deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class LoaderGlavna : MonoBehaviour {

	public Transform loader_bar;
	public GameObject Ugasi;
	
	public GameObject[] logoi;

	private AsyncOperation async;
	 
	private float procenat;
	
	public bool Unity_pro = true;
	public int sceneForLoad = 1;
	
	private int i_test = 1;	


	void OnEnable(){
		
		string ret = PlayerPrefs.GetString("jezik","Engleski");
		// Logo 4 is shown first, and only the Portugalski and Ruski settings switch to logos 2 and
		// 3.
		UpaliLogo(4);
		if(ret=="Arapski")
		{
		}
		else 	if(ret=="Francuski")
		{
			
		}
		else 	if(ret=="Portugalski")
		{
			UpaliLogo(2);
		}
		else 	if(ret=="Ruski")
		{
			UpaliLogo(3);
		}
		else{
			
		}
		
		if(sceneForLoad == MainSetterController.babySanta_MainScene_Index ||
		sceneForLoad == MainSetterController.boySanta_MainScene_Index ||
		sceneForLoad == MainSetterController.manSanta_MainScene_Index ||
		sceneForLoad ==  MainSetterController.granpaSanta_MainScene_Index)
		{
			sceneForLoad = MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna();
		}
		else if(sceneForLoad == MainSetterController.babySanta_TusiranjeScene_Index ||
		sceneForLoad == MainSetterController.boySanta_TusiranjeScene_Index ||
		sceneForLoad == MainSetterController.manSanta_TusiranjeScene_Index ||
		sceneForLoad ==  MainSetterController.granpaSanta_TusiranjeScene_Index)
		{
			sceneForLoad = MainSetterController.vratiIndeksZaUcitavanjeScene_Tusiranje();
		}
		else if(sceneForLoad == MainSetterController.babySanta_PranjeZubaScene_Index ||
		sceneForLoad == MainSetterController.boySanta_PranjeZubaScene_Index ||
		sceneForLoad == MainSetterController.manSanta_PranjeZubaScene_Index ||
		sceneForLoad ==  MainSetterController.granpaSanta_PranjeZubaScene_Index)
		{
			sceneForLoad = MainSetterController.vratiIndeksZaUcitavanjeScene_PranjeZuba();
		}
		else
		{
			Debug.Log("----> Ucitaj ovu scenu "+sceneForLoad);
		}
		
		StartCoroutine("UcitajScenu");
	}
	
	void UpaliLogo(int arg)
	{
		
		// Deactivates every logo before showing the chosen one; arg must be a valid index into
		// logoi.
		for (int i=0;i<logoi.Length;i++){
			logoi[i].SetActive(false);				
		}
		logoi[arg].SetActive(true);

	}
	
	IEnumerator UcitajScenu()
	{
		loader_bar.transform.localScale = new Vector3(0,loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
		if(Ugasi != null)
			Ugasi.SetActive(false);
		
		MedjuScenaLoader.sceneForLoadMedjuscena = sceneForLoad;
		async = Application.LoadLevelAsync(12);

		yield return async;
		Debug.Log("Loading complete");
		this.gameObject.SetActive(false);
	}
}
