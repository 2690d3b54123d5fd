/*
 * Shows an end-screen variant that frosts the main camera when enabled. At start it plays the
 * coin-doubling count-up only if KrajIgrice.odgledaoVideoZaDoubleCoins is set, then clears that
 * flag so the reward is not repeated.
 */
using UnityEngine;
using System.Collections;

public class SmashKrajEkranDoubleCoins : MonoBehaviour {

	public GameObject animacija;
	public TextMesh brojKoina;
	
	
	// Use this for initialization
	void Start () 
	{
	
		if(KrajIgrice.odgledaoVideoZaDoubleCoins )
		{
			
			
			StartCoroutine("UpaliAnimaciju");
		}
		else
		{
				
		}
		
		KrajIgrice.odgledaoVideoZaDoubleCoins = false;
		
	}
	
	void OnEnable()
	{
		
		
		Camera.main.GetComponent<FrostAnimation> ().PrikaziFrost ();
		
	}
	
	void OnDisable()
	{

		
	}
	
	
	/// <summary>
	/// Adds the displayed count n to the balance a second time, then counts the text up to 2n. For
	/// example, with n = 5 it waits 0.2 s per step and shows 6 through 10. With n = 1 it also waits
	/// 0.2 s, and with n = 0 it adds nothing and shows nothing new.
	/// </summary>
	IEnumerator UpaliAnimaciju()	
	{
		
		
		
		
		yield return (new WaitForSeconds(0.5f));
		
		int pomocni = 0;
		
		string pom = brojKoina.text.ToString();
		
		int pom2 = int.Parse(pom);
		
		CoinsDiamondsController.IzmeniStanjeCoina(pom2);
		
		float cekanje;
		
		if(pom2>1)
		{
			cekanje = 1f/pom2;
		}
		else
		{
			cekanje = 0.2f;
		}
		
		
		pomocni= pom2;
		
		for(int i = 0 ; i < pom2; i++)
		{
			
			yield return (new WaitForSeconds(cekanje));
			
			pomocni++;
			
			brojKoina.text = pomocni.ToString();
			
		}
		
		
		yield return null;
		
		
	}
	
	
	
	void OnApplicationPause(bool paused)
	{
		
	}

}
