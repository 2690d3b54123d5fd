using UnityEngine;

/// <summary>
/// The player's coins, kept on the prefs key "brojKoina" (the mini games write the same key).
/// The statics work in any scene; the count on screen is refreshed when the main scene's
/// instance is there.
/// </summary>
public class CoinsDiamondsController : MonoBehaviour {

	public static CoinsDiamondsController coinsDiamondsController;

	public TextMesh brojCoinaTXT;

	/// <summary>
	/// Reward held by the share and follow offers until ScreenFlowController pays it out.
	/// </summary>
	public int novciciZaDodavanje;

	void OnEnable(){
		OsveziPrikaz();
	}

	/// <summary>
	/// Adds the amount; a negative amount takes coins. No lower limit: callers check first.
	/// </summary>
	public static void IzmeniStanjeCoina(int kolicina){
		PostaviBrojCoina(VratiBrojCoina() + kolicina);
	}

	public static void PostaviBrojCoina(int broj){
		PlayerPrefs.SetInt("brojKoina", broj);

		if (coinsDiamondsController != null) {
			coinsDiamondsController.OsveziPrikaz();
		}
	}

	public static int VratiBrojCoina(){
		return PlayerPrefs.GetInt("brojKoina", 0);
	}

	/// <summary>
	/// With enough coins the price is taken and true returned; otherwise nothing is taken and the
	/// caller shows the not-enough-coins dialog.
	/// </summary>
	public bool ProveriDaLiImaDovoljnoKoina(int cena){
		if (VratiBrojCoina() >= cena) {
			IzmeniStanjeCoina(-cena);
			return true;
		}
		return false;
	}

	void OsveziPrikaz(){
		if (brojCoinaTXT != null) {
			brojCoinaTXT.text = VratiBrojCoina().ToString();
		}
	}
}
