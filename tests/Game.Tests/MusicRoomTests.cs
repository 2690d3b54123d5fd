/*
 * Drives the piano room, entered from the living room through ScenaZaSobe, and checks what it pays
 * and plays over engine time. UdjiUKlavirSobuIzDnevne builds both rooms, places the back and entry
 * buttons, switches room 0 on in 2D and 3D and runs one frame before the tap, so each test starts
 * inside the room with a song playing. The tests then step time around the 15 s payout mark and
 * read coins, energy and which entry of s.muzika.pesmeAudio is playing.
 */
using UnityEngine;
using Xunit;

public class MusicRoomTests : EngineTest {

	ScenaZaSobe s;
	GameObject nazad;

	/// <summary>
	/// Both rooms are built before the buttons are parented to them, and the frame runs after room
	/// 0 is switched on but before the tap, so KlikNaHud hits a live scene.
	/// </summary>
	void UdjiUKlavirSobuIzDnevne() {
		s = ScenaZaSobe.Napravi();
		s.DnevnaSoba();
		s.KlavirSoba();
		nazad = Dugme("BackDugme", new Vector3(98f, 4f, 0f), s.muzika.transform);
		GameObject klavirDugme = Dugme("KlavirSobaDugme", new Vector3(101.5f, 4f, 0f), s.dnevna.transform);
		s.sobe2D[0].SetActive(true);
		s.sobe3D[0].SetActive(true);
		Engine.RunFrame();
		s.KlikNaHud(klavirDugme);
	}

	[Fact]
	public void J17_TheMusicRoomPaysFiveCoinsEveryFifteenSecondsAndThePianoRoomTenEnergyOnLeaving() {
		CoinsDiamondsController.PostaviBrojCoina(1000);
		UdjiUKlavirSobuIzDnevne();
		Assert.True(s.sobe2D[9].activeSelf);
		Assert.True(s.sobe3D[5].activeSelf);
		Assert.False(s.sobe2D[0].activeSelf);
		Assert.Single(System.Array.FindAll(s.muzika.pesmeAudio, a => a.isPlaying));

		// Taking 60 off first leaves room for the +10 on leaving, which the last test shows is
		// held at 100.
		s.energija.SmanjiEnergijuDnevna(60);
		int energija = s.energija.VratiEnergijuDnevna();
		// 14.5 s then 1.5 s more straddles the 15 s mark: no coins at 14.5 s, +5 at 16 s, and +5
		// again by 31 s.
		Engine.RunSeconds(14.5f);
		Assert.Equal(1000, CoinsDiamondsController.VratiBrojCoina());
		Engine.RunSeconds(1.5f);
		Assert.Equal(1005, CoinsDiamondsController.VratiBrojCoina());
		Engine.RunSeconds(15f);
		Assert.Equal(1010, CoinsDiamondsController.VratiBrojCoina());

		s.KlikNaHud(nazad);
		Assert.True(s.sobe2D[0].activeSelf);
		Assert.False(s.sobe3D[5].activeSelf);
		Assert.Equal(energija + 10, s.energija.VratiEnergijuDnevna());
		Assert.All(s.muzika.pesmeAudio, a => Assert.False(a.isPlaying));
		Engine.RunSeconds(20f);
		Assert.Equal(1010, CoinsDiamondsController.VratiBrojCoina());
		Assert.Empty(Engine.Exceptions);
	}

	/// <summary>
	/// Index of the first playing song, or -1 when none plays, as Array.FindIndex returns.
	/// </summary>
	int Pesma() {
		return System.Array.FindIndex(s.muzika.pesmeAudio, a => a.isPlaying);
	}

	[Fact]
	public void SongsFollowOneAnotherAndTheButtonsWrapStopMuteAndGoBack() {
		CoinsDiamondsController.PostaviBrojCoina(50);
		UdjiUKlavirSobuIzDnevne();
		int prva = Pesma();
		// 60.2 s covers one song change, expected as the next index modulo the five songs, and
		// three 15 s payouts: 50 + 3 × 5 = 65.
		Engine.RunSeconds(60.2f);
		Assert.Equal((prva + 1) % 5, Pesma());
		Assert.Equal(50 + 3 * 5, CoinsDiamondsController.VratiBrojCoina());

		Transform t = s.muzika.transform;
		GameObject sledeca = Dugme("NextDugme", new Vector3(101f, -4f, 0f), t);
		GameObject mute = Dugme("MuteDugme", new Vector3(102f, -4f, 0f), t);
		GameObject pesma4 = Dugme("PesmaDugme4", new Vector3(100f, 2f, 0f), t);
		// A tap on the song playing would stop it.
		if (Pesma() == 4) {
			s.KlikNaHud(sledeca);
		}
		s.KlikNaHud(pesma4);
		Assert.Equal(4, Pesma());
		s.KlikNaHud(sledeca);
		Assert.Equal(0, Pesma());

		s.KlikNaHud(s.muzika.stopDugme);
		Assert.Equal(-1, Pesma());
		Assert.Equal(55, s.animacije.getTrenutnaAnimacija());
		Assert.True(s.muzika.playDugme.activeSelf);
		s.KlikNaHud(s.muzika.playDugme);
		Assert.Equal(0, Pesma());

		s.KlikNaHud(mute);
		Assert.Equal(2, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		s.KlikNaHud(mute);
		Assert.Equal(1, global::PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);

		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(s.sobe2D[0].activeSelf);
	}

	[Fact]
	public void LeavingBeforeFifteenSecondsPaysNoCoinsAndThePianoRoomsEnergyStopsAtAHundred() {
		CoinsDiamondsController.PostaviBrojCoina(50);
		UdjiUKlavirSobuIzDnevne();
		// With only 5 taken off, the +10 on leaving is expected to stop at 100, and 14 s is short
		// of the first 15 s payout.
		s.energija.SmanjiEnergijuDnevna(5);
		Engine.RunSeconds(14f);
		s.KlikNaHud(nazad);
		Engine.RunSeconds(20f);
		Assert.Equal(50, CoinsDiamondsController.VratiBrojCoina());
		Assert.Equal(100, s.energija.VratiEnergijuDnevna());
	}
}
