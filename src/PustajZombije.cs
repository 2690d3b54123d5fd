using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the parent of the smash game's zombie holder and releases the zombies in holder order,
/// one every razmakPustanja seconds. A zombie still on its way is skipped. After the last zombie
/// the release starts over from the first: the second pass is drugiKrug and every pass after it
/// treciKrug, and kretanjeZombija makes a zombie faster in those rounds. glavnaKontrola stops the
/// release while paused and resumes it after.
/// </summary>
public class PustajZombije : MonoBehaviour {

	public static bool drugiKrug;
	public static bool treciKrug;

	public Transform holderZombija;
	public float razmakPustanja = 1f;

	int sledeciZombi;

	/// <summary>
	/// The gameplay screen switching on starts a fresh first round.
	/// </summary>
	void OnEnable () {
		drugiKrug = false;
		treciKrug = false;
		sledeciZombi = 0;
		StartCoroutine("Pustaj");
	}

	public void OtkaziPushtanje () {
		StopCoroutine("Pustaj");
	}

	public void NastaviSaPustanjem () {
		StopCoroutine("Pustaj");
		StartCoroutine("Pustaj");
	}

	IEnumerator Pustaj () {
		while (true) {
			yield return new WaitForSeconds(razmakPustanja);

			GameObject zombi = holderZombija.GetChild(sledeciZombi).gameObject;
			if (!zombi.activeSelf) {
				zombi.SetActive(true);
			}

			sledeciZombi++;
			if (sledeciZombi >= holderZombija.childCount) {
				sledeciZombi = 0;
				if (!drugiKrug && !treciKrug) {
					drugiKrug = true;
				} else {
					drugiKrug = false;
					treciKrug = true;
				}
			}
		}
	}
}
