using UnityEngine;
using Xunit;

public class NameTests : HudEkranTest {

	readonly NameYourPat ekran;

	// The naming screen: the name label, OK, x and Edit, the loader and the reward dialog it leads to.
	public NameTests() {
		GameObject go = Iskljucen("NameYourPat");
		ekran = go.AddComponent<NameYourPat>();
		ekran.HudCamera = HudKamera;
		ekran.kontrolaAnimacije = new GameObject("kontrolaAnimacije");
		ekran.imeSlonaTXT = new GameObject("imeSlonaTXT").AddComponent<TextMesh>();
		ekran.zvuk = SoundController.soundController;
		ekran.loader = Iskljucen("loader");
		ekran.RewardDijalog = Iskljucen("RewardDijalog");
		Dugme("OkDugme", go);
		Dugme("xDugme", go);
		global::Komunikacija.test = false;
	}

	// The on-screen keyboard the screen opened, which the player types into.
	static TouchScreenKeyboard Tastatura() {
		return TouchScreenKeyboard.OpenKeyboard;
	}

	[Fact]
	public void J36_TheTypedNameIsKeptAndOkLeadsToTheRewardOnlyOnce() {
		ekran.gameObject.SetActive(true);
		Assert.Equal("Charlie", ekran.imeSlonaTXT.text);
		Assert.Equal("Charlie", Tastatura().text);

		Tastatura().text = "Rudolph";
		Engine.RunFrame();
		Assert.Equal("Rudolph", global::PlayerPrefs.GetString("imePande"));
		Assert.Equal("Rudolph", ekran.imeSlonaTXT.text);

		Tapni("OkDugme");
		Engine.RunSeconds(0.2f);
		Assert.False(ekran.gameObject.activeSelf);
		Assert.True(ekran.RewardDijalog.activeSelf);

		ekran.gameObject.SetActive(true);
		Assert.Equal("Rudolph", ekran.imeSlonaTXT.text);
		Tapni("OkDugme");
		Engine.RunSeconds(0.2f);
		Assert.True(ekran.loader.activeSelf);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ALongNameIsCutToThirteenAndAnEmptyOneIsCharlie() {
		ekran.gameObject.SetActive(true);
		Tastatura().text = "Rudolph";
		Engine.RunFrame();
		Tastatura().text = "Rudolph the Red";
		Engine.RunFrame();
		Assert.Equal("Rudolph the R", global::PlayerPrefs.GetString("imePande"));
		Assert.Equal("Rudolph", ekran.imeSlonaTXT.text);

		Tastatura().text = "";
		Engine.RunFrame();
		Assert.Equal("Charlie", global::PlayerPrefs.GetString("imePande"));
		Assert.Equal("Charlie", ekran.imeSlonaTXT.text);

		// Back leaves as x and OK do: the first time to the reward dialog.
		Engine.KeyUp(KeyCode.Escape);
		Engine.RunFrame();
		Assert.True(ekran.RewardDijalog.activeSelf);
		Assert.False(Tastatura().active);
	}
}
