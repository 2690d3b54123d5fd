/*
 * Shows one screen from Ekrani at a time, storing its index so that switching hides the previous
 * screen; -1 means no screen is shown.
 */
using UnityEngine;

public class KontrolaEkranaZmija : MonoBehaviour {

	public GameObject[] Ekrani;
	private int prethodnoUpaljeniEkran = -1;

	public void UpaliEkran(int ekran) {
		if (ekran != prethodnoUpaljeniEkran) {
			if (prethodnoUpaljeniEkran != -1) {
				Ekrani [prethodnoUpaljeniEkran].SetActive (false);
			}
			Ekrani [ekran].SetActive (true);

			prethodnoUpaljeniEkran = ekran;
		}
	}

	public void UgasiDouble2() {
		// Leaves prethodnoUpaljeniEkran unchanged.
		Ekrani [2].SetActive (false);
	}

	public void UgasiSve() {
		if (prethodnoUpaljeniEkran != -1) {
			Ekrani [prethodnoUpaljeniEkran].SetActive (false);
		}
		prethodnoUpaljeniEkran = -1;
	}

}
