using UnityEngine;

/// <summary>
/// Sits beside Komunikacija. Asks the host once for the installed app version; the newest version
/// is the one jsonTest saved from the mini-games list under "dostupanUpdate".
/// </summary>
public class ForcedUpdateHelper : MonoBehaviour {

	// 0 until InitializeUpdateCheck has asked the host.
	static int trenutnaVerzija = 0;

	public void InitializeUpdateCheck(){
		trenutnaVerzija = GetComponent<Komunikacija>().ReturnCurrentAppVersion();
	}

	/// <summary>
	/// True only when both versions are known and the installed one is lower.
	/// </summary>
	public static bool CheckUpdateRequired(){
		if (trenutnaVerzija <= 0 || !PlayerPrefs.HasKey("dostupanUpdate")) {
			return false;
		}
		return trenutnaVerzija < PlayerPrefs.GetInt("dostupanUpdate");
	}
}
