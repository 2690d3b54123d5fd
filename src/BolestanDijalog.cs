/*
 * Shows a dialog that offers a health potion, using a count array saved in PlayerPrefsX under
 * "kolicinaNamirnicaPotions". OnEnable loads the counts and shows slot 0. Update turns Escape, or
 * a matching press and release, into an action. OnDisable writes the counts back and plays sound
 * 80 if a potion was drunk. With a potion in stock, HealthDugme spends one and calls
 * EnergyController; with none, it opens the fridge through ScreenFlowController, and both paths
 * close the dialogs.
 */
using UnityEngine;

public class BolestanDijalog : MonoBehaviour {

	private string rez2dKamera;
	private string pom = string.Empty;
	public TextMesh brojPotionaText;
	
	public static bool izHowToPlay = false;
	
	public static bool zaMiniGames = false;
		
	private Komunikacija kom;
	
	/// <summary>
	/// Set when a potion is spent during this opening of the dialog; it is reset in every OnEnable
	/// and read in OnDisable.
	/// </summary>
	private bool popionLek;
	
	private int[] kolicinaNamirnicaPotions = new int[4];
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		popionLek = false;
		
		Dialogs2DController.aktivanDijalog = true;

		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
		brojPotionaText.text = kolicinaNamirnicaPotions[0].ToString();
	
	}
	
	void OnDisable()
	{
		Dialogs2DController.aktivanDijalog = false;
		 
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		
		if( popionLek == true)
		{
			SoundController.soundController.PustiZvuk(80);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This check is not chained with the mouse checks below, so an Escape and a click can both
		// be handled in the same frame.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				GameObject komGo = GameObject.Find("Komunikacija");
				if(komGo != null)
				{
					komGo.SendMessage("SkloniChartboost");
				}
			}
			else
			{
				Dialogs2DController.dialogs2DController.UgasiDijaloge();	
			}
			
		}
		if(Input.GetMouseButtonDown(0))
		{
			 rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			 AnimacijaDugmeta(rez2dKamera,0);
		}
		else
		if(Input.GetMouseButtonUp(0))
		{
			string pom = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == pom)
			{
				KlikNa2DObjekat(pom);
				
				
			}
				AnimacijaDugmeta(rez2dKamera, 1);
		}
		
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xDugmeHealth")
		{
			SoundController.soundController.PustiZvuk(0);
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
		else
		if(imeObjekta == "HealthDugme")
		{
			Debug.Log("popij potion");
			
			// Slot 0 holds the health potions. A count of 3 becomes 2 here, and that value reaches
			// PlayerPrefsX only when OnDisable saves the array.
			if(kolicinaNamirnicaPotions[0] > 0)
			{
				popionLek = true;
				// kom keeps its value between clicks, so if the Komunikacija object is not found,
				// the reference from an earlier lookup, or null, is used.
				if(GameObject.Find("Komunikacija")!=null)
				{
					kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				}
				if(kom!=null)
				{
					kom.LogujFlurryDogadjaj("PopioPotionHealthIzDijaloga");
				}
				Debug.Log("popij Health");	
				kolicinaNamirnicaPotions[0] -= 1;
				EnergyController.energyController.PopioPotionHealth();	
				
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
			else
			{
				popionLek = false;
				SoundController.soundController.PustiZvuk(0);
				// ovde fridznem kuhinje da se upali
				ScreenFlowController.screenFlowController.UpaliFrizider();
				
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
			
		}
	}
		
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
			
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		
		RaycastHit hit;
		
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
