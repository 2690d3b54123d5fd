/*
 * Checks the prefs store and its array helpers across a restart made with Engine.Reset. The first
 * test writes an int, a float, a string and two arrays, saves the key list and the values,
 * restarts, reloads the list and reads everything back. The second test shows that values never
 * saved are gone after the restart and that a key keeps the type it was first written with.
 */
using UnityEngine;
using Xunit;

public class PrefsTests : EngineTest {

	[Fact]
	public void J50_KeysAndArraysAreListedKeptAcrossARestartAndReadBack() {
		global::PlayerPrefs.SetInt("brojKoina", 1234);
		global::PlayerPrefs.SetFloat("ZvukJacina", 0.5f);
		global::PlayerPrefs.SetString("jezik", "Engleski");
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaSweets", new[] { 0, 3, 0, 0, 7, 0, 0, 1 });
		PlayerPrefsX.SetBoolArray("kupljeniKovcezi", new[] { true, false, true });
		global::PlayerPrefs.SacuvajCeluListu();
		global::PlayerPrefs.Save();

		Engine.Reset(DataFolder);
		global::PlayerPrefs.UcitajListu();

		Assert.Equal(new[] { "brojKoina", "ZvukJacina", "jezik", "kolicinaNamirnicaSweets", "kupljeniKovcezi" }, global::PlayerPrefs.listaItemaPrefs.ConvertAll(p => p.key).ToArray());
		// Type codes come in write order: int 2, float 1, string 3, and both arrays also 3, the
		// same code as the string.
		Assert.Equal(new[] { 2, 1, 3, 3, 3 }, global::PlayerPrefs.listaItemaPrefs.ConvertAll(p => p.tip).ToArray());
		Assert.Equal(1234, global::PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(0.5f, global::PlayerPrefs.GetFloat("ZvukJacina"));
		Assert.Equal("Engleski", global::PlayerPrefs.GetString("jezik"));
		Assert.Equal(new[] { 0, 3, 0, 0, 7, 0, 0, 1 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaSweets", 0, 8));
		// Three items come back although 5 is asked for, so defaultSize only applies when the key
		// was never written.
		Assert.Equal(new[] { true, false, true }, PlayerPrefsX.GetBoolArray("kupljeniKovcezi", false, 5));
		// A key never written gives defaultSize items of defaultValue.
		Assert.Equal(new[] { 2, 2, 2, 2 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 2, 4));
	}

	[Fact]
	public void PrefsNotSavedAreLostOnRestartAndAKeyKeepsItsFirstType() {
		global::PlayerPrefs.SetInt("Sesija", 3);
		// Writing a string under a key first written as an int adds no second entry, and the entry
		// keeps the int's code 2.
		global::PlayerPrefs.SetString("Sesija", "tri");
		Assert.Single(global::PlayerPrefs.listaItemaPrefs);
		Assert.Equal(2, global::PlayerPrefs.listaItemaPrefs[0].tip);

		Engine.Reset(DataFolder);
		// Nothing here called SacuvajCeluListu or Save, so the key does not survive the reset.
		Assert.False(global::PlayerPrefs.HasKey("Sesija"));
	}
}
