/*
 * Loads the scene at index sceneForLoad in the background and stretches loader_bar horizontally as
 * the load progresses. OnEnable also picks a logo index from the saved language preference, with
 * English as the default.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour {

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
		if(ret=="Arapski")
		{
			UpaliLogo(0);
		}
		else 	if(ret=="Francuski")
		{
			
			UpaliLogo(1);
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
			UpaliLogo(4);
			
		}
	}
	
	void UpaliLogo(int arg)
	{

	}
	
	IEnumerator Start()
	{
		if(Ugasi != null)
			Ugasi.SetActive(false);
		

		async = Application.LoadLevelAsync(sceneForLoad);

		yield return async;
		Debug.Log("Loading complete");
	}
	
	void Update()
	{
		// Progress is multiplied by 4, so the bar's x scale runs from 0 to 4; progress 0.5 gives
		// scale 2. Start assigns async before its first yield, and Start runs before the first
		// Update.
		procenat = async.progress*4;
		loader_bar.transform.localScale = new Vector3(procenat,loader_bar.transform.localScale.y, loader_bar.transform.localScale.z);
	}


}
