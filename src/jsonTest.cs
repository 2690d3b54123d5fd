/*
 * Downloads a JSON list of mini games and finds the first entry whose gamename equals this
 * component's gameName. From that index on, it stores the localized names, type, key and link of
 * matching entries in PlayerPrefs, then saves their icons as PNGs in persistent storage. It runs
 * at Start and again through UcitajMiniIgre, which forces the icons to refresh. A version number
 * in the matched entry gates the refresh and is saved only when every icon download succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// One mini-game entry. Only the fields read in ProcessjsonCross are filled.
/// </summary>
public class parseJSON{
	public String versionAndroid;

	public String gameName;

	public String iconlink;

	public String type;
	public String key;
	public String link;

	public String[] nameLocalized;
}

public class jsonTest : MonoBehaviour {

	public string gameName;


	void Start () {

		StartCoroutine("UcitajJson");
	}

	private List<parseJSON> itemsCross;
	private bool reloadCrossImages;
	/// <summary>
	/// Stays 0 when no entry matches gameName, so processing then starts at the first entry.
	/// </summary>
	private int indexForCross;


	public void UcitajMiniIgre()
	{
		// Forces ProcessjsonCross to refresh the icons even when the remote version has not grown.
		this.reloadCrossImages = true;
		StartCoroutine ("UcitajJson");
	}



	IEnumerator UcitajJson(){

		yield return new WaitForSeconds (0.1f);
		// Reset on each run, so icons queued by an earlier run are not downloaded again.
		itemsCross = new List<parseJSON>();


		string url = "https://minigames.example/miniGamesJSON.json";
		WWW www = new WWW(url);
		yield return www;

		if(www.error == null) {

			// Waits for the index search to finish, because ProcessjsonCross reads indexForCross.
			yield return StartCoroutine ("FindIndexForCross", www.data);
			Debug.Log(" ************************************* IndexForCros: " + this.indexForCross);

			ProcessjsonCross(www.data);
		}

		else {
			Debug.Log ("************************************* ERROR: " + www.error);
		}
	}

	private int versionNum;
	private int verUpdate;



	IEnumerator FindIndexForCross(string jsonString){
		yield return new WaitForSeconds (0.01f);

		JsonData jsonElements = JsonMapper.ToObject(jsonString);
		for(int i = 0; i<jsonElements.Count; i++)
		{
			parseJSON book = new parseJSON();
			book.gameName = jsonElements[i]["gamename"].ToString();

			if (book.gameName == this.gameName) {
				this.indexForCross = i;
				break;
			}
		}


	}

	private void ProcessjsonCross(string jsonString)
	{

		JsonData itemData = JsonMapper.ToObject(jsonString);
		String vPom;
		parseJSON book;
		String versionPom;





		// Both version fields arrive as strings. int.Parse throws if a value is not an integer.
		vPom = itemData [this.indexForCross] ["versionAndroid"].ToString ();

		this.versionNum = int.Parse (vPom);
		versionPom = itemData [this.indexForCross] ["verAndoridUpdate"].ToString ();
		this.verUpdate = int.Parse (versionPom);

		// With nothing stored, the baseline is 4. A verAndoridUpdate of 5 marks an update and
		// stores 5; an equal or lower value changes nothing.
		if (this.verUpdate > PlayerPrefs.GetInt ("dostupanUpdate", 4)) {
			PlayerPrefs.SetInt ("dostupanUpdate", this.verUpdate);

			Komunikacija.updateDostupan = true;
		}

		// Refreshes when the remote version exceeds the saved one (0 if never saved) or when
		// forced. The old icon folder is deleted first.
		if (versionNum > PlayerPrefs.GetInt ("versionMiniGames", 0) || this.reloadCrossImages == true) {
			this.reloadCrossImages = false;
			String filePath = Application.persistentDataPath + "/IconMiniGames";
			DirectoryInfo theDirectory = new DirectoryInfo(filePath);
			if (Directory.Exists (filePath)) {
				theDirectory.Delete (true);
			}

			Debug.Log ("TrenutnaVerzija Jsona " + versionNum + " jsonElements.Count: " + itemData.Count);



			// bca counts the stored games and zzPom is the slot number used in the PlayerPrefs
			// keys; the two grow together.
			int bca = 0;
			int zzPom = 0;

			for(int i = this.indexForCross ; i< itemData.Count; i++)
			{
				book = new parseJSON();
				book.gameName = itemData[i]["gamename"].ToString();
				book.iconlink = itemData[i]["iconlink"].ToString();
				book.type = itemData[i]["type"].ToString();
				book.key = itemData[i]["key"].ToString();
				book.link = itemData[i]["link"].ToString();

				// Only entries that have an icon link and the same gamename as this component are
				// stored.
				if( !String.IsNullOrEmpty ( book.iconlink ) && book.gameName == this.gameName){
					// Copies 26 localized names, jez0 to jez25. Slot 0, language 3 is stored under
					// "GameNames03", or under "GameNamesExt03" when the key is empty.
					for (int j = 0; j < 26; j++) {

						if (!String.IsNullOrEmpty (book.key)) {
								PlayerPrefs.SetString ("GameNames" + zzPom + j, itemData [i] ["jez" + j].ToString ()); 
						} else {
								PlayerPrefs.SetString ("GameNamesExt" + zzPom + j, itemData [i] ["jez" + j].ToString ()); 
						}
					}

					PlayerPrefs.SetString ("GamesType" + zzPom, book.type);
					PlayerPrefs.SetString ("GamesKey" + zzPom, book.key);
					PlayerPrefs.SetString ("GamesLink" + zzPom, book.link);

					LoadElementsCross (book);
					bca++;
					zzPom++;
				}
			}

			// NumOfGames keeps its old value when nothing matched.
			if ( bca > 0 ) {
				PlayerPrefs.SetInt ("NumOfGames", bca);
			}
			// Starts the downloads after the loop, so itemsCross is complete.
			StartCoroutine ("SavePicturesCross");

		}


	}

	void LoadElementsCross(parseJSON book)
	{
		itemsCross.Add(book);
	}


	IEnumerator SavePicturesCross()
	{
		string localFolder = Application.persistentDataPath + "/IconMiniGames";
		// Recreates the folder that ProcessjsonCross deleted.
		if (!Directory.Exists (localFolder + "/")) {
			Directory.CreateDirectory (localFolder + "/");
		}
		while(!Caching.ready)
			yield return null;

		int error = 0;
		for(int i = 0; i < itemsCross.Count ; i++){
			WWW www = new WWW (itemsCross [i].iconlink.ToString ());

			yield return www;

			if (www.error == null) {
				Texture2D temp = new Texture2D (128, 128, TextureFormat.RGB24, false);
				www.LoadImageIntoTexture (temp);
				byte[] fileData = temp.EncodeToPNG ();
				// The file number is the position in itemsCross, which follows the same order as
				// the PlayerPrefs slots, so Photo0.png belongs to slot 0.
				string path = Application.persistentDataPath + "/IconMiniGames/Photo" + i.ToString () + ".png";
				File.WriteAllBytes (path, fileData);


			} else {
				error++;
			}



		}

		yield return new WaitForSeconds (1f);

		Resources.UnloadUnusedAssets ();

		// Any failed download leaves the stored version unchanged, so the next run tries again.
		if (error == 0) {
			PlayerPrefs.SetInt ("versionMiniGames", versionNum);
		}
	}
}
