using UnityEngine;

/// <summary>
/// The video chest in NoveVideoReklame: a tap on it plays its opening.
/// </summary>
public class KutijaKontrola : MonoBehaviour {

	public void KliknuoNaKutiju () {
		GetComponent<Animator> ().SetTrigger ("otvori");
	}
}
