/*
 * Checks how the four need levels are restored from PlayerPrefs after time away, fall while the
 * game runs, and are written back, with reminders, on pause or quit. Sacuvano seeds the saved
 * levels, the sleeping flag and an exit time sekundiOdsutan seconds in the past, and
 * GlavnaScena.Napravi loads them on the first frame. Nivoi reads the levels in the order living
 * room, kitchen, bathroom, sleep, and ZakazaniPodsetnici collects the reminder ids passed to
 * NotifikacijaStandardna, sorted so the order of scheduling does not matter.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NeedsTests : EngineTest {

	public NeedsTests() {
		ScenaZaSobe.NovoPokretanje();
		Komunikacija.prikaziSpecial = false;
	}

	static void Sacuvano(int dnevna, int kuhinja, int kupatilo, int spavanje, double sekundiOdsutan, bool spava) {
		global::PlayerPrefs.SetInt("EnergijaSobaIgra", dnevna);
		global::PlayerPrefs.SetInt("EnergijaKuhinja", kuhinja);
		global::PlayerPrefs.SetInt("EnergijaKupatilo", kupatilo);
		global::PlayerPrefs.SetInt("EnergijaSpavacaSoba", spavanje);
		global::PlayerPrefs.SetString("OstavljenDaSpava", spava ? "da" : "ne");
		global::PlayerPrefs.SetString("PrvuiPutPodesiVreme", "sss");
		// The exit time is saved as DateTime.ToBinary text; 210 s at 20 s a unit gives 10 units
		// lost, 210 / 20 = 10.5 rounded down, so 50 becomes 40.
		global::PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddSeconds(-sekundiOdsutan).ToBinary().ToString());
	}

	static int[] Nivoi(EnergyController e) {
		return new[] { e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuKupatilo(), e.VratiEnergijuSpavaca() };
	}

	static int[] ZakazaniPodsetnici() {
		return AndroidJavaObject.Pozivi.Where(p => p.Method == "NotifikacijaStandardna").Select(p => (int)p.Args[1]).OrderBy(i => i).ToArray();
	}

	[Fact]
	public void J8_NeedsFallOverTheTimeAwayAndEachSecondAndAreSavedWithRemindersOnPause() {
		Sacuvano(50, 60, 40, 70, 210, false);
		GlavnaScena g = GlavnaScena.Napravi(true);
		Engine.RunFrame();

		// 210 s away at 20 s a unit.
		Assert.Equal(new[] { 40, 50, 30, 60 }, Nivoi(g.energija));

		// 20.5 s is just over one 20 s tick, so each level drops by exactly one.
		Engine.RunSeconds(20.5f);
		Assert.Equal(new[] { 39, 49, 29, 59 }, Nivoi(g.energija));

		Engine.ApplicationPause(true);

		Assert.Equal(39, global::PlayerPrefs.GetInt("EnergijaSobaIgra"));
		Assert.Equal(49, global::PlayerPrefs.GetInt("EnergijaKuhinja"));
		Assert.Equal(29, global::PlayerPrefs.GetInt("EnergijaKupatilo"));
		Assert.Equal(59, global::PlayerPrefs.GetInt("EnergijaSpavacaSoba"));
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		// The most urgent need (the teeth, at 0 after the time away), in seven days, at nine in
		// the evening and the three holidays.
		Assert.Equal(new[] { 102, 107, 109, 110, 111, 112 }, ZakazaniPodsetnici());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ASleepingPetRestsWhileAwayAndWakesWhenSleepIsFull() {
		// 600 s away is 30 units: the living room falls from 50 to 20, while sleep, with the pet
		// left sleeping, fills to 100.
		Sacuvano(50, 60, 40, 70, 600, true);
		GlavnaScena g = GlavnaScena.Napravi(true);
		Engine.RunFrame();

		Assert.Equal(3, g.Soba2D());
		Assert.Equal(100, g.energija.VratiEnergijuSpavaca());
		Assert.Equal(20, g.energija.VratiEnergijuDnevna());

		// The pet slept to full while the game was closed: it is woken at the latest by the next
		// rise of sleep.
		Engine.RunSeconds(20.5f);
		Assert.False(BedRoom2DController.spavaAvatar);
		Assert.Equal("ne", global::PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void QuittingSavesAndSchedulesOnlyWhenRemindersAreAllowed() {
		Sacuvano(50, 60, 40, 70, 0, false);
		GlavnaScena g = GlavnaScena.Napravi(true);
		Engine.RunFrame();
		Komunikacija.notifDozvojene = false;

		// Reminders are turned off just before quitting, so the expected result is a save with no
		// NotifikacijaStandardna calls.
		g.energija.IzlaziIzIgreSigurno();

		Assert.True(Application.QuitRequested);
		Assert.Empty(ZakazaniPodsetnici());
		Assert.Equal(60, global::PlayerPrefs.GetInt("EnergijaKuhinja"));
		// Reading 60 again after Engine.Reset(DataFolder) shows that the saved value outlives the
		// reset.
		Engine.Reset(DataFolder);
		Assert.Equal(60, global::PlayerPrefs.GetInt("EnergijaKuhinja"));
	}
}
