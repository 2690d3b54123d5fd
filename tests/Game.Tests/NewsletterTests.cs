/*
 * Exercises the subscribe form against a local HTTP server, which the test points the game at
 * through the GAME_WWW_BASE environment variable. The constructor wires EmailSubscription to fresh
 * fields, error marks and a Send button; PokreniServer finds a free port and starts StandInServer
 * on it; Posalji fills the fields, taps Send and pumps frames while the loader shows. Each test
 * clears GAME_WWW_BASE in finally, so a failed assert does not leave later tests aimed at a closed
 * port.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Server;

public class NewsletterTests : HudEkranTest {

	readonly EmailSubscription forma;

	// The subscribe screen: its two fields, their error marks, the loader and the Send button.
	public NewsletterTests() {
		GameObject ekran = Iskljucen("SubscribeEkran");
		forma = ekran.AddComponent<EmailSubscription>();
		forma.loader = new GameObject("loader");
		forma.nameField = Polje("NameField");
		forma.emailField = Polje("EmailField");
		forma.errorName = new GameObject("errorName");
		forma.errorEmail = new GameObject("errorEmail");
		forma.panel = new GameObject("panel").transform;
		forma.forma = new GameObject("forma").transform;
		forma.introTekst = new GameObject("introTekst");
		Dugme("SendDugme", ekran);
		global::Komunikacija.ImaNet = true;
	}

	static InputField Polje(string ime) {
		InputField polje = new GameObject(ime).AddComponent<InputField>();
		polje.placeholder = new GameObject(ime + "Placeholder").AddComponent<Text>();
		return polje;
	}

	// The stand-in server on a free loopback port, which the game's requests are sent to.
	static StandInServer.Pokrenut PokreniServer() {
		// Binding port 0 makes the OS pick a free loopback port, which is read back and released
		// so StandInServer.Start can bind it.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		Environment.SetEnvironmentVariable("GAME_WWW_BASE", "http://127.0.0.1:" + port);
		return StandInServer.Start(port);
	}

	void Posalji(string ime, string email) {
		forma.nameField.text = ime;
		forma.emailField.text = email;
		forma.gameObject.SetActive(true);
		Engine.RunFrame();
		Tapni("SendDugme");
		// The reply comes in real time, not in engine frames, so this polls up to 500 × 10 ms,
		// about 5 s, and stops once the loader is hidden.
		for (int i = 0; i < 500 && forma.loader.activeSelf; i++) {
			Thread.Sleep(10);
			Engine.RunFrame();
		}
	}

	[Fact]
	public void J33_SubscribingAddsAHundredCoins() {
		// With jezik set to Francuski, the subscriber is expected on LIST_ID_FRENCH, and the coins
		// go from 50 to 150.
		global::PlayerPrefs.SetString("jezik", "Francuski");
		CoinsDiamondsController.PostaviBrojCoina(50);
		using (StandInServer.Pokrenut server = PokreniServer()) {
			try {
				Posalji("Ana", "ana@example.com");

				Assert.Equal(150, CoinsDiamondsController.VratiBrojCoina());
				Assert.Equal(new[] { new Pretplatnik("Ana", "ana@example.com", "MyTalkingDog2", "LIST_ID_FRENCH") }, server.Pretplatnici("LIST_ID_FRENCH").ToArray());
				Assert.False(forma.loader.activeSelf);
				Assert.True(Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.subscribe].activeSelf);
				Assert.Empty(Engine.Exceptions);
			} finally {
				Environment.SetEnvironmentVariable("GAME_WWW_BASE", null);
			}
		}
	}

	[Fact]
	public void AMalformedEmailOrADigitsOnlyNameIsRefusedBeforeSending() {
		CoinsDiamondsController.PostaviBrojCoina(50);
		using (StandInServer.Pokrenut server = PokreniServer()) {
			try {
				// ana@example has no dot in its domain, so only the email mark is expected; the
				// all-digit name 123 then raises the name mark, and nothing reaches the server.
				Posalji("Ana", "ana@example");
				Assert.True(forma.errorEmail.activeSelf);
				Assert.False(forma.errorName.activeSelf);

				Posalji("123", "ana@example.com");
				Assert.True(forma.errorName.activeSelf);

				Assert.Equal(50, CoinsDiamondsController.VratiBrojCoina());
				Assert.Empty(server.Pretplatnici("LIST_ID_ENGLISH"));
			} finally {
				Environment.SetEnvironmentVariable("GAME_WWW_BASE", null);
			}
		}
	}

	[Fact]
	public void WithTheServerDownOrNoNetNoCoinsAreAdded() {
		CoinsDiamondsController.PostaviBrojCoina(50);
		// The server is disposed at once, so the request goes to a closed port and the form is
		// expected to come back usable with no coins paid.
		StandInServer.Pokrenut server = PokreniServer();
		server.Dispose();
		try {
			Posalji("Ana", "ana@example.com");
			Assert.False(forma.loader.activeSelf);
			Assert.True(forma.nameField.enabled);
			Assert.Equal(50, CoinsDiamondsController.VratiBrojCoina());
			Assert.False(Dijalozi.dijaloziSvi[(int)Dialogs2DController.dijalozi.subscribe].activeSelf);

			// Host calls are reset and ImaNet turned off; the form is switched off so Posalji's
			// SetActive(true) enables it again, and the only expected effect is a ToastujPoruku
			// call with nemanet.
			KomunikacijaSaStarta();
			global::Komunikacija.ImaNet = false;
			forma.gameObject.SetActive(false);
			Posalji("Ana", "ana@example.com");
			Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "ToastujPoruku" && (string)p.Args[0] == "nemanet");
			Assert.Equal(50, CoinsDiamondsController.VratiBrojCoina());
		} finally {
			Environment.SetEnvironmentVariable("GAME_WWW_BASE", null);
			// ImaNet is static, so it is set back to true for later tests.
			global::Komunikacija.ImaNet = true;
		}
	}
}
