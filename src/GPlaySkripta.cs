using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Persists across scenes and wraps Play Games sign-in, achievements, leaderboards and saved games.
/// Logovan is this script's own sign-in flag and may differ from Social.localUser.authenticated.
/// </summary>
public class GPlaySkripta : MonoBehaviour {

	public Komunikacija kom;
	private bool Logovan = false;


	// Leader Board IDs povezani sa Google API kontrolnom tablom, 
	// ovde se unosi Google leaderBoard ID kog dobijamo od Google API kad napravimo leaderBoard
	private string[] LeaderBoardIds = 
	{
		"LEADERBOARD_ID_1", 		// HIGH NICE - 1
		"LEADERBOARD_ID_2", 		// HIGH TOYS - 2
		"LEADERBOARD_ID_3", 		// HIGH TIME - 3
		"LEADERBOARD_ID_4", 		// HIGH FLYING - 4
		"LEADERBOARD_ID_5", 		// HIGH RUN - 5
		"LEADERBOARD_ID_6", 		// HIGH STEPOVI - 6
		"LEADERBOARD_ID_7", 		// ALL POINTS - 7
		"LEADERBOARD_ID_8", 		// ALL GIFTS - 8
		"LEADERBOARD_ID_9",		// ALL LEVELS - 9
	};

	// Achivment IDs povezani sa Google API kontrolnom tablom, 
	// ovde se unosi Google ACH ID koga dobijamo od Google API kad se napravimo acheivment
	private string[] AchIDs = 
	{
		"ACHIEVEMENT_ID_1", 		// Reindeer Flying ACH - 1
		"ACHIEVEMENT_ID_2", 		// Napravio DrveceSneg - 2
		"ACHIEVEMENT_ID_3", 		// Napravio KuglaMontaza - 3
		"ACHIEVEMENT_ID_4", 		// Napravio ZvezdaSant - 4
		"ACHIEVEMENT_ID_5",		// Napravio AnimalLjudi - 5
	};

	// Use this for initialization
	void Start () {
		// Runs before the guard, so the object survives scene loads even when sign-in is skipped.
		DontDestroyOnLoad(gameObject);
		if(Logovan || loguje_se){
			Debug.LogWarning("Ignoring repeated call to Authenticate().");
			return;
		}
		// enable saved game
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames() 
			.Build();
		// The configuration must be installed before Activate; without EnableSavedGames the
		// SavedGame calls below cannot be used.
		PlayGamesPlatform.InitializeInstance (config);
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = true;
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate ();
		
		// Only the key's presence matters. Once a sign-in has succeeded, later launches sign in
		// again without uploading.
		if(PlayerPrefs.HasKey("LogovanSaGoogle")){
			LogujSe(false);
		}
	}

	/// <summary>
	/// Asks the platform directly, unlike Logovan, which only this script sets.
	/// </summary>
	public bool JelLogovan(){
		return Social.localUser.authenticated;
	}

	public void ProveriSignIn(){
		if(JelLogovan()){
			LogovanJe();
		} else {
			NijeLogovan();
		}
		SettingsProvera ();
	}

	private void LogovanJe(){
		// One-shot flag, cleared before the fetch so a later sign-in does not fetch again.
		if (loadujIgruPoLoginu) {
			loadujIgruPoLoginu = false;
			((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly, FetchCallback);
		}
		if(SettingsScreenController.settingsScreenController != null){
			SettingsScreenController.settingsScreenController.ProverioGoogle("logovan");
		}
		SettingsProvera ();
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().ProveriSnimanje("proverisnimanje");
		}
	}

	private void NijeLogovan(){
		if(SettingsScreenController.settingsScreenController != null){
			SettingsScreenController.settingsScreenController.ProverioGoogle("nijelogovan");
		}
		SettingsProvera ();
	}

	/// <summary>
	/// Uses Logovan, not the platform state. The fetch is network-only, so offline it fails and the
	/// settings screen is told there are no saves.
	/// </summary>
	public void SettingsProvera(){
		if (Logovan) {
			Debug.Log("Settings provera");
			((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly, FetchCallback2);
		} else {
			Debug.Log("Settings provera -> nije logovan -> nema saveove");
			ImaSaveove(false);
		}
	}

	void  FetchCallback (SavedGameRequestStatus status, List<ISavedGameMetadata> game) {
		if (status == SavedGameRequestStatus.Success) {
			Debug.Log("FetchCallback (status == SavedGameRequestStatus.Success) ");
			if(game.Count > 0){
				Debug.Log("FetchCallback (game.Count > 0) ");
			} else {
				Debug.Log("FetchCallback (game.Count == 0) -> Quit");
			}
		} else {
			Debug.Log("FetchCallback (status != SavedGameRequestStatus.Success) ");
		}
	}

	/// <summary>
	/// Forwards only while one of the four main scenes is loaded; elsewhere the result is dropped.
	/// </summary>
	private void ImaSaveove(bool imasaveove){
		if(Application.loadedLevel == MainSetterController.babySanta_MainScene_Index ||
		   Application.loadedLevel == MainSetterController.boySanta_MainScene_Index ||
		   Application.loadedLevel == MainSetterController.manSanta_MainScene_Index ||
		   Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index){
			Debug.Log("Application.loadedLevel == 1 GPlaySkripta -> imasaveove : " + imasaveove);
			if(SettingsScreenController.settingsScreenController != null){
				SettingsScreenController.settingsScreenController.ImaSaveove(imasaveove);
			}
		}
	}

	/// <summary>
	/// A failed fetch and an empty list both report no saves.
	/// </summary>
	void  FetchCallback2 (SavedGameRequestStatus status, List<ISavedGameMetadata> game) {
		if (status == SavedGameRequestStatus.Success) {
			if(game.Count > 0){
				ImaSaveove(true);
			} else {
				ImaSaveove(false);
			}
		} else {
			ImaSaveove(false);
		}
	}

	/// <summary>
	/// Removing the key stops the next Start from signing in automatically.
	/// </summary>
	public void IzlogujSe(){
		Logovan = false;
		PlayerPrefs.DeleteKey("LogovanSaGoogle");
		((PlayGamesPlatform)Social.Active).SignOut ();
		Debug.Log("izlogovao se");
	}


	/// <summary>
	/// With save=true, the manual save picker opens once sign-in succeeds.
	/// </summary>
	public void LogujSe(bool save){
		
		Debug.Log("krece logovanje");

		if(kom != null){
			kom.OnemoguciResume();
		}

		// authenticate user:
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate((bool success) => {
				
				if (success) {
					LogovanCallback();
					if(save){
						_SaveToCloud();
					}
				} else {
					Debug.Log("greska u logovanju");
					loguje_se = false;
					NijeLogovan();
					// After a failed attempt the platform may still finish signing in, so its
					// state is polled for a while.
					StartCoroutine(ProveraLogovanjaKorutina());
				}
			});
		} else {
			LogovanJe();
			Debug.Log("logovao se konacno");
			Logovan = true;
			if(kom != null){
				kom.OnemoguciResume();
			}
			PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
			loguje_se = false;
			if(save){
				_SaveToCloud();
			}
		}
	}

	private bool loguje_se = false;

	IEnumerator ProveraLogovanjaKorutina(){
		// At most 10 checks 0.5 s apart, about 5 seconds. NijeLogovan runs on each miss, and the
		// loop stops at the first success.
		for(int i=0; i<10; i++){
			if(!JelLogovan()){
				NijeLogovan();
				yield return new WaitForSeconds(0.5f);
			} else {
				LogovanCallback();
				yield return null;
				break;
			}
		}
	}

	private void LogovanCallback(){
		LogovanJe();
		Debug.Log("logovao se konacno");
		Logovan = true;
		PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
		Debug.Log("logovao se");
		loguje_se = false;
		// Repeated after Logovan is set, because the SettingsProvera inside LogovanJe ran while
		// Logovan was still false.
		SettingsProvera ();
	}

	// Part 2 ################

	public void OtkljucajAch(int ach){
		Debug.Log("PozivaFunkciju Otkljucavam ACH " + ach);
		// ach indexes AchIDs, 0 to 4, and 100.0 marks the achievement complete. Unlocks made while
		// signed out are dropped, not queued.
		if(Logovan){	// ako smo logovani da li moze ovo unutar iffa
			Debug.Log("Ako je logovan Otkljucavam ACH " + ach);

			Social.ReportProgress(AchIDs[ach],100.0,(bool success) => {	// otkljucavam Ach
				
			} );
		}
	}

	/// <summary>
	/// steps is added to the stored count, not sent as a total: sending 1 three times gives 3.
	/// </summary>
	public void PodesiProgress(int ach, int steps){
		Debug.Log("PozivaFunkciju PodesiProgress ACH " + ach + " za koraka: " + steps);
		// ZA STEPOVE Treba da mi se posalju koraci od AchivmentController skripte 
		// -> sto znaci da i koraci ne smeju da idu na 0 nego da se uvecavaju za 1 svaki put 

		if(Logovan){	// ako smo logovani da li moze ovo unutar iffa

			Debug.Log("achGGG: " + ach + " prog: " + steps );

			((PlayGamesPlatform)Social.Active).IncrementAchievement(AchIDs[ach], steps, (bool success) => {
				
			} );
		}
	}

	// ########################

	public void PrikaziAchivmente(){
		// When signed out, this authenticates first and shows the UI only on success. This path
		// needs kom set and does not write the LogovanSaGoogle key.
		if(Logovan){
			((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
		} else {
			Social.localUser.Authenticate((bool success) => {
				
				if (success) {
					kom.OnemoguciResume();
					
					Logovan = true;
					
					((PlayGamesPlatform)Social.Active).ShowAchievementsUI();
				}
			});
		}
		Debug.Log(" Prikazuje se Achivmente ") ;
	}



	// ShowLeaderBoard ###########

	public void PublishScore(int leaderBoardID, int Score){

		Debug.Log("GP Publish Score id:" + leaderBoardID + " Score:" + Score);

		// leaderBoardID is a zero-based index, so the entry labelled 7 (ALL POINTS) is index 6.
		// Scores sent while signed out are dropped.
		if(Logovan){	// puna funkcija
			Social.ReportScore(Score, LeaderBoardIds[leaderBoardID], (bool success) => {
				// handle success or failure
				
				Debug.Log("-------Logovan Sam i saljem skor success: " + success);
			});
		}
	}


	/// <summary>
	/// kom must be set before this is called.
	/// </summary>
	public void ShowLeaderBoard(int leaderBoardID){
		Debug.Log("PrikaziLeaderBoard za igricu " + leaderBoardID + " Logovan je: " + Logovan);
		kom.OnemoguciResume();
		if(Logovan){
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
		} else {
			Social.localUser.Authenticate((bool success) => {
				
				if (success) {
					kom.OnemoguciResume();
					
					Logovan = true;
					
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
				}
			});
		}
	}

	// savedgames
	// savedgames
	// savedgames
	// savedgames
	// savedgames
	// savedgames
	public static bool mozeDisable = true;
	/// <summary>
	/// When set, the next successful sign-in fetches the saved-game list once.
	/// </summary>
	public bool loadujIgruPoLoginu = false;

	/// <summary>
	/// Loading a game replaces this with the loaded file's name, so later AutoSave calls write to
	/// that file.
	/// </summary>
	private string mAutoSaveName = "Autosave";
	/// <summary>
	/// Decides whether the shared SavedGameSelected and SavedGameOpened callbacks write or read. It
	/// is set before each picker opens, so only one save or load should be in flight at a time.
	/// </summary>
	private bool mSaving = false;
	public GameObject LoaderGoogleGlavna;

	// Call this from UI button to save using manual selection
	public void _SaveToCloud() {
		if(kom != null){
			kom.OnemoguciResume();
		}
		// A null filename makes SaveToCloud show the picker instead of opening a named file.
		SaveToCloud (null);
	}

	// Call this from UI button to restore game progress from the cloud into the UI - manual selection
	public void _LoadFromCloud() {
		if(kom != null){
			kom.OnemoguciResume();
		}
		LoadFromCloud();
	}
	
	// Call this from the game loop to save using the autosave filename.
	public void AutoSave() {
		if (Logovan) {
			SaveToCloud(mAutoSaveName);
		}
	}
	
	private void ProcessCloudData(byte[] cloudData ) {
		if (cloudData == null) {
			Debug.Log("No data saved to the cloud yet...");
			return;
		}
		
		Debug.Log("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);
		
		SaveLoadControll.control.SetPlayerData (cloudData);
			
		Debug.Log("Merging with existing game progress.");



		// Cleared only after the data has been handed to SaveLoadControll, so EnergyController
		// does not save its exit time over the loaded one.
		Komunikacija.mozeDisable = false;
	}

	public void Restartuj(){
		Debug.Log("******************** Restartujem Scenu **************************");
		Komunikacija.mozeDisable = false;
		LoaderGoogleGlavna.SetActive (true);
	}
	
	
	// Resets the game state to begin loading from the cloud.
	public void LoadFromCloud() {
		// Runs whether or not Logovan is set. The picker shows one slot and cannot create a new
		// one.
		Debug.Log("Loading game progress from the cloud.");
		
		// Local variable
		mSaving = false;
		
		// show custom manual selection UI with the following params:
		//
		// initial title: "Select saved game to load"
		// allow create new saved game: false
		// allow delete saved game: true
		((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load", 
		                                              /*max games to show=*/1, 
		                                              false, true, SavedGameSelected);
	}
	
	// Allows user to either select or create a new saved game 
	// using the unity guide as a template:
	// https://developers.google.com/games/services/unity/savedgames#showing_saved_games_ui_manual
	private void SaveToCloud(string filename) {
		// Does nothing while signed out.
		if (Logovan) {
			
			Debug.Log("Saving progress to the cloud...");
			
			// Local variable
			mSaving = true;
			if (filename == null) {
				// show custom manual selection UI with the following params:
				//
				// initial title: "Save game progress"
				// allow create new saved game: true
				// allow delete saved game: true
				((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress", 
				                                              /*max games to show=*/4, 
				                                              /*allow create*/true, 
				                                              /*allow delete*/true, SavedGameSelected);
			}
			else {
				
				// Open the saved game using its name.
				((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, 
				                                                           GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork, 
				                                                           ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
			}
		}
	}
	
	public void SavedGameSelected (SelectUIStatus status, ISavedGameMetadata game) {
		
		if (status == SelectUIStatus.SavedGameSelected) {
			
			// handle selected game save
			string filename = game.Filename;

			Debug.Log("opening saved game:  " + game);
			
			// handle selected game
			if (mSaving) {
				// decide for new file name:
				if(filename == null || filename.Length == 0) {
					// Choosing to create a new slot leaves the filename empty, so a name is built
					// from the clock; this only happens when saving.
					filename = "save" + DateTime.Now.ToBinary();	// binarni bi trebao
				}
			}

			// Open the saved game using its name.
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, 
			                                                                                 GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork, 
			                                                                                 ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);

			
		} else {
			// Something went wrong...
			Debug.LogWarning("Error selecting save game: " + status);
		}
	}

	/// <summary>
	/// Copies raw UTF-16 code units, two bytes per char, so "ab" becomes 4 bytes. No encoding
	/// header or length prefix is added.
	/// </summary>
	public byte[] GetBytes(string str)
	{
		byte[] bytes = new byte[str.Length * sizeof(char)];
		System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
		return bytes;
	}

	/// <summary>
	/// Inverse of GetBytes; an odd byte count drops the last byte.
	/// </summary>
	public string GetString(byte[] bytes)
	{
		char[] chars = new char[bytes.Length / sizeof(char)];
		System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
		return new string(chars);
	}
	
	/// <summary>
	/// Conflicts are resolved by longest played time, so the played time written here decides which
	/// copy wins.
	/// </summary>
	public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status == SavedGameRequestStatus.Success) {
			// handle reading or writing of saved game.
			if (mSaving) {
				// Handling Saving.
				byte[] pngCoverImg = null;
				
				Debug.Log("Saving to " + game);

				byte[] playerData = SaveLoadControll.control.GetPlayerData();
				
				string desc = string.Empty;
				if(game.Filename == mAutoSaveName){
					desc = mAutoSaveName + " Level : " + LevelController.level + " at " + DateTime.Now;
				} else {
					desc = "Level : " + LevelController.level + " at " + DateTime.Now;
				}

				// Stored in seconds: 5400 becomes 1 h 30 min.
				float playedTimeSec = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f);
				TimeSpan playedTime = TimeSpan.FromSeconds(playedTimeSec);
				
				
				SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder().
						WithUpdatedPlayedTime(playedTime).WithUpdatedDescription(desc);
				
				if (pngCoverImg != null) {
					Debug.Log(("Save image of len " + pngCoverImg.Length));
					builder = builder.WithUpdatedPngCoverImage(pngCoverImg);
				}
				else {
					Debug.Log("No image avail");
				}
				
				SavedGameMetadataUpdate updatedMetadata = builder.Build();

				((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, playerData, SavedGameWritten);
			} else {
				// Handling Loading
				mAutoSaveName = game.Filename;
				((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
			}
		} else {
			// handle error
			Debug.LogWarning("Error opening game: " + status);
		}
	}
	
	public void SavedGameLoaded (SavedGameRequestStatus status, byte[] data) {
		if (status == SavedGameRequestStatus.Success) {
			// handle processing the byte array
			Debug.Log("SaveGameLoaded, success=" + status);
			// Null data means nothing was stored yet and leaves mozeDisable unchanged.
			ProcessCloudData(data);
		 } else {
			// handle error
			Debug.LogWarning("Error reading game: " + status);
		}
	}
	
	public void SavedGameWritten (SavedGameRequestStatus status, ISavedGameMetadata game) {
		if (status == SavedGameRequestStatus.Success) {
			// handle reading or writing of saved game.

			Debug.Log("Game " + game.Description + " written");

		} else {
			// handle error
			Debug.LogWarning("Error saving game: " + status);
		}
	}
}
