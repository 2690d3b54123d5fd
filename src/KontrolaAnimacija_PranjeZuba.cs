/*
 * Drives the tooth-brushing character's Animator by setting its "IntSwitch" integer and two
 * mouth-movement floats. Most handlers first switch off the listening object and stop the
 * idle-extras coroutine, so an explicit reaction is not overridden by a queued extra. PustiIdle
 * resets IntSwitch to 0 and restarts PustiExtendedAnim. That coroutine waits nine seconds, briefly
 * sets 100, plays one of two reactions chosen by a counter and by whether kontrolaPranjaZuba
 * reports brushing finished, then reschedules itself. Several reactions queue a sound through
 * PustiZvukSaKasnjenjem, and a separate InvokeRepeating loop raises blend shape 4 on the drink
 * glass mesh from 0 to 100.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacija_PranjeZuba : MonoBehaviour {
	public static KontrolaAnimacija_PranjeZuba kontrolaAnimacija_PranjeZuba;

	public GameObject ObjekatZaSlusanje;
	public GameObject parentRukeZaTut;
	public GameObject ShareEkran;
	public KontrolaPranjaZuba kontrolaPranjaZuba;

	private int brojacZaOdabirRandomExtendedAnimacije;
	private float napitakWeight;

	// Use this for initialization
	void Start () {
		ObjekatZaSlusanje.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PokrenutAnimSlusanje(){
		// Stops the idle-extras cycle and hides parentRukeZaTut, which PustiIdle shows again;
		// stopping by name works because the cycle is always started by name, and Unity's string
		// overload stops only coroutines started with a string.
		StopCoroutine ("PustiExtendedAnim");
		parentRukeZaTut.SetActive (false);
	}
	
	public void UkljuciSlusanje(string nesto){
		// Listening is turned on only when ShareEkran is hidden, video has not blocked listening
		// and kontrolaPranjaZuba reports brushing as finished; otherwise ObjekatZaSlusanje is left
		// as it was.
		if (!ShareEkran.activeInHierarchy && !Komunikacija.blokirajSlusanjeZbogVidea) {		//ne slusa ako je share ON i !blokirajKomunikaciju -- dodat ovaj uslov
			
			if (kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba()){
			ObjekatZaSlusanje.SetActive (true);
			}
		}
	}

	public void UgasiSlusanje(string nesto){
		ObjekatZaSlusanje.SetActive (false);
	}

	public void PustiIdle(){
		// Returns to idle: shows the hands again, sets IntSwitch to 0 and restarts the nine-second
		// cycle of extra animations.
		parentRukeZaTut.SetActive (true);
		UgasiSlusanje ("fff");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 0);
		
		PustiRandomExtendedAnimaciju ();
	}

	public void PoceoPranjeZuba(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 1);
		
	}

	public void OpraoZube(){
		ObjekatZaSlusanje.SetActive (false);
		StopCoroutine("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 2);
		
	}

	public void BrknuoUDesnoOko(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 3);
		// The sound goes through a coroutine so it trails the animation switch; even the 0.001 s
		// wait defers it to a later frame.
		StartCoroutine (PustiZvukSaKasnjenjem(4, 0.001f));


	}

	public void BrknuoULevoOko(){
		ObjekatZaSlusanje.SetActive (false);
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 4);
		StartCoroutine (PustiZvukSaKasnjenjem(4, 0.001f));

	}

	public void UdaracUGlavu(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 5);
		StartCoroutine (PustiZvukSaKasnjenjem(58, 0.001f));
	}

	public void PipanjeUsta(){
		ObjekatZaSlusanje.SetActive (false);
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 6);	
		StartCoroutine (PustiZvukSaKasnjenjem(94, 0.001f));
	}

	public void PokazeDaSuMuPrljaviZubi(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 7);
		// This reaction waits 0.6 s before its sound, longer than the other reactions.
		StartCoroutine (PustiZvukSaKasnjenjem(2, 0.6f));
	}


	public void PodesiPomeranjeUstaVodoravno(float pomeraj){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");

		// Unlike the IntSwitch reactions, this feeds a continuous value straight into an Animator
		// float, in whatever range the caller passes.
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetFloat ("PomeranjeUstaVodoravno", pomeraj);
	}

	public void PodesiPomeranjeUstaUspravno(float pomeraj){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetFloat ("PomeranjeUstaUspravno", pomeraj);
	}

	public void Namigne(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 8);
		StartCoroutine (PustiZvukSaKasnjenjem(5, 0.001f));
	}

	public void MuckaIPljuje(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 77);
	}

	/////DODATNE EXTENDED ANIMACIJE
	public void PustiRandomExtendedAnimaciju(){
		StopCoroutine ("PustiExtendedAnim");
		StartCoroutine ("PustiExtendedAnim");
	}

	public IEnumerator PustiExtendedAnim(){
		// Nine seconds must pass with no other reaction before an extra plays; any handler that
		// stops the coroutine by name cancels the wait.
		yield return new WaitForSeconds(9);
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 100);
		yield return new WaitForSeconds(0.1f);
		if(!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba()){
			// Counter values 0, 3, 6 and so on wink; 1, 2, 4, 5 and so on show dirty teeth, or
			// clean teeth once brushing is finished.
			if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0) {
				Namigne ();
			} else {
				PokazeDaSuMuPrljaviZubi();
			}
		}else{
			if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0) {
				Namigne ();
			} else {
				kontrolaPranjaZuba.PrikaziDaSuCistiZubiIPustiZvuk();
			}
		}
		// Advancing the counter and restarting by name keeps the cycle running until a handler
		// stops it.
		brojacZaOdabirRandomExtendedAnimacije++;
		PustiRandomExtendedAnimaciju ();
	}

	private IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time){
		// Waits time seconds, then plays sound zvuk through the shared SoundController.
		yield return new WaitForSeconds (time);
		SoundController.soundController.PustiZvuk (zvuk);
	}

	//Napitak u casi

	public void AnimKadaPijeNapitakStarted(){
		// Cancelling first stops any fill loop still running from SmanjujNapitak before the weight
		// is reset to 0.
		CancelInvoke ("PovecavajBlendShapeNapitka");
		napitakWeight = 0f;
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
	}

	public void SmanjujNapitak(){
		// The first tick fires immediately, then one every 0.1 s.
		InvokeRepeating ("PovecavajBlendShapeNapitka", 0.00f, 0.1f);
	}

	private void PovecavajBlendShapeNapitka(){
		// Adds 10 per tick, so from 0 the weight reaches 100 on the tenth tick, about 0.9 s after
		// the first; the cap sets exactly 100 and ends the loop.
		napitakWeight = napitakWeight + 10;
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
		if(napitakWeight >= 100){
			MainModelController_PranjeZuba.mainModelControllerPranjeZuba.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, 100f);
			CancelInvoke("PovecavajBlendShapeNapitka");
		}
	}
	//KRAJ Napitak u casi

	public void PosaljiPoljubac(){
		UgasiSlusanje ("fff");
		StopCoroutine ("PustiExtendedAnim");
		MainModelController_PranjeZuba.mainModelControllerPranjeZuba.GetComponent<Animator> ().SetInteger ("IntSwitch", 150);
	}
}
