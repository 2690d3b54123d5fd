using UnityEngine;

/// <summary>
/// The catch-the-gift game's controller as its pause and revive dialogs call it. The dialogs are
/// held by dialogCon. The coins won are the count the revive dialogs show
/// (ReviveDialog.brojOsvojenihnovcica). A rewarded video watched on a revive dialog doubles them:
/// the game-over screen's count-up (KrajIgrice) pays them a second time.
/// </summary>
public class MainController : MonoBehaviour {

	public GameplayDialogsControl dialogCon;
	public GameObject gameOverEkran;
	public TextMesh brojKoina;

	public void UnPauseTheGame () {
		dialogCon.TurnOffAllDialogs();
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Ends the round: the coins won are shown and paid, and the game-over screen opens.
	/// </summary>
	public void ShowGameOver () {
		dialogCon.TurnOffAllDialogs();
		brojKoina.text = ReviveDialog.brojOsvojenihnovcica.ToString();
		CoinsDiamondsController.IzmeniStanjeCoina(ReviveDialog.brojOsvojenihnovcica);
		gameOverEkran.SetActive(true);
	}

	/// <summary>
	/// The host's callback after the video: the round ends with the coins doubled.
	/// </summary>
	public void VideoCompleted (string odakle) {
		KrajIgrice.odgledaoVideoZaDoubleCoins = true;
		ShowGameOver();
	}

	/// <summary>
	/// Play goes on after a revive.
	/// </summary>
	public void ReviveTheGame () {
		UnPauseTheGame();
	}
}
