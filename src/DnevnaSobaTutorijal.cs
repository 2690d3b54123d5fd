/*
 * Shows tutorial hand hints. Each public Upali method except UpaliRukuPerce starts a coroutine
 * that waits 1 second, activates one hint and writes a PlayerPrefs flag marking it shown. Any new
 * press hides rukaPerce, rukaPistolj and rukaMeda and cancels the pending pistolj and meda
 * coroutines. OnEnable hides every hint; the two bathroom hints are optional references and are
 * null-checked.
 */
using UnityEngine;
using System.Collections;

public class DnevnaSobaTutorijal : MonoBehaviour {
	
	public GameObject rukaPerce;
	public GameObject rukaPistolj;
	public GameObject rukaMeda;

	public GameObject rukaKupatiloPranjeZuba;
	public GameObject rukaKupatiloSpavanje;

	void OnEnable() {
		rukaPerce.SetActive(false);
		rukaPistolj.SetActive(false);
		rukaMeda.SetActive(false);
		if (rukaKupatiloPranjeZuba != null) {
			rukaKupatiloPranjeZuba.SetActive(false);
		}
		if (rukaKupatiloSpavanje != null) {
			rukaKupatiloSpavanje.SetActive(false);
		}
	}

	void Update() {
		if(Input.GetMouseButtonDown(0)) {
			rukaPerce.SetActive(false);
			rukaPistolj.SetActive(false);
			// StopCoroutine by string only affects coroutines started by the same string, as
			// UpaliRukuPistolj does.
			StopCoroutine("upaliRukuPistoljSaZakasnjenjem");
			
			rukaMeda.SetActive(false);
			StopCoroutine("upaliRukuMedaSaZakasnjenjem");
		} else if (Input.GetMouseButtonUp(0)) {
			
		}
	}
	
	public void UpaliRukuPerce() {
		// Unlike the others, this hint appears at once, with no delay.
		rukaPerce.SetActive(true);
		PlayerPrefs.SetString("RukaPerceDnevnaPrikazano", "aaa");
	}
	
	public void UpaliRukuPistolj() {
		StartCoroutine("upaliRukuPistoljSaZakasnjenjem");
	}

	public void UpaliRukuKupatiloZaPranjeZuba() {
		StartCoroutine("UpaliRukuKupatiloZaPranjeZubaSaZakasnjenjem");
	}

	public void UpaliRukuKupatiloSpavanje() {
		// The bathroom coroutines are not cancelled by a press in Update.
		StartCoroutine("UpaliRukuKupatiloSpavanjeZakasnjenjem");
	}
	
	public void UpaliRukuMeda() {
		StartCoroutine("upaliRukuMedaSaZakasnjenjem");
	}
	
	
	private IEnumerator upaliRukuPistoljSaZakasnjenjem() {
		yield return new WaitForSeconds(1f);
		rukaPistolj.SetActive(true);
		PlayerPrefs.SetString("RukaPistoljDnevnaPrikazano", "aaa");
	}

	private IEnumerator UpaliRukuKupatiloZaPranjeZubaSaZakasnjenjem() {
		yield return new WaitForSeconds(1f);
		rukaKupatiloPranjeZuba.SetActive(true);
		PlayerPrefs.SetString("RukaPistoljKupatiloPrikazano", "aaa");		
	}

	private IEnumerator UpaliRukuKupatiloSpavanjeZakasnjenjem() {
		yield return new WaitForSeconds(1f);
		rukaKupatiloSpavanje.SetActive(true);
		PlayerPrefs.SetString("RukaPistoljKupatiloPrikazano", "aaa");		
	}

	private IEnumerator upaliRukuMedaSaZakasnjenjem() {
		yield return new WaitForSeconds(1f);
		rukaMeda.SetActive(true);
		PlayerPrefs.SetString("RukaMedaDnevnaPrikazano", "aaa");				
	}
}
