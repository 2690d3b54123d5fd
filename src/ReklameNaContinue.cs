/*
 * Shows a one-time continue prompt. On its first enable in a run it asks the Komunikacija object
 * about an interstitial; on any later enable it hides itself. Tapping the continue button sends
 * Reklame with Start and hides the prompt, and each disable reactivates the listed objects.
 */
using UnityEngine;

public class ReklameNaContinue : MonoBehaviour {

	public GameObject[] nizObjekataKojiTrebaDaSeAktivirajuNaDisable;
	public GameObject ContinueDugme;

	private float procenat;

	/// <summary>
	/// Static, so every later enable in the same run hides the prompt at once.
	/// </summary>
	public static bool vidjenLoader = false;

	private Transform tempTransform;

	public Camera cam;
	int i_test = 1;

	void OnDisable(){

		for (int i = 0; i < nizObjekataKojiTrebaDaSeAktivirajuNaDisable.Length; i++) {
			nizObjekataKojiTrebaDaSeAktivirajuNaDisable[i].SetActive(true);
		}
	}

	void OnEnable(){

		if (!vidjenLoader) {
			vidjenLoader = true;

			ProveriInterstitial();
		} else {
			gameObject.SetActive(false); 		
		}
	}

	//imace/nemati interstitial
	void ProveriInterstitial(){

		// Without Komunikacija the prompt hides, and OnDisable then restores the listed objects.
		if (GameObject.Find ("Komunikacija") != null) {

			GameObject.Find("Komunikacija").SendMessage("ProveriInterstitial", string.Empty);
		} else {
			gameObject.SetActive(false);
		}
	}

		

	void ImaInterstitial(){
		AktivirajContinueDugme ();
	}
	
	void NemaInterstitial(){
		gameObject.SetActive(false);
	}

	void AktivirajContinueDugme(){
		ContinueDugme.SetActive (true);
	}
	

	void KliknutoContinue(){
		if (GameObject.Find ("Komunikacija") != null) {		
			GameObject.Find ("Komunikacija").SendMessage ("Reklame", "Start");
		} 
		gameObject.SetActive (false);
	}

	
	void Update () {		
		// A click counts only when both the press and the release hit the continue button;
		// pressing it and releasing elsewhere does nothing.
		if (Input.GetMouseButtonDown (0)) {
			
			tempTransform = null;
			
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform == ContinueDugme.transform) {
					tempTransform = ContinueDugme.transform;
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform == tempTransform) {
					if (hit.transform == ContinueDugme.transform) {
						
						KliknutoContinue ();
					}
				}
			}
		}
	}
}
