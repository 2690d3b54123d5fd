using UnityEngine;

/// <summary>
/// Sits on HolderTapTheColor. The revive screen (ReviveEkranTapTheColor) ends the round through
/// PoginuoSigurno, and the host's video callback reaches OdgledaoTapTheColorVideo by name. The
/// coins won are the count the revive screen shows; a watched video doubles them on the end
/// screen (KrajIgrice).
/// </summary>
public class TapTheColorKontroler : MonoBehaviour {

	public GameObject revivveEkran;
	public GameObject KrajEkran;
	public TextMesh BrojkaCoinsFinal;

	bool Kraj;

	/// <summary>
	/// Ends the round for certain. Kraj makes the payout and the end screen happen once.
	/// </summary>
	public void PoginuoSigurno () {
		if (!Kraj) {
			Kraj = true;
			revivveEkran.SetActive(false);
			BrojkaCoinsFinal.text = ReviveEkranTapTheColor.brojOsvojenihnovcica.ToString();
			CoinsDiamondsController.IzmeniStanjeCoina(ReviveEkranTapTheColor.brojOsvojenihnovcica);
			KrajEkran.SetActive(true);
		}
	}

	/// <summary>
	/// The double-coins flag is set before the end screen opens.
	/// </summary>
	public void OdgledaoTapTheColorVideo () {
		KrajIgrice.odgledaoVideoZaDoubleCoins = true;
		PoginuoSigurno();
	}
}
