// Stand-in for Google Play Games (GooglePlayGames, .BasicApi, .BasicApi.SavedGame): a local sign-in and
// saved-games service. PlayGamesPlatform.Activate() makes it Social.Active; Authenticate signs the local
// player in, SignOut ends it. Saved games are files under Application.persistentDataPath/PlayGamesSaves
// (<name>.bin the data, <name>.meta the description). Achievements, scores and the
// Show*UI calls are recorded in public static lists (Napredak, Koraci, Rezultati, PrikazaniEkrani).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames.BasicApi {

	public enum DataSource {
		ReadCacheOrNetwork,
		ReadNetworkOnly
	}

	// Saved games are always on in the stand-in: the configuration holds nothing.
	public class PlayGamesClientConfiguration {

		public class Builder {
			readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();

			/// <summary>
			/// Returns the builder and changes nothing. In the Google Play Games plugin this
			/// switches saved games on; here they work without it.
			/// </summary>
			public Builder EnableSavedGames() {
				return this;
			}

			public PlayGamesClientConfiguration Build() {
				return config;
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {

	public enum ConflictResolutionStrategy {
		UseLongestPlaytime
	}

	public enum SavedGameRequestStatus {
		Success = 1,
		AuthenticationError = -3
	}

	public enum SelectUIStatus {
		SavedGameSelected = 1,
		UserClosedUI = 2,
		AuthenticationError = -3
	}

	public interface ISavedGameMetadata {
		string Filename { get; }
		string Description { get; }
	}

	public class SavedGameMetadataUpdate {

		internal string description;

		public class Builder {
			readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

			public Builder WithUpdatedDescription(string description) {
				update.description = description;
				return this;
			}

			/// <summary>
			/// The played time is dropped here, unlike the plugin, which commits it with the saved
			/// game's metadata.
			/// </summary>
			public Builder WithUpdatedPlayedTime(TimeSpan playedTime) {
				return this;
			}

			/// <summary>
			/// The cover image is dropped here, unlike the plugin, which sends it with the commit.
			/// </summary>
			public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage) {
				return this;
			}

			public SavedGameMetadataUpdate Build() {
				return update;
			}
		}
	}

	public interface ISavedGameClient {
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
	}

	// One saved game as read from its files (or a new, not yet written one).
	class SavedGameMetadata : ISavedGameMetadata {
		public string Filename { get; internal set; }
		public string Description { get; internal set; }
	}

	// The saved games of the signed-in player, kept as files on this machine.
	class LocalSavedGameClient : ISavedGameClient {

		readonly ILocalUser player;

		internal LocalSavedGameClient(ILocalUser player) {
			this.player = player;
		}

		static string Folder { get { return Path.Combine(Application.persistentDataPath, "PlayGamesSaves"); } }

		bool SignedIn { get { return player.authenticated; } }

		static SavedGameMetadata Read(string filename) {
			SavedGameMetadata m = new SavedGameMetadata { Filename = filename, Description = string.Empty };
			string meta = Path.Combine(Folder, filename + ".meta");
			if (File.Exists(meta)) {
				m.Description = File.ReadAllText(meta);
			}
			return m;
		}

		static List<string> Names() {
			if (!Directory.Exists(Folder)) {
				return new List<string>();
			}
			return Directory.GetFiles(Folder, "*.bin").OrderByDescending(f => File.GetLastWriteTimeUtc(f)).Select(Path.GetFileNameWithoutExtension).ToList();
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
			if (!SignedIn) {
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			callback(SavedGameRequestStatus.Success, Read(filename));
		}

		// A saved game opened but never written has no data: the callback gets null.
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback) {
			if (!SignedIn) {
				completedCallback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			string file = Path.Combine(Folder, metadata.Filename + ".bin");
			completedCallback(SavedGameRequestStatus.Success, File.Exists(file) ? File.ReadAllBytes(file) : null);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
			if (!SignedIn) {
				callback(SavedGameRequestStatus.AuthenticationError, null);
				return;
			}
			SavedGameMetadata m = Read(metadata.Filename);
			if (updateForMetadata.description != null) {
				m.Description = updateForMetadata.description;
			}
			Directory.CreateDirectory(Folder);
			File.WriteAllText(Path.Combine(Folder, m.Filename + ".meta"), m.Description);
			File.WriteAllBytes(Path.Combine(Folder, m.Filename + ".bin"), updatedBinaryData);
			callback(SavedGameRequestStatus.Success, m);
		}

		// Newest first.
		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback) {
			if (!SignedIn) {
				callback(SavedGameRequestStatus.AuthenticationError, new List<ISavedGameMetadata>());
				return;
			}
			callback(SavedGameRequestStatus.Success, Names().Select(n => (ISavedGameMetadata)Read(n)).ToList());
		}

		// Answers as a player who picks the newest saved game; with none, one who picks "new saved
		// game" (an empty Filename) when the UI offers it, else one who closes the UI.
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback) {
			PlayGamesPlatform.PrikazaniEkrani.Add("SelectSavedGameUI:" + uiTitle);
			if (!SignedIn) {
				callback(SelectUIStatus.AuthenticationError, null);
				return;
			}
			List<string> names = Names();
			if (names.Count > 0) {
				callback(SelectUIStatus.SavedGameSelected, Read(names[0]));
			} else if (showCreateSaveUI) {
				callback(SelectUIStatus.SavedGameSelected, new SavedGameMetadata { Filename = string.Empty, Description = string.Empty });
			} else {
				callback(SelectUIStatus.UserClosedUI, null);
			}
		}
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform {

		// An achievement's progress as reported (ReportProgress): 100.0 unlocks it.
		public sealed record ProgresDostignuca(string Id, double Progress);
		// Steps added to an incremental achievement (IncrementAchievement).
		public sealed record KoraciDostignuca(string Id, int Steps);
		// A score sent to a leaderboard (ReportScore).
		public sealed record Rezultat(string Leaderboard, long Score);

		public static readonly List<ProgresDostignuca> Napredak = new List<ProgresDostignuca>();
		public static readonly List<KoraciDostignuca> Koraci = new List<KoraciDostignuca>();
		public static readonly List<Rezultat> Rezultati = new List<Rezultat>();
		// "AchievementsUI", "LeaderboardUI:<id>", "SelectSavedGameUI:<title>", in call order.
		public static readonly List<string> PrikazaniEkrani = new List<string>();

		static PlayGamesPlatform instance;

		static PlayGamesPlatform() {
			Engine.OnReset(() => {
				instance = null;
				DebugLogEnabled = false;
				Napredak.Clear();
				Koraci.Clear();
				Rezultati.Clear();
				PrikazaniEkrani.Clear();
			});
		}

		public static bool DebugLogEnabled { get; set; }

		/// <summary>
		/// Does nothing here. The plugin keeps this configuration for the instance it builds.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) {
		}

		public static PlayGamesPlatform Activate() {
			if (instance == null) {
				instance = new PlayGamesPlatform();
			}
			Social.Active = instance;
			return instance;
		}

		readonly LocalPlayer player;
		readonly LocalSavedGameClient savedGames;

		PlayGamesPlatform() {
			player = new LocalPlayer();
			savedGames = new LocalSavedGameClient(player);
		}

		public ILocalUser localUser { get { return player; } }

		public ISavedGameClient SavedGame { get { return savedGames; } }

		public void SignOut() {
			player.authenticated = false;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (player.authenticated) {
				Napredak.Add(new ProgresDostignuca(achievementID, progress));
			}
			callback(player.authenticated);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			if (player.authenticated) {
				Koraci.Add(new KoraciDostignuca(achievementID, steps));
			}
			callback(player.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (player.authenticated) {
				Rezultati.Add(new Rezultat(board, score));
			}
			callback(player.authenticated);
		}

		/// <summary>
		/// Only records the call; the plugin shows its achievements screen.
		/// </summary>
		public void ShowAchievementsUI() {
			PrikazaniEkrani.Add("AchievementsUI");
		}

		public void ShowLeaderboardUI(string leaderboardId) {
			PrikazaniEkrani.Add("LeaderboardUI:" + leaderboardId);
		}

		// The local player: signing in always succeeds.
		class LocalPlayer : ILocalUser {
			public bool authenticated { get; internal set; }

			/// <summary>
			/// Succeeds at once with no sign-in screen, unlike the plugin, whose sign-in can fail
			/// or be cancelled.
			/// </summary>
			public void Authenticate(Action<bool> callback) {
				authenticated = true;
				callback(true);
			}
		}
	}
}
