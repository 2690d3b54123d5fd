using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Int and bool arrays kept in prefs. Each array is one string under its own key, written through
/// the game's PlayerPrefs wrapper, so the key is registered and goes into saves like any other.
/// The items are joined with "|"; bools are stored as 1 and 0.
/// </summary>
public static class PlayerPrefsX {

	const char razdvajac = '|';

	public static void SetIntArray(string key, int[] niz){
		PlayerPrefs.SetString(key, string.Join(razdvajac, niz));
	}

	/// <summary>
	/// A missing key gives defaultSize items of defaultValue. A saved array comes back at its saved
	/// length, whatever defaultSize is.
	/// </summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize){
		if (!PlayerPrefs.HasKey(key)) {
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		}
		return Array.ConvertAll(RazdvojiVrednost(PlayerPrefs.GetString(key)), int.Parse);
	}

	public static void SetBoolArray(string key, bool[] niz){
		PlayerPrefs.SetString(key, string.Join(razdvajac, Array.ConvertAll(niz, b => b ? "1" : "0")));
	}

	/// <summary>
	/// Same rules as GetIntArray.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize){
		if (!PlayerPrefs.HasKey(key)) {
			return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
		}
		return Array.ConvertAll(RazdvojiVrednost(PlayerPrefs.GetString(key)), d => d == "1");
	}

	// An empty string is an array saved with no items.
	static string[] RazdvojiVrednost(string vrednost){
		return vrednost.Length == 0 ? new string[0] : vrednost.Split(razdvajac);
	}
}
