/*
 * Shows an energy value from 0 to 100 as percent text and a gradient-colored fill bar, and swaps a
 * red overlay for particles below 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class DugmeSoba : MonoBehaviour {

	public TextMesh energijaText;
	public GameObject particle;
	public GameObject crvenoSve;
	public Gradient gradColor;
	public Transform progressGame;
	public SpriteRenderer bojaProgress1;
	public SpriteRenderer bojaProgress2;

	void Start () {
		
	}

	public void PodesiProgress(float prog){
		// Below 3 the overlay shows and particles hide; from 3 up, the overlay is told to switch
		// itself off through UgasiSe.
		if(prog < 3.0f){
			if(!crvenoSve.activeInHierarchy){
				crvenoSve.SetActive(true);
				particle.SetActive(false);
			}
		} else {
			if(crvenoSve.activeInHierarchy){
				crvenoSve.SendMessage("UgasiSe");
				particle.SetActive(true);
			}
		}

		int proc = Mathf.RoundToInt(prog);
		// Rewritten only when the rounded text changes; 42.6 shows as 43%.
		if (energijaText.text != proc.ToString() + "%") {
			energijaText.text = proc.ToString ()+ "%";
		}
		progressGame.GetComponent<Image>().color = gradColor.Evaluate(prog/100.0f);
		progressGame.GetComponent<Image>().fillAmount = proc * 0.01f;
	}
}
