using UnityEngine;

/// <summary>
/// The snake game's board. The pause dialog (PauzaEkran) calls NastaviIzPauze when the player
/// resumes, before it closes.
/// </summary>
public class KontrolaMatriceExpert : MonoBehaviour {

	/// <summary>
	/// The snake moves on: time runs again, as the mini games' resume buttons set it.
	/// </summary>
	public void NastaviIzPauze () {
		Time.timeScale = 1f;
	}
}
