/*
 * Runs a horizontal strip of category buttons under parent_od_dugmica that can be tapped, dragged,
 * flung and stepped with two arrow buttons, all from raw mouse input raycast through the HUD
 * camera in Update. Three flags share the gesture state: bool_prst_dole while the strip follows
 * the finger, bool_prst_gore while it glides after release, and potencijalni_klik while a press
 * still counts as a tap. OnEnable must run Setuj_Vrednosti first, since it sets the bounds
 * levo_kraj and desno_kraj and decides whether sliding is allowed. A tap forwards the button index
 * to whichever room interface components sit on InterfejsSkripta.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Slajder_i_Kliker : MonoBehaviour {
	
	public Transform strelicaLevoKategorije;
	public Transform strelicaDesnoKategorije;
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;
	private bool pustena_animacija_dugmeta = false;
	private Transform transform_koji_se_animira;

	public Transform InterfejsSkripta;

	private Transform temp_transform;
	/// <summary>
	/// Set once the glide target has been snapped, so snapping happens only once per release.
	/// </summary>
	private bool prosao_kroz_petlju = false;
	/// <summary>
	/// Speed below which a gliding strip gets snapped to a button step.
	/// </summary>
	private float granicna_brzina= 2f;
	/// <summary>
	/// Direction of the last fling, used to pick a snap side when release speed is exactly zero:
	/// false after positive speed, true after negative.
	/// </summary>
	private bool prethodno_isao_na_desno = true;

	/// <summary>
	/// Spacing between snap positions; Setuj_Vrednosti sets it to 1.
	/// </summary>
	private float korak;
	private float levo_kraj;
	private float desno_kraj;

	private float razlika_po_x;
	private float razlika_po_y;

	private float brzina_kretanja;

	private bool bool_prst_dole;
	private bool bool_prst_gore;

	private bool potencijalni_klik;

	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;

	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;

	private Vector3 temp_pozicija_misa;
	
	/// <summary>
	/// World-space distance in x or y that a held press may move before it stops being a tap and
	/// becomes a drag.
	/// </summary>
	private float granica_za_klik = 0.2f;

	private bool ukljuci_slajd;

	private Vector3 granica_pozicije;

	/// <summary>
	/// Restored as the strip's x when there are more than five buttons; the default 1.5 equals
	/// desno_kraj in that case.
	/// </summary>
	private float zadnja_zabelezena_pozicija = 1.5f; //Ovde cu cuvati zadnju poziciju objekta koji se pomeraj

	#region Dugmici

	private void Prst_Dole_Na_Dugme(int indeks){
	}

	private void Prst_Gore_Dugme(){
	}

	public void Dugme_Selektovano(int indeks){
	}

	public void Deselektuj_Sve_Dugmice(){
	}

	private void Klik_na_dole_na_dugme(Transform dugme){
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}

	/// <summary>
	/// Each room component found on InterfejsSkripta gets the index, so if several are attached,
	/// all of them handle the same click.
	/// </summary>
	private void Kliknuto_Dugme(int indeks_dugmeta){
		Debug.Log("Kliknuto dugme sa indeksom : "+indeks_dugmeta);
	
		Deselektuj_Sve_Dugmice(); 

		if (InterfejsSkripta.GetComponent<DressUpSoba> () != null) {
			InterfejsSkripta.GetComponent<DressUpSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		if (InterfejsSkripta.GetComponent<DecorSpavacaSoba> () != null) {
			InterfejsSkripta.GetComponent<DecorSpavacaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		if (InterfejsSkripta.GetComponent<DecorKupatiloSoba> () != null) {
			InterfejsSkripta.GetComponent<DecorKupatiloSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		if (InterfejsSkripta.GetComponent<DecorDnevnaSoba> () != null) {
			InterfejsSkripta.GetComponent<DecorDnevnaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

		if (InterfejsSkripta.GetComponent<DecorKuhinjaSoba> () != null) {
			InterfejsSkripta.GetComponent<DecorKuhinjaSoba>().KliknutoKategorijaDugme(indeks_dugmeta);
		}
	}

	#endregion

	#region Dugmici u interfejsu

	private void Kliknuto_OK(){
		Deselektuj_Sve_Dugmice();
	}

	private void Kliknuto_Back(){
		Deselektuj_Sve_Dugmice();
	}

	private void Kliknuto_Unlock(){
	}

	private void Kliknuto_Get_It_Sivo(){
	}

	private void Kliknuto_Get_It_Zeleno(){
	}

	#endregion

	private void KliknutoDesnoKategorije(){
		// An arrow step sets speed -1 and a target one unit lower, then leaves the move to the
		// glide branch of Update, which snaps it to a step; from 0.5 the target becomes -0.5.
		brzina_kretanja = -1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
		bool_prst_gore = true;
		potencijalni_klik = false;
		StopCoroutine ("CekajKlik");
		StartCoroutine("CekajKlik");
	
		SoundController.soundController.PustiZvuk(74);
	}

	private void KliknutoLevoKategorije(){
		// Mirror of the right arrow: speed +1 and a target one unit higher.
		brzina_kretanja = 1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
		bool_prst_gore = true;
		potencijalni_klik = false;
		StopCoroutine ("CekajKlik");
		StartCoroutine("CekajKlik");
	
		SoundController.soundController.PustiZvuk(74);
	}

	IEnumerator CekajKlik() {
		yield return new WaitForSeconds(0.5f);
	}

	public void Zadnja_pozicija(float poz_x){
		// Public setter for the remembered x; only Setuj_Vrednosti reads it back.
		zadnja_zabelezena_pozicija = poz_x;
	}

	private void OnEnable(){
		// Outside the scene whose index is granpaSanta_MainScene_Index, a child named
		// BradeBrkoviDuggme is hidden and left out of the count; otherwise every child counts.
		Transform ExtraTransform = this.parent_od_dugmica.FindChild ("BradeBrkoviDuggme");
		if (Application.loadedLevel != MainSetterController.granpaSanta_MainScene_Index && ExtraTransform !=null) {
					Setuj_Vrednosti(this.parent_od_dugmica.childCount-1);
					ExtraTransform.gameObject.SetActive(false);
		}else{
			Setuj_Vrednosti (this.parent_od_dugmica.childCount);
		}

	}

	private void Setuj_Vrednosti(int broj_elemenata){
		// With more than five buttons, sliding is on and the left bound is 5.5 minus the count:
		// for 8 buttons levo_kraj is -2.5 and desno_kraj 1.5, giving stops at 1.5, 0.5, -0.5, -1.5
		// and -2.5. With five or fewer, both bounds are 1, sliding is off and the strip is reset
		// to x = 1.
		korak = 1f;
		if (broj_elemenata > 5) {
			ukljuci_slajd = true;
			levo_kraj = -broj_elemenata+5.5f;
		} else {
			ukljuci_slajd = false;
			levo_kraj = 1f;
		}
	
		Debug.Log ("br elemenata = " + broj_elemenata);
		Debug.Log ("Levi kraj = " + levo_kraj);
	
		if (broj_elemenata > 5)
			desno_kraj = 1.5f;
		else
			desno_kraj = 1f;

		if (broj_elemenata > 5) {
			objekat_koji_se_pomera.localPosition = new Vector3 (zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		} else {
			Zadnja_pozicija(1f);
			objekat_koji_se_pomera.localPosition = new Vector3 (zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		}

		// All three tracked positions start at the placed x, so the first frames neither drag nor
		// glide toward an old target.
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	

	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {  //1ST PART. KLIK DOLE NA DUGME

			// Press phase: a raycast through the HUD camera decides whether the press is on a
			// button, the background or an arrow.
			Ray ray1 = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit1;
			
			if (Physics.Raycast (ray1, out hit1)) {
				
				StopCoroutine("CekajKlik");

				// The loop runs one step past the child count; that extra step, where i equals
				// childCount, is the only one that checks the background.
				for (int i=0; i<(this.parent_od_dugmica.childCount+1); i++) {
					if (i < this.parent_od_dugmica.childCount) {
						if (hit1.transform == this.parent_od_dugmica.GetChild (i)) {
							if (ukljuci_slajd) {
								// A press that lands while the strip is still gliding just grabs
								// it and is not marked as a possible tap.
								if (!bool_prst_gore) {
									potencijalni_klik = true;
									Prst_Dole_Na_Dugme (i);
									
								}

								bool_prst_dole = true;
								bool_prst_gore = false;
							
								// The drag starts from this mouse point and the strip's current x;
								// later frames add the mouse offset to that x.
								pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint (Input.mousePosition);
								trenutna_pozicija_misa = pocetna_pozicija_misa;
							
								trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
								pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

								razlika_po_x = 0f;
								razlika_po_y = 0f;
							
							} else {
								// Without sliding, any button press is a possible tap and the
								// strip never moves.
								potencijalni_klik = true;
							
								bool_prst_dole = true;
								bool_prst_gore = false;
							
								Prst_Dole_Na_Dugme (i);
								
							}
						} 
					} else if ((hit1.transform == pozadina_za_kliktanje) && ukljuci_slajd) {
							if (!bool_prst_gore) {
								potencijalni_klik = true;
							}
						bool_prst_dole = true;
						bool_prst_gore = false;

						pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint (Input.mousePosition);
						trenutna_pozicija_misa = pocetna_pozicija_misa;

						trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

						razlika_po_x = 0f;
						razlika_po_y = 0f;
					}
				} //for
				
				if (hit1.transform == strelicaLevoKategorije) {
					bool_prst_dole = false; //prosledio false jer ne zelim da se pomeri KARTICA, samo animacija dugmeta
					bool_prst_gore = false;
					potencijalni_klik = true;
					// Remembers the arrow so the release is accepted only if it lands on the same
					// arrow.
					Klik_na_dole_na_dugme (strelicaLevoKategorije);

				} else if (hit1.transform == strelicaDesnoKategorije) {
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme (strelicaDesnoKategorije);
				}
			}
		
		} else if (Input.GetMouseButtonUp (0)) {  //MOUSE UP 
			
			Prst_Gore_Dugme ();
			
			if (pustena_animacija_dugmeta) {
				transform_koji_se_animira.GetComponent<Animation>() ["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play ("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			// Release of a press that never moved past granica_za_klik: a second raycast fires
			// Kliknuto_Dugme only for the child under the pointer, so releasing off the button
			// does nothing.
			if (bool_prst_dole == true && potencijalni_klik) {  //2ST PART. KLIK GORE NA DUGME
				
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				Ray ray1 = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit1;
				
				if (Physics.Raycast (ray1, out hit1)) {
					
					for (int i=0; i<this.parent_od_dugmica.childCount; i++) {
						if (i < this.parent_od_dugmica.childCount) {
							if (hit1.transform == this.parent_od_dugmica.GetChild (i)) {
								
								Kliknuto_Dugme (i);
								
							}
						} 
					}
					
				}
				
			} else if (bool_prst_dole == true) {
				
				prosao_kroz_petlju = false;
				
				
				// Fling speed comes from how far the strip still lags its drag target; a 0.2 gap
				// at 0.02 s per frame gives 0.05 × 0.2 / 0.02 = 0.5, so the glide target becomes
				// current x plus 0.5.
				brzina_kretanja  = 0.05f*(trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x)/Time.deltaTime;
				
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				// Released past an end: the fling is ignored and the strip aims at that end with a
				// small speed toward the inside.
				if (objekat_koji_se_pomera.localPosition.x < levo_kraj) {
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					
					brzina_kretanja = 0.1f;
				} else if (objekat_koji_se_pomera.localPosition.x > desno_kraj) {
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					brzina_kretanja = -0.1f;
				} else {
					krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
				}
				
				// A zero speed leaves the stored direction unchanged.
				if (brzina_kretanja > 0f) {
					prethodno_isao_na_desno = false;
				} else if (brzina_kretanja < 0f) {
					prethodno_isao_na_desno = true;
				}
				
				
			} else if (potencijalni_klik) {
				
				// A release after an arrow press fires that arrow's step only if the pointer is
				// still on the arrow that was pressed.
				Ray ray1 = Scene2dController.scene2DController.HudCamera.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit1;
				
				if (Physics.Raycast (ray1, out hit1)) {
					if (hit1.transform == temp_transform) {
					
						if (hit1.transform == strelicaLevoKategorije) {
							KliknutoLevoKategorije();
						
						} else if (hit1.transform == strelicaDesnoKategorije) {
						
							KliknutoDesnoKategorije();
						
						}
					}
				}
			}
		} else if (bool_prst_dole == true && ukljuci_slajd) {
			
			// Drag phase, on frames with neither a press nor a release.
			trenutna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint (Input.mousePosition);
			
			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			
			if (potencijalni_klik) {
				// Moving more than 0.2 on either axis cancels the tap for the rest of this press;
				// only after that does the strip follow the finger.
				if (razlika_po_x>granica_za_klik || razlika_po_x<-granica_za_klik || razlika_po_y>granica_za_klik || razlika_po_y<-granica_za_klik) {
					potencijalni_klik = false;
					Prst_Gore_Dugme ();
				}
			}
			
			if (!potencijalni_klik) {
							
				trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x+pocetna_pozicija_objekta_koji_se_pomera.x;
			
				// Dragging may overshoot each bound by up to 0.25; beyond that the target is
				// pulled back to 0.1 past the bound.
				if(trenutna_pozicija_objekta_koji_se_pomera.x < (levo_kraj-0.25f)){
					trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj-0.1f;
				}
				if(trenutna_pozicija_objekta_koji_se_pomera.x > (desno_kraj+0.25f)){
					trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj +0.1f;
				}
				
				// Moving 10% of the gap per frame smooths the follow, and the gap left at release
				// is what becomes fling speed.
				objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
				
			}
		} else if (bool_prst_gore == true && ukljuci_slajd){
			
			
			// Glide phase: speed decays 10% per frame toward zero while the strip eases 17% of the
			// way to its target each frame.
			brzina_kretanja = Mathf.Lerp (brzina_kretanja, 0f, 0.1f);
			
			objekat_koji_se_pomera.localPosition = Vector3.Lerp (objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);
			
			// Snapping runs once per release, after speed drops under granicna_brzina, and only
			// while the target is strictly inside the bounds.
			if (Mathf.Abs (brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj) {
				
				if (Mathf.Abs (brzina_kretanja) > 0.2f) {
					int i = 0;
					if (brzina_kretanja > 0) {
						// Positive speed rounds the target up to the next step counted from
						// levo_kraj; with levo_kraj -2.5, a target of -0.8 stops the loop at i = 2
						// and becomes -0.5.
						for (; krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + (i*korak); i++) {
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = i*korak + levo_kraj;
						
						
						Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
						
						prosao_kroz_petlju = true;
						
					} else if (brzina_kretanja < 0) {
						
						// Negative speed rounds down to a step counted from desno_kraj; with
						// desno_kraj 1.5, a target of -0.8 stops the loop at i = 3 and becomes
						// -1.5.
						for (; krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - (i*korak); i++) {
							
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i*korak;
						
						Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
						
						prosao_kroz_petlju = true;
					}
				} else {

					int i = 0;
					// A slow release takes its direction from the sign of the speed, or from
					// prethodno_isao_na_desno when the speed is exactly zero, then rounds the same
					// way as a fast one.
					if (brzina_kretanja > 0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno)) {
						
						// Resetting speed to 1.5 holds off the settle branch below: decaying 10%
						// per frame, 1.5 needs about 22 frames to fall under 0.15, which gives the
						// easing time to close in on the target.
						brzina_kretanja = 1.5f;
						
						for (; krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + (i*korak); i++) {
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = i*korak + levo_kraj;
						
						
						Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
						
						prosao_kroz_petlju = true;
						
					} else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno)) {
						
						brzina_kretanja = -1.5f;
						
						for (; krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - (i*korak); i++) {
							
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - i*korak;
						
						Debug.Log ("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString ());
						
						prosao_kroz_petlju = true;
					}
				} 
				
			}else if (Mathf.Abs (brzina_kretanja) < 0.15f) {
				
				//lagana ideja: proveri prvo da li je presao ivice, ako nije, da li je u intervalu /pozicija je pozicija
				if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.001f) {
					// Once nearly stopped, a strip resting outside the bounds is retargeted to the
					// nearest end and keeps easing.
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				
				} else if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.001f) {
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				} else {
					
					// Inside the bounds the glide ends: speed and bool_prst_gore are cleared, and
					// the position is set exactly to the target so the easing leaves no small
					// remainder.
					brzina_kretanja = 0f;
					bool_prst_gore = false; //jer se zavrsilo auto ubacivanje select-ovanog dugmeta u kadar
					if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera) {
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
				}
				
			}
			
			// Hard limit on every glide frame: the strip may never sit more than 0.5 past either
			// end, and from there it is aimed back at that end.
			if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.5f) {
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
			} else if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.5f) {
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
			}
			
			} 
		}
	}
