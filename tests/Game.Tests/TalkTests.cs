/*
 * Checks the listening pet in the living room. A prepared buffer of microphone samples is fed in,
 * and the tests see recording start on the voice, the recorded clip played back at pitch 1.5 and
 * missions 2 and 58 fulfilled. They also see listening close on silence or on a tap.
 */
using UnityEngine;
using Xunit;

public class TalkTests : EngineTest {

	const int frekvencija = 44100;

	/// <summary>What the microphone hears: silence, then a voice from od to doo seconds.</summary>
	static float[] Glas(float od, float doo) {
		// Ten seconds of samples at 44100 Hz. Only od to doo is non-zero, a sine of amplitude 0.3;
		// for example, Glas(0.5f, 1.5f) fills samples 22050 to 66149.
		float[] uzorci = new float[10 * frekvencija];
		for (int i = (int)(od * frekvencija); i < (int)(doo * frekvencija); i++) {
			uzorci[i] = 0.3f * Mathf.Sin(i * 0.05f);
		}
		return uzorci;
	}

	ScenaZaSobe UdjiUDnevnuSaUhom() {
		ScenaZaSobe s = ScenaZaSobe.Napravi();
		s.DnevnaSoba();
		s.Uho();
		s.Misija(2);
		s.Misija(58);
		// Turning on the first 2D room after the ear and both missions are set up makes the room
		// wake with all of them in place.
		s.sobe2D[0].SetActive(true);
		Engine.RunFrame();
		return s;
	}

	[Fact]
	public void J18_ThePetListensRecordsWhatWasSaidAndRepeatsItHigher() {
		Microphone.SetSamples(Glas(0.5f, 1.5f));
		ScenaZaSobe s = UdjiUDnevnuSaUhom();
		Assert.True(s.objekatZaSlushanje.activeSelf);

		Engine.RunSeconds(1f);
		Assert.True(slusanjeIsmaranje.snima);
		Assert.True(Microphone.IsRecording(null));

		Engine.RunSeconds(2f);
		AudioSource izvor = s.mikrofon.izvor;
		Assert.False(Microphone.IsRecording(null));
		Assert.True(izvor.isPlaying);
		Assert.Equal(1.5f, izvor.pitch);
		// From the first loud window (about 0.5 s) to a second of silence after the voice.
		Assert.InRange(izvor.clip.length, 1.9f, 2.2f);
		Assert.True(s.objekatZaSlushanje.activeSelf);
		Assert.False(s.Ispunjena(2));

		// Playback at pitch 1.5 lasts the clip length divided by 1.5; the extra 0.1 s lets the end
		// of playback be handled.
		Engine.RunSeconds(izvor.clip.length / 1.5f + 0.1f);
		Assert.False(s.objekatZaSlushanje.activeSelf);
		Assert.True(s.Ispunjena(2));
		Assert.True(s.Ispunjena(58));
		Assert.Equal(0, s.animacije.getTrenutnaAnimacija());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void InSilenceTheListeningClosesAfterThreeSecondsWithNothingRecorded() {
		ScenaZaSobe s = UdjiUDnevnuSaUhom();
		Engine.RunSeconds(2.9f);
		Assert.True(s.objekatZaSlushanje.activeSelf);
		Engine.RunSeconds(0.2f);
		Assert.False(s.objekatZaSlushanje.activeSelf);
		Assert.False(slusanjeIsmaranje.snima);
		Assert.False(Microphone.IsRecording(null));
		Assert.Null(s.mikrofon.izvor.clip);
		Assert.False(s.Ispunjena(2));
	}

	[Fact]
	public void ATapInTheRoomStopsTheListeningAndASleepingPetDoesNotListen() {
		ScenaZaSobe s = UdjiUDnevnuSaUhom();
		Klik(new Vector3(10f, 10f, 0f));
		Assert.False(s.objekatZaSlushanje.activeSelf);

		BedRoom2DController.spavaAvatar = true;
		s.animacije.PustiIdle("test");
		Assert.False(s.objekatZaSlushanje.activeSelf);
	}
}
