/*
 * Checks how jsonTest on the first scene's bridge downloads the mini games list and its icons into
 * PlayerPrefs and files, and how the list's update number reaches the update flag, the update
 * notice and the forced-update screen. ListServer starts a local HTTP server on a free loopback
 * port and points GAME_WWW_BASE at it, putting the earlier value back on Dispose, so requests are
 * made inside its using block. Downloads finish off the main thread, so CekajDo runs frames until
 * a saved key or file appears.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class MiniGamesListTests : MiniGameTestsBase {

	// The stand-in list server on a free loopback port, with the game's requests sent to it.
	sealed class ListServer : IDisposable {
		/// <summary>
		/// The earlier value, possibly null, put back on Dispose.
		/// </summary>
		readonly string stara = Environment.GetEnvironmentVariable("GAME_WWW_BASE");
		readonly Server.StandInServer.Pokrenut server;

		public ListServer() {
			// Port 0 lets the system pick a free port; the listener is stopped at once so the
			// server can bind that port.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			server = Server.StandInServer.Start(port);
			Environment.SetEnvironmentVariable("GAME_WWW_BASE", "http://127.0.0.1:" + port);
		}

		public void Dispose() {
			// Setting null removes the variable again when it was unset before.
			Environment.SetEnvironmentVariable("GAME_WWW_BASE", stara);
			server.Dispose();
		}
	}

	// jsonTest as it sits on Komunikacija in the first scene, with the game's name set as there.
	static jsonTest Lista(string igra) {
		GameObject go = new GameObject("Komunikacija");
		go.SetActive(false);
		jsonTest lista = go.AddComponent<jsonTest>();
		lista.gameName = igra;
		go.SetActive(true);
		return lista;
	}

	// Frames, with the downloads finishing on their own threads in between (at most 10 s).
	static void CekajDo(Func<bool> uslov) {
		// 500 frames with 20 ms sleeps bound the wait near 10 s; the last assert fails the test if
		// the condition never holds.
		for (int i = 0; i < 500 && !uslov(); i++) {
			Engine.RunFrame();
			Thread.Sleep(20);
		}
		Assert.True(uslov());
	}

	string Ikona(int i) {
		return Path.Combine(Application.persistentDataPath, "IconMiniGames", "Photo" + i + ".png");
	}

	[Fact]
	public void J40_TheListIsSavedWithItsIconsAndTheUpdateNoticeIsRaisedOnce() {
		using (new ListServer()) {
			Komunikacija.updateDostupan = false;
			jsonTest lista = Lista("ChristmasPet");
			// versionMiniGames is the key waited on as the sign that the list has been saved.
			CekajDo(() => global::PlayerPrefs.HasKey("versionMiniGames"));

			Assert.Equal(3, global::PlayerPrefs.GetInt("NumOfGames"));
			Assert.Equal("Snake", global::PlayerPrefs.GetString("GameNames00"));
			Assert.Equal("Smash", global::PlayerPrefs.GetString("GameNames10"));
			Assert.Equal("انتبه", global::PlayerPrefs.GetString("GameNames26"));
			Assert.Equal("mini", global::PlayerPrefs.GetString("GamesType2"));
			Assert.Equal("watchout", global::PlayerPrefs.GetString("GamesKey2"));
			Assert.Equal(1, global::PlayerPrefs.GetInt("versionMiniGames"));
			Assert.True(File.Exists(Ikona(0)) && File.Exists(Ikona(2)));
			// The list's update number 5 is stored and raises updateDostupan.
			Assert.Equal(5, global::PlayerPrefs.GetInt("dostupanUpdate"));
			Assert.True(Komunikacija.updateDostupan);

			// The menu's reload fetches the icons again; the same update number raises nothing.
			Komunikacija.updateDostupan = false;
			// The icon folder is deleted, so only a new download can bring Photo2 back.
			Directory.Delete(Path.GetDirectoryName(Ikona(0)), true);
			lista.UcitajMiniIgre();
			CekajDo(() => File.Exists(Ikona(2)));
			Assert.False(Komunikacija.updateDostupan);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AGameNotInTheListKeepsItsGamesButTheFirstEntrysUpdateCounts() {
		using (new ListServer()) {
			// The count of 7 must survive, since the list has nothing for this game, yet the
			// update flag still rises.
			global::PlayerPrefs.SetInt("NumOfGames", 7);
			Komunikacija.updateDostupan = false;
			Lista("OtherGame");
			CekajDo(() => global::PlayerPrefs.HasKey("versionMiniGames"));

			Assert.Equal(7, global::PlayerPrefs.GetInt("NumOfGames"));
			Assert.False(global::PlayerPrefs.HasKey("GameNames00"));
			Assert.False(File.Exists(Ikona(0)));
			Assert.True(Komunikacija.updateDostupan);
		}
	}

	[Fact]
	public void AnInstalledVersionBelowTheListsShowsTheForcedUpdateOnTheFirstEntryAndItsButtonGoesToTheHost() {
		string stara = Environment.GetEnvironmentVariable("GAME_APP_VERSION");
		try {
			// The list says update 5: installed 5 is up to date, installed 3 must update.
			GlavnaScena g = null;
			// Installed 5 matches the list's update number and opens the scene; installed 3 is
			// below it and shows the forced update.
			foreach (int verzija in new[] { 5, 3 }) {
				// Each pass starts from a reset engine, statics and prefs, so the second start
				// does not see the first one's state.
				Engine.Reset(DataFolder);
				StaticiNovogPokretanja();
				global::PlayerPrefs.DeleteAll();
				Environment.SetEnvironmentVariable("GAME_APP_VERSION", verzija.ToString());
				using (new ListServer()) {
					PrvaScena.Napravi();
					CekajDo(() => global::PlayerPrefs.HasKey("versionMiniGames"));
				}
				// The server is closed before GlavnaScena is built.
				g = GlavnaScena.Napravi();
				Assert.Equal(verzija == 3, g.zaUpdate.gameObject.activeSelf);
				Assert.Equal(verzija == 5, g.celaScena.activeSelf);
			}

			// g is the version-3 scene the loop leaves; its OK asks the host for RateUS and shows
			// the scene.
			Tapni(g.zaUpdate.HudCamera, GameObject.Find("OkDugme"));
			Assert.Equal(new[] { "RateUS" }, HostPozivi("RazneFunkcije"));
			Assert.False(g.zaUpdate.gameObject.activeSelf);
			Assert.True(g.celaScena.activeSelf);
			// A later entry in the same run goes straight to the scene.
			Assert.True(GlavnaScena.Napravi().celaScena.activeSelf);
			Assert.Empty(Engine.Exceptions);
		} finally {
			Environment.SetEnvironmentVariable("GAME_APP_VERSION", stara);
		}
	}

	[Fact]
	public void TheUpdateNoticeSendsThePlayerToTheStoreAndCloses() {
		Most();
		Camera hud = Kamera("HudCamera", false);
		Scene2dController.scene2DController = Napravi<Scene2dController>("Scene2dController", false);
		Scene2dController.scene2DController.HudCamera = hud;
		Scene3dController.scene3dController = Napravi<Scene3dController>("Scene3dController", false);
		Scene3dController.scene3dController.sve3D = new GameObject("sve3D");
		Scene3dController.scene3dController.sve3D.SetActive(false);
		Dialogs2DController d = Napravi<Dialogs2DController>("Dialogs2DController", false);
		d.dijaloziSvi = new GameObject[32];
		for (int i = 0; i < d.dijaloziSvi.Length; i++) {
			d.dijaloziSvi[i] = new GameObject("Dijalog" + i);
			d.dijaloziSvi[i].SetActive(false);
		}
		Dialogs2DController.dialogs2DController = d;
		// The notice is the dialog at the UpdateDostupan index of the 32 dialogs.
		GameObject dijalog = d.dijaloziSvi[(int)Dialogs2DController.dijalozi.UpdateDostupan];
		// Popuni gives the notice its unset engine references, the Animator read below among them.
		SoftwareCheck obavestenje = Popuni(dijalog.AddComponent<SoftwareCheck>());
		GameObject dugme = Dugme("DugmeUpdateGame", 0f, 0f);
		dugme.transform.SetParent(dijalog.transform);

		dijalog.SetActive(true);
		Assert.True(obavestenje.dijalogSlideAnim.GetBool("DijalogSpusten"));
		Tapni(hud, dugme);
		Assert.Contains("RateUS", HostPozivi("RazneFunkcije"));
		Assert.False(obavestenje.dijalogSlideAnim.GetBool("DijalogSpusten"));
		// After 1.1 s the slid-up dialog's object is off.
		Engine.RunSeconds(1.1f);
		Assert.False(dijalog.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}
}
