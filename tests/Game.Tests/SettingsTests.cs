/*
 * Each test first calls Scena, which resets static flags and places the settings screen inside an
 * inactive drawer. It then opens the screen with ScreenFlowController.UpaliSettings and presses
 * its buttons with KlikNa2DObjekat or HudScena taps. Results are read from PlayerPrefs,
 * AudioListener.volume, the active state of the checkmark and flag objects, and the host calls
 * listed in AndroidJavaObject.Pozivi. Scena has to run before anything else because it assigns the
 * static settingsScreenController and loaderController instances.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : EngineTest {

	HudScena h;
	SettingsScreenController s;
	Drawer drawer;

	/// <summary>
	/// True when any listed host call has this method name and a first argument equal to arg,
	/// compared as a string, as in Pozvan("CallFAQ", "Engleski").
	/// </summary>
	static bool Pozvan(string metod, string arg) {
		return AndroidJavaObject.Pozivi.Any(p => p.Method == metod && (string)p.Args[0] == arg);
	}

	// The settings screen inside the drawer under the level button (opened by UpaliSettings), its
	// checkmarks and 26 flags, the host bridge, the legal dialog (24) and the tutorial's loader.
	void Scena() {
		h = HudScena.Napravi();
		HudScena.Most();
		// These statics keep their values between tests in the same process, so they are set back
		// to true here; the toggle test then sees each one turned off.
		SettingsScreenController.muzika = true;
		Komunikacija.notifDozvojene = true;
		Komunikacija.moguNotifikacije = true;
		GameObject nivo = new GameObject("LevelHolder");
		nivo.AddComponent<Animator>();
		GameObject drzac = Objekat("DrawerHolder", nivo.transform);
		new GameObject("LevelDugme").transform.SetParent(nivo.transform);
		GameObject drawerGO = Iskljucen("Drawer");
		drawerGO.transform.SetParent(drzac.transform);
		drawer = drawerGO.AddComponent<Drawer>();
		// The legal test expects this input field to be hidden while the legal dialog is open and
		// to be shown again once the dialog is closed.
		drawer.input = new GameObject("input").AddComponent<UnityEngine.UI.InputField>();
		GameObject ekran = Iskljucen("Settings");
		ekran.transform.SetParent(drawerGO.transform);
		ekran.SetActive(true);
		s = ekran.AddComponent<SettingsScreenController>();
		SettingsScreenController.settingsScreenController = s;
		s.checkMuzika = new GameObject("checkMuzika");
		s.checkNotif = new GameObject("checkNotif");
		// The language test expects index 6 of these 26 flags to be active, and index 0 inactive,
		// for the saved value "Arapski".
		s.zastaveDrzava = Enumerable.Range(0, 26).Select(i => new GameObject("zastava" + i)).ToArray();
		s.imeJezika = new GameObject("imeJezika").AddComponent<TextMesh>();
		s.imeJezika.gameObject.AddComponent<MeshRenderer>();
		s.loadDugme = new GameObject("LoadButton");

		LegalAndSuppportDijalog legal = h.Dijalozi[(int)Dialogs2DController.dijalozi.leagalAndSupport].AddComponent<LegalAndSuppportDijalog>();
		// The tests find these buttons by name with GameObject.Find, so the names here must match
		// the names used there.
		foreach (string ime in new[] { "xDugme", "ContactDugme", "PrivacyDugme", "CreditsDugme", "FAQDugme" }) {
			h.Dugme(ime, legal.transform);
		}

		LoaderController.loaderController = Iskljucen<LoaderController>("LoaderController");
		GameObject tutorijal = Iskljucen("LoaderTutorijal");
		Loader loader = tutorijal.AddComponent<Loader>();
		// J29 expects exactly this index, 11, in Engine.RequestedScenes after HowToPlayButton is
		// pressed.
		loader.sceneForLoad = 11;
		loader.loader_bar = new GameObject("loader_bar").transform;
		LoaderController.loaderController.LoaderTutorijal = tutorijal;
	}

	[Fact]
	public void J29_SoundAndNotificationsAreToggledAndHowToPlayReplaysTheTutorial() {
		Scena();
		ScreenFlowController.screenFlowController.UpaliSettings();
		Assert.True(s.gameObject.activeInHierarchy);
		Assert.True(s.checkMuzika.activeSelf);

		// Both toggles start on. After one press each, both preference values read 2, which is the
		// off value; the second test shows that 1 is the on value.
		s.KlikNa2DObjekat("SoundButton");
		s.KlikNa2DObjekat("NotificationButton");
		Assert.Equal(2, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(s.checkMuzika.activeSelf);
		Assert.Equal(2, global::PlayerPrefs.GetInt("NotificationOn"));
		Assert.False(Komunikacija.notifDozvojene);
		Assert.False(s.checkNotif.activeSelf);

		// Opened again with notifications off, the screen has the host clear the pending ones.
		drawer.gameObject.SetActive(false);
		ScreenFlowController.screenFlowController.UpaliSettings();
		Assert.Contains(AndroidJavaObject.Pozivi, p => p.Method == "BrisiSveNotifikacije");

		s.KlikNa2DObjekat("HowToPlayButton");
		// One frame lets the tutorial loader run before RequestedScenes is read.
		Engine.RunFrame();
		Assert.False(Komunikacija.moguNotifikacije);
		Assert.Equal(new[] { 11 }, Engine.RequestedScenes.ToArray());
	}

	[Fact]
	public void TheSavedSettingsAndLanguageAreShownAndTurnedBackOn() {
		Scena();
		// These preferences are written after Scena and before the screen opens, so the open reads
		// them. MuzikaOn 2 has to show sound off, and NotificationOn 1 must not lead to a
		// BrisiSveNotifikacije call.
		global::PlayerPrefs.SetInt("MuzikaOn", 2);
		global::PlayerPrefs.SetInt("NotificationOn", 1);
		global::PlayerPrefs.SetString("jezik", "Arapski");
		ScreenFlowController.screenFlowController.UpaliSettings();
		Assert.False(SettingsScreenController.muzika);
		Assert.False(s.checkMuzika.activeSelf);
		Assert.True(s.zastaveDrzava[6].activeSelf);
		Assert.False(s.zastaveDrzava[0].activeSelf);
		Assert.Equal("العربية", s.imeJezika.text);
		Assert.DoesNotContain(AndroidJavaObject.Pozivi, p => p.Method == "BrisiSveNotifikacije");

		// Starting from the saved off state, one press has to write 1 back and restore the volume
		// to 1.
		s.KlikNa2DObjekat("SoundButton");
		Assert.Equal(1, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(s.checkMuzika.activeSelf);
	}

	[Fact]
	public void LegalAndSupportAsksTheHostForFaqPrivacyCreditsAndGoesBackToSettings() {
		Scena();
		ScreenFlowController.screenFlowController.UpaliSettings();
		s.KlikNa2DObjekat("LegalAndSupportButton");
		Assert.True(h.Dijalozi[(int)Dialogs2DController.dijalozi.leagalAndSupport].activeSelf);
		Assert.False(drawer.input.gameObject.activeSelf);

		h.Tapni(GameObject.Find("FAQDugme"));
		h.Tapni(GameObject.Find("PrivacyDugme"));
		h.Tapni(GameObject.Find("CreditsDugme"));
		// This test sets no jezik preference, and the FAQ call is expected to carry "Engleski" as
		// its argument.
		Assert.True(Pozvan("CallFAQ", "Engleski"));
		Assert.True(Pozvan("RazneFunkcije", "PrivacyPolicy"));
		Assert.True(Pozvan("RazneFunkcije", "Credits"));

		// Closing with xDugme has to hide the dialog and bring back both the drawer's input field
		// and the settings screen.
		h.Tapni(GameObject.Find("xDugme"));
		Assert.False(h.Dijalozi[(int)Dialogs2DController.dijalozi.leagalAndSupport].activeSelf);
		Assert.True(drawer.input.gameObject.activeSelf);
		Assert.True(s.gameObject.activeInHierarchy);
		Assert.Empty(Engine.Exceptions);
	}
}
