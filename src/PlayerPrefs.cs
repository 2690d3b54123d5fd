/*
 * Wraps Unity's PlayerPrefs under the same name, so an unqualified PlayerPrefs in the global
 * namespace resolves to this class. It also keeps listaItemaPrefs, a registry of each key written
 * through its setters together with a type code. The registry is stored as prefs entries LISTA0,
 * LISTA1, … that each hold key###type: UcitajListu rebuilds the list from them and
 * SacuvajCeluListu writes it back. Reads, HasKey and deletes pass straight through to Unity.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PrefsPodatak{

	public string key;
	public int tip;
}

public class PlayerPrefs : MonoBehaviour {

	//1 float, 2 int, 3 string
	public static List<PrefsPodatak> listaItemaPrefs = new List<PrefsPodatak>();



	/// <summary>
	/// Clears the list first so that reloading doesn't duplicate entries, then reads LISTA0,
	/// LISTA1, … and stops at the first missing index.
	/// </summary>
	public static void UcitajListu(){
		listaItemaPrefs.RemoveRange(0, listaItemaPrefs.Count);

		for (int i = 0; PlayerPrefs.HasKey("LISTA" + i); i++) {

			string sacuvanaVrednost = PlayerPrefs.GetString("LISTA" + i);
			// "score###2" gives key "score" and type 2. An entry without ### makes index 1 out of
			// range, and a non-numeric type makes int.Parse throw.
			string[] razdvajanje = sacuvanaVrednost.Split(new string[] { "###" }, System.StringSplitOptions.None);

			PrefsPodatak podatakZaApendovanje = new PrefsPodatak();

			podatakZaApendovanje.tip = int.Parse(razdvajanje[1]);
			podatakZaApendovanje.key = razdvajanje[0];

			listaItemaPrefs.Add(podatakZaApendovanje);

		}

	}
	
	public static void SacuvajCeluListu(){

		for (int i = 0; i < listaItemaPrefs.Count; i++) {
			
			// Entry i goes to LISTAi and overwrites what was there; Save flushes these to disk.
			UnityEngine.PlayerPrefs.SetString ("LISTA" + i, listaItemaPrefs[i].key + "###" + listaItemaPrefs[i].tip);
			
		}
	}

	public static void Save (){

		UnityEngine.PlayerPrefs.Save ();
	}

	public static bool ProveriKljuc(string kljuc){

		bool postoji = false;
		for (int i = 0; i < listaItemaPrefs.Count; i++) {
			
			if(listaItemaPrefs[i].key == kljuc){
				postoji = true;
			}
		}

		return postoji;

	}


	//setterovi 
	public static void SetFloat(string key, float value){

		PrefsPodatak temp = new PrefsPodatak ();

		temp.tip = 1;
		temp.key = key;

		// A key is registered only once, so the type code kept is the one from the first setter
		// used for it; a later set of another type changes only the value.
		if(!ProveriKljuc(key))
			listaItemaPrefs.Add(temp);

		UnityEngine.PlayerPrefs.SetFloat (key, value);

	}

	
	public static void SetInt(string key, int value){

		PrefsPodatak temp = new PrefsPodatak ();
		
		temp.tip = 2;
		temp.key = key;

		if(!ProveriKljuc(key))
			listaItemaPrefs.Add(temp);

		UnityEngine.PlayerPrefs.SetInt (key, value);
	}

	
	public static void SetString(string key, string value){

		PrefsPodatak temp = new PrefsPodatak ();
		
		temp.tip = 3;
		temp.key = key;

		if(!ProveriKljuc(key))
			listaItemaPrefs.Add(temp);
		

		UnityEngine.PlayerPrefs.SetString (key, value);
	}

	public static void StampajListu(){

		Debug.LogWarning ("PocetakListe");

		for (int i = 0; i < listaItemaPrefs.Count; i++) {
			Debug.LogWarning("Lista: " + listaItemaPrefs[i].key + " ---- " + listaItemaPrefs[i].tip);
		}

		Debug.LogWarning ("KrajListe");

	}

	//getteri
	public static float GetFloat(string key){

		return UnityEngine.PlayerPrefs.GetFloat (key);
	}


	public static int GetInt(string key){
		
		return UnityEngine.PlayerPrefs.GetInt(key);
	}


	public static string GetString(string key){
		
		return UnityEngine.PlayerPrefs.GetString (key);
	}

	//defaultni getteri

	public static float GetFloat(string key, float value){

		return UnityEngine.PlayerPrefs.GetFloat (key, value);
	}
	
	public static int GetInt(string key, int value){
		
		return UnityEngine.PlayerPrefs.GetInt(key, value);
	}


	
	public static string GetString(string key, string value){
		
		return UnityEngine.PlayerPrefs.GetString (key, value);
	}


	//manipulisanje
	
	public static bool HasKey(string key){
		
		return UnityEngine.PlayerPrefs.HasKey (key);
	}
	
	public static void DeleteKey(string key){
		
		// Only Unity's store changes here; listaItemaPrefs keeps the key.
		UnityEngine.PlayerPrefs.DeleteKey (key);
	}
	
	public static void DeleteAll(){
		
		UnityEngine.PlayerPrefs.DeleteAll ();
	}
} 
