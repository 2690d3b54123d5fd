/*
 * When started, hides Ugasi if one is set and stores the main scene index for MedjuScenaLoader. It
 * then loads scene sceneForLoad asynchronously and logs once loading completes.
 */
using UnityEngine;
using System.Collections;

public class LoaderMiniIgre : MonoBehaviour
{

	public GameObject Ugasi;
	AsyncOperation async;
	public int sceneForLoad = 1;
	
	private void OnEnable()
	{
	}


	IEnumerator Start ()
	{
		
		
		
		if(Ugasi!=null)
		{
			Ugasi.SetActive(false);
		
		}


		MedjuScenaLoader.sceneForLoadMedjuscena = MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna ();
		
		async = Application.LoadLevelAsync(sceneForLoad);
			
		yield return async;

		
		
		Debug.Log("Loading complete MedjuScena");
	}
	
	

	
}
