/*
 * Sets up a reward card's visuals. It chooses the coin or diamond icon and shows an amount in the
 * TextMesh, or it hides the amount and shows a single food or item icon by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiKartu : MonoBehaviour {

	public GameObject novcicIco;
	public GameObject dijamantIco;

	public GameObject[] ikoniceHrane;
	public GameObject[] ikoniceItemi;
	public TextMesh dobitak;

	public void PodesiNovcicIliDijamant(bool novcic) {
		if (novcic) {
			novcicIco.SetActive(true);
			dijamantIco.SetActive(false);
		} else {
			novcicIco.SetActive(false);
			dijamantIco.SetActive(true);
		}
	}

	public void PodesiDobitak(int arg) {
		dobitak.gameObject.SetActive(true);
		dobitak.text = arg.ToString();
	}

	public void PodesiIkonicuHrane(int arg) {
		dobitak.gameObject.SetActive(false);
		for (int j = 0; j < ikoniceHrane.Length; j ++ ) {
			ikoniceHrane[j].SetActive(false);
		}
		// arg must be a valid index into ikoniceHrane, since every icon was switched off just
		// before.
		ikoniceHrane[arg].SetActive(true);
	}

	public void PodesiIkonicuItem(int arg) {
		dobitak.gameObject.SetActive(false);
		for (int j = 0; j < ikoniceItemi.Length; j ++ ) {
			// Null entries are skipped, so the item icon array can have gaps; a null at arg simply
			// shows nothing.
			if (ikoniceItemi[j]!=null) {
				ikoniceItemi[j].SetActive(false);
			}
		}
        if (ikoniceItemi[arg] != null) { 
		    ikoniceItemi[arg].SetActive(true);
        }
	}
}
