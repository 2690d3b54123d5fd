/*
 * Shows up to ten save slots. Filled slots carry device name, level, coins and time read from
 * PlayerPrefs, and a button marks the next empty slot. The PlayerPrefs key brojSacuvanihProgresa
 * holds the filled count, and OnEnable and OsveziEkran rebuild the display from it. A quick tap on
 * DugmeN records the slot and shows dialog 12, and saving waits for OverWrajtuj. EmptyDugmeN saves
 * at once. Both paths stamp vremeCuvanja and send Save with the slot number to the SaveGame
 * object.
 */
using UnityEngine;

public class SaveGameEkranController : MonoBehaviour 
{
	
	/// <summary>
	/// Set to the formatted save time right before each Save message is sent.
	/// </summary>
	public static string vremeCuvanja = " ";
	
	public static SaveGameEkranController saveGameEkranController;
	
	private string rez2dKamera, pom=string.Empty;
	public Transform sliderHolder;
	
	private Vector3 pocetnaSlider;
	/// <summary>
	/// The slider scrolls from 0 (granicaDole is unset) to 9.
	/// </summary>
	private float granicaDole, granicaGore = 9;
	private Vector3 pocetnaMis;
	private float vremeKlika;
	public GameObject[] Slotovi, SlotoviPrazni;
	/// <summary>
	/// English month names, indexed by DateTime month minus one.
	/// </summary>
	string[] meseci = {"January","February","March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
	
	public TextMesh [] imenaUredjaja, level, brojKoina, vreme;
	
	bool blokirajSlajder;
	
	int kojiSlot;
	
	void OnEnable ()
	{
		int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		
		// Calls PodesiSlotove with every count from 0 up, so each filled slot's texts are written
		// once. The last call, with the full count, decides which objects end up visible.
		for (int i=0; i<=brojSlotova; i++)
		{
			PodesiSlotove(i);
		}
	}
	
	public void PodesiSlotove(int brojSlotova){
		
		Debug.Log("Broj Slotova je " + brojSlotova);
		
		// With count 3, slots 0 to 2 are shown with their empty buttons hidden, the rest are
		// hidden, and only SlotoviPrazni[3] is switched on as the next free slot. At count 10 no
		// empty button is switched on.
		for (int i=0; i<Slotovi.Length; i++) 
		{
			if(i<brojSlotova)
			{
				Slotovi[i].SetActive(true);
				SlotoviPrazni[i].SetActive(false);
			}
			else
			{
				Slotovi[i].SetActive(false);
				if(brojSlotova<10){
					SlotoviPrazni[brojSlotova].SetActive(true);
				}
			}
		}
		
		// Four or fewer filled slots disable dragging.
		if(brojSlotova<=4){
			blokirajSlajder =true;
		}else{
			blokirajSlajder=false;
		}
		
		// Only the slot numbered brojSlotova is filled in, from keys ending in that number.
		if(brojSlotova>0)
		{
			PodesiImenaUredjaja("ime", brojSlotova, PlayerPrefs.GetString("imeUredjaja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("vreme", brojSlotova, PlayerPrefs.GetString("VremeCuvanja"+brojSlotova.ToString()));
			PodesiImenaUredjaja("leveli", brojSlotova, PlayerPrefs.GetString("TrenutniLevelZaLoadSave"+brojSlotova.ToString()));
			PodesiImenaUredjaja("koini", brojSlotova, PlayerPrefs.GetString("brojKoinaZaLoadSave"+brojSlotova.ToString()));
		}
	}
	
	public void PodesiImenaUredjaja(string staPodesavam, int redBroj, string vrednost)
	{
		Debug.Log(staPodesavam + " rb " + redBroj + " vreme " + vrednost);
		if(staPodesavam == "ime")
		{
			// redBroj is 1-based, so slot 1 writes index 0; an unrecognised staPodesavam changes
			// nothing.
			imenaUredjaja[redBroj-1].text = vrednost;
		}
		else if(staPodesavam == "leveli")
		{
			level[redBroj-1].text = vrednost;
		}
		else if(staPodesavam == "koini")
		{
			brojKoina[redBroj-1].text = vrednost;
		}
		else if(staPodesavam == "vreme")
		{
			vreme[redBroj-1].text = vrednost;
		}
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera( Input.mousePosition );
			
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0) && !blokirajSlajder)
		{
			
			float troha = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			float trcko = Mathf.Clamp(pocetnaSlider.y+troha,granicaDole,granicaGore);
			
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, trcko, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rezUpAction = RaycastFunct2DCamera( Input.mousePosition );
			
			// Same tap rule as the other screens: same object, under 0.15 s.
			if( rez2dKamera == rezUpAction && Time.time - vremeKlika < 0.15f )
			{
				KlikNa2DObjekat(rezUpAction);
			}
			
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "xAboutDugme")
		{
			SoundController.soundController.PustiZvuk(0);
			ScreenFlowController.screenFlowController.UpaliSettings();
		}
		else if (imeObjekta == "Dugme1")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(1);
		}
		else if (imeObjekta == "Dugme2")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(2);
		}
		else if (imeObjekta == "Dugme3")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(3);
		}
		else if (imeObjekta == "Dugme4")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(4);
		}
		else if (imeObjekta == "Dugme5")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(5);
		}
		else if (imeObjekta == "Dugme6")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(6);
		}
		else if (imeObjekta == "Dugme7")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(7);
		}
		else if (imeObjekta == "Dugme8")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(8);
		}
		else if (imeObjekta == "Dugme9")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(9);
		}
		else if (imeObjekta == "Dugme10")
		{
			Debug.Log(imeObjekta);
			OverWriteProgress(10);
		}
		else if (imeObjekta == "EmptyDugme1")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(1);
		}
		else if (imeObjekta == "EmptyDugme2")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(2);
		}
		else if (imeObjekta == "EmptyDugme3")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(3);
		}
		else if (imeObjekta == "EmptyDugme4")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(4);
		}
		else if (imeObjekta == "EmptyDugme5")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(5);
		}
		else if (imeObjekta == "EmptyDugme6")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(6);
		}
		else if (imeObjekta == "EmptyDugme7")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(7);
		}
		else if (imeObjekta == "EmptyDugme8")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(8);
		}
		else if (imeObjekta == "EmptyDugme9")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(9);
		}
		else if (imeObjekta == "EmptyDugme10")
		{
			Debug.Log(imeObjekta);
			SnimiProgress(10);
		}
	}
	
	/// <summary>
	/// Only records the slot and shows dialog 12; nothing is saved until OverWrajtuj runs and reads
	/// kojiSlot.
	/// </summary>
	void OverWriteProgress(int arg)
	{
		kojiSlot = arg;
		Dialogs2DController.dialogs2DController.PrikaziDijalog(12);
	}
	
	public void OverWrajtuj()
	{
		vremeCuvanja = VratiFormatiranoVreme();
		
		// Skipped silently when no object named SaveGame exists.
		if(GameObject.Find("SaveGame")!=null){
			GameObject.Find("SaveGame").SendMessage("Save",kojiSlot);
		}
	}
	
	void SnimiProgress(int arg)
	{
		
		kojiSlot = arg;
		vremeCuvanja = VratiFormatiranoVreme();
		
		// Stores the chosen slot number as the filled count, so saving into EmptyDugme4 records 4.
		// The screen is not redrawn here; OsveziEkran does that.
		PlayerPrefs.SetInt("brojSacuvanihProgresa",kojiSlot);
		
		if(GameObject.Find("SaveGame")!=null){
			GameObject.Find("SaveGame").SendMessage("Save",kojiSlot);
		}
	}
	
	public void OsveziEkran()
	{
		int brojSlotova = PlayerPrefs.GetInt("brojSacuvanihProgresa");
		
		for (int i=0; i<=brojSlotova; i++)
		{
			PodesiSlotove(i);
		}
	}
	
	string vratiImeUredjaja()
	{
		return SystemInfo.deviceName;
	}
	
	string vratiLevel()
	{
		return LevelController.level.ToString();
	}
	
	string vratiBrojKoina()
	{
		return CoinsDiamondsController.VratiBrojCoina().ToString();
	}
	
	string VratiFormatiranoVreme()
	{
		string formatiranoVreme = string.Empty;
		
		formatiranoVreme += meseci[(System.DateTime.Now.Month-1)];
		formatiranoVreme += " ";
		
		int temp = System.DateTime.Now.Day;
		
		formatiranoVreme += temp.ToString();
		
		// Days 11, 12 and 13 take th; other days take st, nd or rd by last digit, so 22 gives 22nd
		// and 12 gives 12th.
		if(temp%10 == 1 && temp != 11)
			formatiranoVreme+="st, ";
		else if(temp%10 == 2 && temp != 12)
			formatiranoVreme+="nd, ";
		else if(temp%10 == 3 && temp != 13)
			formatiranoVreme+="rd, ";
		else
			formatiranoVreme+="th, ";
		
		
		
		formatiranoVreme += System.DateTime.Now.Year.ToString();
		
		formatiranoVreme += " @ ";
		
		// The long time format follows the device's current culture.
		formatiranoVreme += System.DateTime.Now.ToLongTimeString();
		
		return formatiranoVreme;
	}
	
	/// <summary>
	/// pom remembers the pressed name so the release clears the same button even if the pointer
	/// moved.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		
		
		if( on == 0 ){
			
			pom = arg;
			
			if( GameObject.Find( pom ) != null && GameObject.Find( pom ).GetComponent<Animator>() != null )
			{
				GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			if( GameObject.Find( pom ) != null && GameObject.Find( pom ).GetComponent<Animator>() != null )
			{
				GameObject.Find( pom ).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach){
		
		RaycastHit hit;
		Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f );
		
		// Rays reach 30 units from the HUD camera; the hit object's name is what the click
		// branches compare.
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}else{
			return string.Empty;
		}
	}
}
