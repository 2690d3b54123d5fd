using UnityEngine;
using Xunit;

public class PrefsTests : EngineTest {

	[Fact]
	public void J50_KeysAreListedKeptAcrossARestartAndReadBack() {
		global::PlayerPrefs.SetInt("brojKoina", 1234);
		global::PlayerPrefs.SetFloat("ZvukJacina", 0.5f);
		global::PlayerPrefs.SetString("jezik", "Engleski");
		global::PlayerPrefs.SacuvajCeluListu();
		global::PlayerPrefs.Save();

		Engine.Reset(DataFolder);
		global::PlayerPrefs.UcitajListu();

		Assert.Equal(new[] { "brojKoina", "ZvukJacina", "jezik" }, global::PlayerPrefs.listaItemaPrefs.ConvertAll(p => p.key).ToArray());
		Assert.Equal(new[] { 2, 1, 3 }, global::PlayerPrefs.listaItemaPrefs.ConvertAll(p => p.tip).ToArray());
		Assert.Equal(1234, global::PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0.5f, global::PlayerPrefs.GetFloat("ZvukJacina"));
		Assert.Equal("Engleski", global::PlayerPrefs.GetString("jezik"));
	}

	[Fact]
	public void PrefsNotSavedAreLostOnRestartAndAKeyKeepsItsFirstType() {
		global::PlayerPrefs.SetInt("Sesija", 3);
		global::PlayerPrefs.SetString("Sesija", "tri");
		Assert.Single(global::PlayerPrefs.listaItemaPrefs);
		Assert.Equal(2, global::PlayerPrefs.listaItemaPrefs[0].tip);

		Engine.Reset(DataFolder);
		Assert.False(global::PlayerPrefs.HasKey("Sesija"));
	}
}
