using UnityEngine;

/// <summary>
/// The monkeys game's play state. The flags and counters are static, so kontrolaEkrana clears them
/// at the start of every scene load; restart survives the reload and sends it straight into play.
/// At the end of a round kontrolaEkrana calls Promasen, KretanjeMajmunaAnim(false) and
/// KrajIgreAnimacija.
/// </summary>
public class kontrolaMajmuni : MonoBehaviour {

	public static bool KretanjeMajmuna;
	public static bool aktivnaBomba;
	public static bool aktivnoSmanjivanje;
	public static bool animacijaZaKrajIgre;
	public static bool blokirajPucanje;
	public static bool gamePlay;
	public static bool krajIgre;
	public static bool pauza;
	public static bool prviUdario;
	public static bool restart;
	public static bool tutorijal;
	public static bool zastaniStartStop;

	public static int coinsBroj;
	public static int scoreBroj;

	/// <summary>
	/// The end screen's coin count; its KrajIgrice pays that count again after the double-coins video.
	/// </summary>
	public TextMesh BrojSakupljenihNovcicaTXT;

	/// <summary>
	/// The miss that ends the round: play stops, the score is kept as the high score when it beats
	/// it (and reported to the leaderboard), and the coins won are paid and shown on the end screen.
	/// </summary>
	public void Promasen () {
		blokirajPucanje = true;
		gamePlay = false;

		int highScore = PlayerPrefs.GetInt("HighScoreMajmuni", 0);
		if (scoreBroj > highScore) {
			highScore = scoreBroj;
			PlayerPrefs.SetInt("HighScoreMajmuni", highScore);
		}
		if (GameObject.Find("Komunikacija") != null) {
			GameObject.Find("Komunikacija").SendMessage("ScoreZaMajmune", highScore);
		}

		CoinsDiamondsController.IzmeniStanjeCoina(coinsBroj);
		BrojSakupljenihNovcicaTXT.text = coinsBroj.ToString();
	}

	/// <summary>
	/// Starts or stops the monkeys moving.
	/// </summary>
	public void KretanjeMajmunaAnim (bool kretanje) {
		KretanjeMajmuna = kretanje;
	}

	public void KrajIgreAnimacija () {
		animacijaZaKrajIgre = true;
	}
}
