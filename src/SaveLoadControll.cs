/*
 * Saves the game's prefs into numbered slot files playerInfo<n>.dat under
 * Application.persistentDataPath and restores them. GetPlayerData flushes the PlayerPrefs
 * wrapper's registry, walks its LISTA entries, drops excluded keys and serializes the rest by
 * type. Save adds a header and writes a slot, and PodesiLoadSaveEkranNaPocetku copies slot headers
 * into prefs for the save screens. Loading, from a slot or from bytes given to SetPlayerData,
 * opens scene 35, rewrites every stored key after a short wait and then opens the main scene.
 * loadovani_podaci is shared by these paths and holds whatever was read last.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;

public class SaveLoadControll : MonoBehaviour {

	
	/// <summary>
	/// Singleton set in Awake. The kept instance survives scene loads, and the loading coroutines
	/// need that because they keep running after the scene they start in is replaced.
	/// </summary>
	public static SaveLoadControll control=null;

	private PlayerPrefsData loadovani_podaci;

	/// <summary>
	/// Number of the last existing slot whose header PodesiLoadSaveEkranNaPocetku tried to read;
	/// Zapamti_U_Player_PrefsNaPocetku uses it as the key suffix.
	/// </summary>
	public static int brojZaUcitavanjeVremenaFajla;
	
	string[] meseci = new string[]{"January", "February", "March", "April", "May", "June", "July", "August",								"September", "October", "November", "December"};

	/// <summary>
	/// Slot contents: header fields plus three parallel key/value list pairs, one pair per type.
	/// Each count field must equal its lists' length, because the restore loops index the lists by
	/// count.
	/// </summary>
	[Serializable]
	class PlayerPrefsData{

		public string DeviceID;
		public string vremeFajla;
		public int lvl_igraca;
		public int brojKoina;
		public int brojDijamanata;

		public int brojStringova;
		public int brojIntova;
		public int brojFloatova;

		public List<string> kljuceviString = new List<string>();
		public List<string> vrednostiString = new List<string>();

		public List<string> kljuceviInt = new List<string>();
		public List<int> vrednostiInt = new List<int>();

		public List<string> kljuceviFloat = new List<string>();
		public List<float> vrednostiFloat= new List<float>();
		
	}

	/// <summary>
	/// Limits deserialization to PlayerPrefsData and the listed collection types. A type name is
	/// resolved together with its assembly, and any other type, or one that can't be resolved,
	/// throws SerializationException, which stops the read.
	/// </summary>
	sealed class PlayerPrefsDataBinder : SerializationBinder{

		static readonly Type[] dozvoljeniTipovi = new Type[]{
			typeof(PlayerPrefsData), typeof(List<string>), typeof(List<int>), typeof(List<float>),
			typeof(string[]), typeof(int[]), typeof(float[])
		};

		public override Type BindToType(string assemblyName, string typeName){
			Type tip = Type.GetType(typeName + ", " + assemblyName);
			if (tip != null && Array.IndexOf(dozvoljeniTipovi, tip) >= 0) {
				return tip;
			}
			throw new SerializationException("Nedozvoljen tip u sacuvanom fajlu: " + typeName);
		}
	}
	
	  
	void Awake(){
		
		// The first instance becomes control and persists; a later instance destroys its own
		// object.
		if (control == null) {
			
			DontDestroyOnLoad (gameObject);
			control = this;
		} else if (control != this) {
			Destroy (gameObject);
		}

		// Runs on every instance, including a duplicate that is about to be destroyed, and
		// rebuilds the shared registry from prefs.
		PlayerPrefs.UcitajListu ();
	}

	void OnApplicationPause(bool paused){

		// Going to the background writes the registry out; coming back rebuilds it from prefs.
		if (paused) {
			PlayerPrefs.SacuvajCeluListu();
		}else{
			PlayerPrefs.UcitajListu();
		}

	}

	void OnApplicationQuit(){

		PlayerPrefs.SacuvajCeluListu ();
	}



	void Update(){

		if (Input.GetKeyUp("i")) {
			LoadGame(1);
		}
	}

	/// <summary>
	/// The substring checks skip any key that contains these words, e.g. every key containing
	/// "unlocked". Such keys are left out of exported progress. So are the save slots' headers and
	/// count, which PodesiLoadSaveEkranNaPocetku writes from the slot files themselves.
	/// </summary>
	bool DaLiDaSkipujeKljuc(string kljuc){

		if (kljuc == "StaroVremeIzlaz" || kljuc == "NumOfGames" || kljuc == "versionMiniGames" || kljuc.Contains("GameNames") || kljuc.Contains("GamesKey") || kljuc.Contains("GamesLink") || kljuc.Contains("unlocked") || kljuc.Contains("progres") || kljuc.Contains("CheckFinish") || kljuc.Contains("SavedOriginal") || kljuc.Contains ("PutanjaSlikeZaKonzolu") || kljuc.Contains ("GameNamesExt") || kljuc.Contains("GamesType") || kljuc.Contains("ZaLoadSave") || kljuc.StartsWith("VremeCuvanja") || kljuc.StartsWith("imeUredjaja") || kljuc == "brojSacuvanihProgresa") {
			return true;		
		}

		Debug.Log (kljuc);

		return false;
	}


	/// <summary>
	/// Forwards an AutoSave message to an object named GooglePlay when one exists; otherwise it
	/// does nothing.
	/// </summary>
	public void AutoSave(){
		if (GameObject.Find ("GooglePlay") != null) {
			GameObject.Find ("GooglePlay").SendMessage("AutoSave");
		}


	}

	/// <summary>
	/// Builds the slot's time label from the month name, the day with its suffix, the year, " @ "
	/// and the long time string.
	/// </summary>
	string VratiFormatiranoVreme(){
		
		string formatiranoVreme = string.Empty;

		// Month runs from 1 to 12, so subtracting 1 gives the index into the zero-based array.
		formatiranoVreme += meseci [(System.DateTime.Now.Month) -1];

		formatiranoVreme += " ";

		int temp = System.DateTime.Now.Day;
		formatiranoVreme += temp; 

		// Days 11 to 13 are tested first so that 11 gives 11th. Otherwise the last digit decides:
		// 1 and 21 give st, 22 gives nd, 23 gives rd and the rest give th.
		if (temp >= 11 && temp <= 13) {
			formatiranoVreme += "th, ";
		}else if (temp % 10 == 1) {
			formatiranoVreme += "st, ";
		}else if(temp % 10 == 2){
			formatiranoVreme += "nd, ";
		}
		else if(temp % 10 == 3){
			formatiranoVreme += "rd, ";
		}
		else{
			formatiranoVreme += "th, ";
		}

		formatiranoVreme += System.DateTime.Now.Year;
		formatiranoVreme += " @ ";
		formatiranoVreme += System.DateTime.Now.ToLongTimeString ();

		return formatiranoVreme;

	}


	public void LoadGame(int brojka){
		
		
		// Switches to scene 35 first; the coroutine then restores the prefs and moves on to the
		// main scene.
		Application.LoadLevel (35);
		StartCoroutine ("SacekajIUcitaj", brojka);		
		
		
	}

	/// <summary>
	/// The save screens send these to the SaveGame object. Save writes playerInfo<brojka>.dat: the
	/// prefs GetPlayerData collects, with the header the slots show, then refreshes the slots.
	/// </summary>
	public void Save(int brojka){
		// Sends GetPlayerData's bytes back through the binder-checked formatter to get a
		// PlayerPrefsData it can edit.
		BinaryFormatter bf = new BinaryFormatter ();
		bf.Binder = new PlayerPrefsDataBinder ();
		PlayerPrefsData podaci = (PlayerPrefsData)bf.Deserialize (new MemoryStream (GetPlayerData ()));
		podaci.vremeFajla = VratiFormatiranoVreme ();
		podaci.DeviceID = SystemInfo.deviceName;
		podaci.lvl_igraca = PlayerPrefs.GetInt ("TrenutniLevel");
		podaci.brojKoina = CoinsDiamondsController.VratiBrojCoina ();
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo" + brojka + ".dat");
		bf.Serialize (file, podaci);
		file.Close ();
		// Refreshes the headers for slots 1 to brojka, so the new slot appears on the screens.
		PodesiLoadSaveEkranNaPocetku (brojka);
	}

	public void Load(int brojka){
		LoadGame (brojka);
	}
	
	/// <summary>
	/// If the slot file is missing or unreadable, nothing is restored but the main scene still loads.
	/// </summary>
	IEnumerator SacekajIUcitaj(int brojka){

		yield return new WaitForSeconds (0.2f);
		
		
		if (File.Exists (Application.persistentDataPath + "/playerInfo" + brojka + ".dat")) {

			string putanja = Application.persistentDataPath + "/playerInfo" + brojka + ".dat";
			
			BinaryFormatter bf = new BinaryFormatter ();
			bf.Binder = new PlayerPrefsDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo" + brojka + ".dat", FileMode.Open);
			// If deserialization throws, this fresh object with all counts at zero stays in place,
			// so the loops below run zero times.
			loadovani_podaci = new PlayerPrefsData ();
			try {
				loadovani_podaci = (PlayerPrefsData)bf.Deserialize (file);
			} catch (Exception e) {
				Debug.Log (e.Message);
			} finally {
				file.Close ();
			}
			
			//restored floats
			for (int i = 0; i < loadovani_podaci.brojFloatova; i++) {
				
				// Each key is deleted and then set through the wrapper, which also registers it in
				// listaItemaPrefs with its type code.
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviFloat [i]);
				PlayerPrefs.SetFloat (loadovani_podaci.kljuceviFloat [i], loadovani_podaci.vrednostiFloat [i]);
				
			}
			
			//restored ints
			for (int i = 0; i < loadovani_podaci.brojIntova; i++) {
				
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviInt [i]);
				PlayerPrefs.SetInt (loadovani_podaci.kljuceviInt [i], loadovani_podaci.vrednostiInt [i]);
				
			}
			
			
			//restored strings
			for (int i = 0; i < loadovani_podaci.brojStringova; i++) {
				
				PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviString [i]);
				PlayerPrefs.SetString (loadovani_podaci.kljuceviString [i], loadovani_podaci.vrednostiString [i]);
				
			}
			
			
		}
		
		yield return new WaitForSeconds (0.2f);
		
		// After a second 0.2 s wait, loads the main scene at the index MainSetterController
		// returns.
		Application.LoadLevel(MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna());
	}


	public void SetPlayerData(byte[] array)
	{
		BinaryFormatter bf = new BinaryFormatter();
		bf.Binder = new PlayerPrefsDataBinder ();
		// The bytes are copied into a stream that is rewound to 0 so Deserialize reads from the
		// start. A bad array throws here, and no load begins.
		MemoryStream br = new MemoryStream();	
		br.Write(array,0,array.Length);
		br.Seek(0,SeekOrigin.Begin);
		loadovani_podaci = new PlayerPrefsData ();
		loadovani_podaci =  (PlayerPrefsData)bf.Deserialize(br);	
		
		LoadGameFromGoogle ();
		
	}
	
	
	
	/// <summary>
	/// Follows the same flow as LoadGame, but the coroutine restores from loadovani_podaci in
	/// memory. That field must already hold the data, as SetPlayerData ensures, and a header read
	/// in between would replace it.
	/// </summary>
	public void LoadGameFromGoogle(){
		
		
		Application.LoadLevel (35);
		StartCoroutine ("SacekajIUcitajSaGooglePlay");		
		
		
	}

	IEnumerator SacekajIUcitajSaGooglePlay(){
		
		yield return new WaitForSeconds (0.2f);
		
		//restored floats
		for (int i = 0; i < loadovani_podaci.brojFloatova; i++) {

			PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviFloat [i]);
			PlayerPrefs.SetFloat (loadovani_podaci.kljuceviFloat [i], loadovani_podaci.vrednostiFloat [i]);
		}
		
		//restored ints
		for (int i = 0; i < loadovani_podaci.brojIntova; i++) {

			PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviInt [i]);
			PlayerPrefs.SetInt (loadovani_podaci.kljuceviInt [i], loadovani_podaci.vrednostiInt [i]);
		}
		
		
		//restored strings
		for (int i = 0; i < loadovani_podaci.brojStringova; i++) {

			PlayerPrefs.DeleteKey (loadovani_podaci.kljuceviString [i]);
			PlayerPrefs.SetString (loadovani_podaci.kljuceviString [i], loadovani_podaci.vrednostiString [i]);
		}
		
		yield return new WaitForSeconds (0.2f);
		
		Application.LoadLevel(MainSetterController.vratiIndeksZaUcitavanjeScene_Glavna());
		
		
	}

	
	public byte[] GetPlayerData()
	{

		// Energy state is saved into prefs and the registry is written out first, so the LISTA
		// entries read below match the current keys.
		if (GameObject.Find ("EnergyController") != null) {
			
			GameObject.Find("EnergyController").GetComponent<EnergyController>().SacuvajEnergije();
		}


		PlayerPrefs.SacuvajCeluListu ();


		BinaryFormatter bf = new BinaryFormatter ();
		MemoryStream br = new MemoryStream();

		PlayerPrefsData myClass = new PlayerPrefsData ();						//kontejner
		
		int keyNum = 0;
			
		Debug.Log ("pocinje cuvanje fajla");

		// Reads LISTA entries the same way UcitajListu does, up to the first missing index.
		while (PlayerPrefs.HasKey("LISTA" + keyNum)) {
			
			string sacuvanaVrednost = UnityEngine.PlayerPrefs.GetString("LISTA" + keyNum);
			string[] razdvajanje = sacuvanaVrednost.Split(new string[] { "###" }, System.StringSplitOptions.None);
			
			PrefsPodatak podatakZaApendovanje = new PrefsPodatak();
			
			podatakZaApendovanje.tip = int.Parse(razdvajanje[1]);
			podatakZaApendovanje.key = razdvajanje[0];
			
			// Incremented before the skip check so that a skipped key still moves the loop
			// forward.
			keyNum++;


			// Kept keys go to the list for their type code: "score###2" adds "score" with the
			// value of GetInt("score"). Codes other than 1, 2 and 3 are dropped the same way as
			// skipped keys.
			if( DaLiDaSkipujeKljuc( podatakZaApendovanje.key)){
			
			}else if (podatakZaApendovanje.tip == 1) {
				
				myClass.kljuceviFloat.Add(podatakZaApendovanje.key);
				myClass.vrednostiFloat.Add(PlayerPrefs.GetFloat(podatakZaApendovanje.key));
			}else if(podatakZaApendovanje.tip == 2){
				
				myClass.kljuceviInt.Add(podatakZaApendovanje.key);
				myClass.vrednostiInt.Add(PlayerPrefs.GetInt(podatakZaApendovanje.key));
			}else if(podatakZaApendovanje.tip == 3){
				
				myClass.kljuceviString.Add(podatakZaApendovanje.key);
				myClass.vrednostiString.Add(PlayerPrefs.GetString(podatakZaApendovanje.key));
			}
			
		}
			
		// The counts are taken from the lists, so the restore loops stay within range.
		myClass.brojStringova = myClass.kljuceviString.Count;
		myClass.brojIntova = myClass.kljuceviInt.Count;
		myClass.brojFloatova = myClass.kljuceviFloat.Count;
		
		bf.Serialize (br, myClass);
				
		return br.ToArray ();
	}



	/// <summary>
	/// The argument is ignored; headers are refreshed up to the last slot number that was
	/// processed.
	/// </summary>
	public void CallBackSnimljenFajlOsvezi(string arg){
		PodesiLoadSaveEkranNaPocetku (brojZaUcitavanjeVremenaFajla);
	}


	public void PodesiLoadSaveEkranNaPocetku(int arg){


		//***** brojanje trenutno postojecih progresa	

		int i = 1;
		int brojPostojecih=0;

		// Counts only the unbroken run of files from slot 1: with files 1, 2 and 4 the count is 2.
		while(File.Exists(Application.persistentDataPath + "/playerInfo" + i + ".dat")){
			
			i++;
			brojPostojecih++;
		}
		
	
		Debug.Log ("Broj nadjenih fajlova je " + brojPostojecih);

		PlayerPrefs.SetInt("brojSacuvanihProgresa", brojPostojecih);

		string putanja = string.Empty;

		// Reads the header of each existing slot up to arg. The slot number is recorded before the
		// read, so after a failed read it still names that slot.
		for (int i2 = 1; i2 <= arg; i2++) {
			
			if(File.Exists(Application.persistentDataPath + "/playerInfo" + i2 + ".dat")){
				
				putanja = Application.persistentDataPath + "/playerInfo" + i2 + ".dat";
				brojZaUcitavanjeVremenaFajla = i2;

				BinaryFormatter bf = new BinaryFormatter();
				bf.Binder = new PlayerPrefsDataBinder ();
				FileStream file = File.Open(Application.persistentDataPath + "/playerInfo" + i2 + ".dat", FileMode.Open);
				try {
					loadovani_podaci =  (PlayerPrefsData)bf.Deserialize(file);	
				} catch (Exception e) {
					Debug.Log (e.Message);
					// continue skips the header copy for an unreadable file; the finally block
					// still closes it.
					continue;
				} finally {
					file.Close();
				}
				
				Zapamti_U_Player_PrefsNaPocetku();
			}
		}
	}

	/// <summary>
	/// Writes the header strings into prefs with the slot number as a suffix, for example
	/// VremeCuvanja3 for slot 3, then asks the save screen, if it exists, to redraw.
	/// </summary>
	public void Zapamti_U_Player_PrefsNaPocetku(){

		PlayerPrefs.SetString ("TrenutniLevelZaLoadSave"+ brojZaUcitavanjeVremenaFajla,loadovani_podaci.lvl_igraca.ToString());
		PlayerPrefs.SetString ("brojKoinaZaLoadSave"+ brojZaUcitavanjeVremenaFajla,loadovani_podaci.brojKoina.ToString());
		PlayerPrefs.SetString ("brojDijamanataZaLoadSave"+ brojZaUcitavanjeVremenaFajla,loadovani_podaci.brojDijamanata.ToString());
		PlayerPrefs.SetString ("VremeCuvanja" + brojZaUcitavanjeVremenaFajla,loadovani_podaci.vremeFajla);
		PlayerPrefs.SetString ("imeUredjaja" + brojZaUcitavanjeVremenaFajla,loadovani_podaci.DeviceID);

		Debug.Log ("TrenutniLevelZaLoadSave : " + loadovani_podaci.lvl_igraca.ToString());
		Debug.Log ("brojKoinaZaLoadSave : " + loadovani_podaci.brojKoina.ToString());
		Debug.Log ("brojDijamanataZaLoadSave : " + loadovani_podaci.brojDijamanata.ToString());
		Debug.Log ("VremeCuvanja : " + loadovani_podaci.vremeFajla);
		Debug.Log ("imeUredjaja : " + loadovani_podaci.DeviceID);


		if (GameObject.Find ("14SaveGameEkranController") != null) {
			GameObject.Find("14SaveGameEkranController").SendMessage("OsveziEkran");
		}

	}
}
