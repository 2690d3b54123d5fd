/*
 * Language picker in which each flag in zastaveDrzava stands for the ImenaLok name at the same
 * index. The chosen flag is drawn with Neprovidna and carries the Obelezivac marker, while the
 * others use Providna. Enabling the dialog reads the saved "jezik" preference to mark the current
 * flag and blocks input-field clicks. A completed click on a flag named "JezikDugme" plus an index
 * saves the new name and refreshes the settings screen and the XML parser, and Escape or "xDugme"
 * returns to settings.
 */
using UnityEngine;

public class JezikDijalog : MonoBehaviour
{
 	private string rez2dKamera;
	public Transform Obelezivac;
	public GameObject[] zastaveDrzava;
	public Color Providna;
	public Color Neprovidna;
	
	/// <summary>
	/// Order matters here: each index must match the flag at the same index in zastaveDrzava and
	/// the number after "JezikDugme" in that flag's object name.
	/// </summary>
	private string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
	private string prethodniJezik = string.Empty;
	public static int brojJezika = 0;
	
	private void OnEnable()
	{
		ScreenFlowController.screenFlowController.ZabraniKlikNaInputField(true);
		SoundController.soundController.PustiZvuk(68);
		ProveriJezik();
		Dialogs2DController.aktivanDijalog = true;
	}
	
	private void OnDisable()
	{
		ScreenFlowController.screenFlowController.ZabraniKlikNaInputField(false);
		Dialogs2DController.aktivanDijalog = false;
	}
	
	void ProveriJezik()
	{
		string pozicija = PlayerPrefs.GetString("jezik", "Engleski");
		int pozicijaBroj = -1;
		
		// ImenaLok is indexed by the flag count, so zastaveDrzava may hold at most as many entries
		// as ImenaLok (26). If the saved name matches none of them, pozicijaBroj stays -1, every
		// flag is dimmed and the marker stays where it was.
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(ImenaLok[i] == pozicija)
			{
				pozicijaBroj = i;
				prethodniJezik = ImenaLok[i];
			}
		}
		
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(i == pozicijaBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				// The marker is reparented onto the flag here, whereas PromeniJezik only moves its
				// position.
				Obelezivac.transform.parent = zastaveDrzava[i].transform;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
	}
	
	void PromeniJezik(int jezikBroj)
	{
		for(int i=0; i<zastaveDrzava.Length; i++)
		{
			if(i == jezikBroj)
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Neprovidna;
				Obelezivac.position = zastaveDrzava[i].transform.position;
			}
			else
			{
				zastaveDrzava[i].GetComponent<SpriteRenderer>().color = Providna;
			}
		}
		PlayerPrefs.SetString("jezik", ImenaLok[jezikBroj]);
		Debug.Log("Menja jezik na: " + ImenaLok[jezikBroj]);
		SettingsScreenController.settingsScreenController.OsveziPosleLoad();
		XmlParserController.xmlParserController.PromeniJezik();
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While Komunikacija.Chartboost is set, Escape only asks "Komunikacija" to dismiss
			// that overlay and leaves this dialog open.
			if(Komunikacija.Chartboost)
			{
				if (GameObject.Find("Komunikacija") != null)
        		{
            		GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
	    		}
			}
			else
			{
				ScreenFlowController.screenFlowController.UpaliSettings();
				Dialogs2DController.dialogs2DController.UgasiDijaloge();
			}
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2d = RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2d)
			{
				KlikNa2DObjekat(rez2d);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta.Contains("JezikDugme"))
		{
			SoundController.soundController.PustiZvuk(0);
			// "JezikDugme" is 10 characters long, so "JezikDugme3" leaves "3", which gives index
			// 3, "Ruski". Any non-digit text after the prefix makes int.Parse throw.
			string imeNakon = imeObjekta.Substring(10);
			int jezikIzabran = int.Parse(imeNakon);
			
			Debug.Log("Prethodni Jezik je " + prethodniJezik);
			Debug.Log("Kliknuti Jezik je " + ImenaLok[jezikIzabran]);
			
			// Clicking the current language again does nothing beyond playing the sound.
			if(ImenaLok[jezikIzabran] != prethodniJezik)
			{
				prethodniJezik = ImenaLok[jezikIzabran];
				PromeniJezik(jezikIzabran);
			}
		}
		
		else if(imeObjekta == "xDugme")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();
			Dialogs2DController.dialogs2DController.UgasiDijaloge();
		}
	}
	
	string pom = string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		else
			return string.Empty;
	}
	
}
