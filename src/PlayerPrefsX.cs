using UnityEngine;

/// <summary>
/// Int and bool arrays kept in prefs. Each array is one string under its own key, written through
/// the game's PlayerPrefs wrapper, so the key is registered and goes into saves like any other.
/// The items are joined with "|"; bools are stored as 1 and 0.
/// </summary>
public static class PlayerPrefsX {

	const string razdvajac = "|";

	public static void SetIntArray(string key, int[] niz){
		string[] delovi = new string[niz.Length];
		for (int i = 0; i < niz.Length; i++) {
			delovi[i] = niz[i].ToString();
		}
		PlayerPrefs.SetString(key, string.Join(razdvajac, delovi));
	}

	/// <summary>
	/// A missing key gives defaultSize items of defaultValue. A saved array comes back at its saved
	/// length, whatever defaultSize is.
	/// </summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize){
		if (!PlayerPrefs.HasKey(key)) {
			int[] podrazumevani = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) {
				podrazumevani[i] = defaultValue;
			}
			return podrazumevani;
		}

		string[] delovi = RazdvojiVrednost(PlayerPrefs.GetString(key));
		int[] niz = new int[delovi.Length];
		for (int i = 0; i < delovi.Length; i++) {
			niz[i] = int.Parse(delovi[i]);
		}
		return niz;
	}

	public static void SetBoolArray(string key, bool[] niz){
		string[] delovi = new string[niz.Length];
		for (int i = 0; i < niz.Length; i++) {
			delovi[i] = niz[i] ? "1" : "0";
		}
		PlayerPrefs.SetString(key, string.Join(razdvajac, delovi));
	}

	/// <summary>
	/// Same rules as GetIntArray.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize){
		if (!PlayerPrefs.HasKey(key)) {
			bool[] podrazumevani = new bool[defaultSize];
			for (int i = 0; i < defaultSize; i++) {
				podrazumevani[i] = defaultValue;
			}
			return podrazumevani;
		}

		string[] delovi = RazdvojiVrednost(PlayerPrefs.GetString(key));
		bool[] niz = new bool[delovi.Length];
		for (int i = 0; i < delovi.Length; i++) {
			niz[i] = delovi[i] == "1";
		}
		return niz;
	}

	// An empty string is an array saved with no items.
	static string[] RazdvojiVrednost(string vrednost){
		if (vrednost.Length == 0) {
			return new string[0];
		}
		return vrednost.Split(new string[] { razdvajac }, System.StringSplitOptions.None);
	}
}
