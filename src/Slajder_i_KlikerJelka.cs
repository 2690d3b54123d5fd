/*
 * Drives a horizontal HUD strip of category buttons: tap a button, swipe up from it, tap the
 * arrows, or drag the strip when it has more than five buttons. Update raycasts from the HUD
 * camera on press and release. While the pointer is held, the strip follows its x offset. After
 * release the strip eases toward krajnja_pozicija, which is snapped once to a one-unit step and
 * held within levo_kraj and desno_kraj. Taps and drags are told apart by potencijalni_klik, and
 * results go to OdaberiDekoraciju on InterfejsSkripta. OnEnable calls Setuj_Vrednosti to set the
 * bounds before Update uses them.
 */
using UnityEngine;
using System.Collections;

public class Slajder_i_KlikerJelka : MonoBehaviour 
{
	public Transform strelicaLevoKategorije;
	public Transform strelicaDesnoKategorije;
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;
	bool pustena_animacija_dugmeta = false;
	Transform transform_koji_se_animira;
	public Transform InterfejsSkripta;
	private Transform temp_transform;

	private Transform privremena;

	/// <summary>
	/// Once the coasting speed's magnitude drops below this, a snap target is chosen.
	/// </summary>
	private float granicna_brzina=2.0f;
	/// <summary>
	/// Set once the snap target has been picked, so it is chosen only once per release.
	/// </summary>
	private bool prosao_kroz_petlju=false;
	private float korak;
	private float levo_kraj;
	private float desno_kraj;
	private float razlika_po_x;
	private float razlika_po_y;
	private float brzina_kretanja;
	/// <summary>
	/// Horizontal world-space travel past which a press stops counting as a tap.
	/// </summary>
	private float granica_za_klik=0.2f;
	/// <summary>
	/// Vertical world-space travel that ends a drag.
	/// </summary>
	private float granica_za_drag=1.0f;
	
	/// <summary>
	/// bool_prst_dole is true while a press on the strip is held; bool_prst_gore is true while the
	/// strip coasts after release.
	/// </summary>
	bool bool_prst_dole;
	bool bool_prst_gore=true;
	bool potencijalni_klik;
	/// <summary>
	/// Records the sign of the last release speed (true for negative); used to pick a snap
	/// direction when speed is exactly zero.
	/// </summary>
	bool prethodno_isao_na_desno=true;
	
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;
	
	/// <summary>
	/// Starting x of the strip; the default equals desno_kraj for lists longer than five.
	/// </summary>
	private float zadnja_zabelezena_pozicija=1.5f;
	
	/// <summary>
	/// Scrolling is enabled only with more than five buttons.
	/// </summary>
	bool ukljuci_slajd;

	private void Prst_Dole_Na_Dugme(int indeks)
	{

	}
	private void Prst_Gore_Dugme()
	{
		
	}

	public void Dugme_Selektovano(int indeks)
	{
	
	}

	public void Deselektuj_Sve_Dugmice()
	{

	}
	private void PodesiPocetnoDugme(Transform trans)
	{
		privremena = trans;
	}

	private void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}

	private void Kliknuto_Dugme(int indeks_dugmeta)
	{
		Debug.Log("Kliknuto dugme sa indeksom : "+indeks_dugmeta);
		Deselektuj_Sve_Dugmice();
		
		// The index is forwarded only if InterfejsSkripta carries an OdaberiDekoraciju component.
		if(InterfejsSkripta.GetComponent<OdaberiDekoraciju>()!=null){
			InterfejsSkripta.GetComponent<OdaberiDekoraciju>().KliknutoKategorijaDugme(indeks_dugmeta);
		}

	}
	private void KliknuoIPrevukoGore(int indexDugmeta){
		if(InterfejsSkripta.GetComponent<OdaberiDekoraciju>()!=null){
			InterfejsSkripta.GetComponent<OdaberiDekoraciju>().PrevukaoGore(indexDugmeta);
		}
	}

	private void Kliknuto_OK()
	{
		
		Deselektuj_Sve_Dugmice();

	}

	private void Kliknuto_Back()
	{
	
		Deselektuj_Sve_Dugmice();
		
	}

	private void Kliknuto_Unlock()
	{

	}

	private void Kliknuto_Get_It_Sivo()
	{
		
	}

	private void Kliknuto_Get_It_Zeleno()
	{

	}

	/// <summary>
	/// Moves the target one unit toward negative x and sets bool_prst_gore so Update's coasting
	/// branch eases there. Example with 8 buttons (bounds -2.5..1.5) at x 1.5: target 0.5; the next
	/// frame's speed -0.9 snaps it via desno_kraj - 1 = 0.5. Movement happens only when
	/// ukljuci_slajd is set.
	/// </summary>
	private void KliknutoDesnoKategorije()
	{
		brzina_kretanja = -1;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;


		bool_prst_gore = true;
		potencijalni_klik = false;
		StopCoroutine("CekajKlik");
		StartCoroutine("CekajKlik");
		SoundController.soundController.PustiZvuk(0);
	}
	
	private void KliknutoLevoKategorije()
	{
		brzina_kretanja = 1;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;


		bool_prst_gore = true;
		potencijalni_klik = false;
		StopCoroutine("CekajKlik");
		StartCoroutine("CekajKlik");
		SoundController.soundController.PustiZvuk(0);
	}
	
	/// <summary>
	/// Started and stopped by name, so StopCoroutine("CekajKlik") cancels a running instance.
	/// </summary>
	IEnumerator CekajKlik()
	{
		yield return new WaitForSeconds((float)0.5);
	}


	/// <summary>
	/// The stored x is applied by the next Setuj_Vrednosti when there are more than five buttons.
	/// </summary>
	public void Zadnja_pozicija(float poz_x)
	{
		zadnja_zabelezena_pozicija = poz_x;
	}

	/// <summary>
	/// Outside the scene whose index is granpaSanta_MainScene_Index, the BradeBrkoviDuggme child is
	/// hidden and left out of the count.
	/// </summary>
	void OnEnable()
	{
		Transform PomocnoDugmic = parent_od_dugmica.FindChild("BradeBrkoviDuggme");
		if(Application.loadedLevel !=MainSetterController.granpaSanta_MainScene_Index &&PomocnoDugmic!=null){
			Debug.LogError("Prolazi ovde");
			Setuj_Vrednosti((parent_od_dugmica.childCount)-1);
			PomocnoDugmic.gameObject.SetActive(false);
		}else{
			Setuj_Vrednosti(parent_od_dugmica.childCount);
		}
	}
	
	/// <summary>
	/// Sets the scroll range: with n &gt; 5 buttons, levo_kraj = 5.5 - n and desno_kraj = 1.5. For
	/// n = 8 this gives -2.5..1.5, four one-unit steps. With n ≤ 5 both ends are 1 and the strip is
	/// placed at x 1. The three position vectors are then synced so no motion is pending.
	/// </summary>
	void Setuj_Vrednosti(int broj_elemenata)
	{
		korak = 1.0f;

		if (broj_elemenata > 5){
			ukljuci_slajd = true;
			levo_kraj = -broj_elemenata + 5.5f;
		}else{
			ukljuci_slajd = false;
			levo_kraj = 1;
		}
		
		Debug.Log("br elemenata = "+broj_elemenata);
		Debug.Log("Levi kraj = "+levo_kraj);

		if (broj_elemenata > 5){
			desno_kraj = 1.50f;
		}
		else{
			desno_kraj = 1.0f;

		}

		
	
		if (broj_elemenata > 5){
			objekat_koji_se_pomera.localPosition = new Vector3(zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		}
		else{
			Zadnja_pozicija(1.0f);
			objekat_koji_se_pomera.localPosition = new Vector3(zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		}
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			
			Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				StopCoroutine("CekajKlik");
				
				// The extra final iteration (i == childCount) tests the slider background, so
				// button and background hits share one loop.
				for (int i=0; i<parent_od_dugmica.childCount+1; ++i)
				{
					if (i<parent_od_dugmica.childCount)
					{
						if (hit.transform == parent_od_dugmica.GetChild(i))
						{
							PodesiPocetnoDugme(parent_od_dugmica.GetChild(i));
							if (ukljuci_slajd)
							{
								// A press counts as a tap candidate only while the strip is not
								// coasting; pressing a coasting strip just grabs it.
								if (!bool_prst_gore)
								{
									potencijalni_klik = true;
									Prst_Dole_Na_Dugme(i);
								}
								bool_prst_dole=true;
								bool_prst_gore=false;
								
								// Pointer and strip start positions; the drag moves the strip by
								// the pointer's world x offset from here.
								pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
								trenutna_pozicija_misa = pocetna_pozicija_misa;
								
								trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
								pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
								
								razlika_po_x=0;
								razlika_po_y=0;
								
							}
							else
							{
								// Without scrolling, every button press is a tap candidate.
								potencijalni_klik = true;
								bool_prst_dole = true;
								bool_prst_gore = false;
								Prst_Dole_Na_Dugme(i);
							}
						}
					}
					else
					{
						if (hit.transform == pozadina_za_kliktanje) // pritisnuo na pozadinu slajdera ===========================================================================================
						{
							if (ukljuci_slajd)
							{
								if (!bool_prst_gore)
								{
									potencijalni_klik = true;
								}
								// A background press clears privremena, so an upward swipe from
								// here reports no button.
								privremena = null;
								bool_prst_dole=true;
								bool_prst_gore=false;
								
								pocetna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);
								trenutna_pozicija_misa = pocetna_pozicija_misa;
								
								trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
								pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
								
								razlika_po_x=0;
								razlika_po_y=0;
								
							}
						}
					}
				}
				
				// Arrow presses clear both finger flags so neither the drag nor the coasting
				// branch runs until release; temp_transform remembers which arrow was pressed.
				if (hit.transform == strelicaLevoKategorije)
				{
					bool_prst_dole=false;
					bool_prst_gore=false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(strelicaLevoKategorije);	
				}
				else if (hit.transform == strelicaDesnoKategorije) 
				{
					bool_prst_dole=false;
					bool_prst_gore=false;
					potencijalni_klik = true;
					Klik_na_dole_na_dugme(strelicaDesnoKategorije);	
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Prst_Gore_Dugme();
			
			if (pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta=false;
			}

			// Tap: the button under the pointer at release is reported, which may differ from the
			// one pressed.
			if (bool_prst_dole && potencijalni_klik)
			{
				bool_prst_dole=false;
				bool_prst_gore=true;
				
				Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if (Physics.Raycast(ray, out hit))
				{
					for (int i=0; i<parent_od_dugmica.childCount; ++i)
					{
						if (i<parent_od_dugmica.childCount)
						{
							if (hit.transform == parent_od_dugmica.GetChild(i))
							{
							
								Kliknuto_Dugme(i);
							}
						}
					}
				}
			}
			else if (bool_prst_dole)
			{
				prosao_kroz_petlju=false;
				
				// Fling speed from how far the strip lags its dragged goal. Example: goal 0.3
				// ahead, deltaTime 0.02, gives 0.05 × 0.3 / 0.02 = 0.75. The new target is then x
				// + speed.
				brzina_kretanja = 0.05f*(trenutna_pozicija_objekta_koji_se_pomera.x-objekat_koji_se_pomera.localPosition.x)/Time.deltaTime;

				bool_prst_dole=false;
				bool_prst_gore=true;
				
				// Released past an end: the target becomes that end, with a small speed pointing
				// back inward.
				if (objekat_koji_se_pomera.localPosition.x < levo_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x=levo_kraj;
					brzina_kretanja = 0.1f;
				}
				else if (objekat_koji_se_pomera.localPosition.x > desno_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x =desno_kraj ;
					brzina_kretanja = -0.1f;
				}
				else
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x+brzina_kretanja;
				}
				
				// Remembers the fling direction for the zero-speed tie in the snap step.
				if (brzina_kretanja > 0)
				{
					prethodno_isao_na_desno=false;
				}
				else if (brzina_kretanja < 0)
				{
					prethodno_isao_na_desno=true;
				}
			}
			else if (potencijalni_klik)
			{			

				// An arrow fires only if the release ray hits the same arrow that was pressed.
				Ray ray = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(Input.mousePosition);
					RaycastHit hit;

				if (Physics.Raycast(ray, out hit))
				{
					if (hit.transform == temp_transform)
					{
					
						if (hit.transform == strelicaLevoKategorije)
						{
						
							KliknutoLevoKategorije();
						}
						else if (hit.transform == strelicaDesnoKategorije)
						{


							KliknutoDesnoKategorije();
						}
					}

				}
			}
		}
		else if (bool_prst_dole && ukljuci_slajd)
		{
			// Held branch: runs every frame between press and release while scrolling is enabled.
			trenutna_pozicija_misa = Scene2dController.scene2DController.HudCamera.ScreenToWorldPoint(Input.mousePosition);

			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;


			// Vertical travel past granica_za_drag ends the drag. Only an upward one is reported,
			// with the index of the button pressed in this gesture (privremena); the strip then
			// coasts and snaps as after a release.
			if (razlika_po_y > granica_za_drag || razlika_po_y < -granica_za_drag)
			{
				if(razlika_po_y > granica_za_drag){
					Debug.Log("izasao van");
					for(int i=0;i<parent_od_dugmica.childCount;++i){
						if(privremena == parent_od_dugmica.GetChild(i))
						{
							KliknuoIPrevukoGore(i);
						}
					}
				}

				bool_prst_dole = false;
				bool_prst_gore = true;
				prosao_kroz_petlju = false;
				brzina_kretanja = 0;
				krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x;
			}

			// Once horizontal travel exceeds granica_za_klik (0.2), the press becomes a drag and
			// can no longer be a tap.
			if (potencijalni_klik)
			{
				if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik)
				{
					potencijalni_klik = false;
					Prst_Gore_Dugme();
				}
			}
			if (!potencijalni_klik)
			{
				// Rubber-band limit: a goal more than 0.25 past an end is pinned 0.1 past it.
				// Example: levo_kraj -2.5, goal -2.9 becomes -2.6. The Lerp moves 10% of the gap
				// per frame.
				trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x+pocetna_pozicija_objekta_koji_se_pomera.x;
				if (trenutna_pozicija_objekta_koji_se_pomera.x < (levo_kraj-0.25f))
				{
					trenutna_pozicija_objekta_koji_se_pomera.x =levo_kraj - 0.1f;
				}
				if(trenutna_pozicija_objekta_koji_se_pomera.x>(desno_kraj+0.25f))
				{
					trenutna_pozicija_objekta_koji_se_pomera.x= desno_kraj+0.1f;
				}
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
			}
			}
		
		else if (bool_prst_gore && ukljuci_slajd)
		{

			// Speed decays 10% per frame while the strip eases 17% of the remaining distance
			// toward the target.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.1f);

			objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);
			
			// Snap once the speed is under granicna_brzina and the target lies strictly inside the
			// bounds. Positive speed rounds up from levo_kraj. Example: levo -2.5, target -0.8;
			// the loop stops at i = 2, giving -0.5. Negative speed rounds down from desno_kraj.
			if(Mathf.Abs(brzina_kretanja) < granicna_brzina && prosao_kroz_petlju == false && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x <desno_kraj)
			{
				if (Mathf.Abs(brzina_kretanja) > 0.2f)
				{
					int i=0;
					
					if (brzina_kretanja > 0)
					{
						while (krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + i*korak))
						{
							++i;
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = (i*korak) + levo_kraj;
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+krajnja_pozicija_objekta_koji_se_pomera.x);
						prosao_kroz_petlju = true;
					}
					else if (brzina_kretanja < 0)
					{
						while (krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - i*korak))
						{
							++i;
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = (desno_kraj - i*korak);
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+krajnja_pozicija_objekta_koji_se_pomera.x);
						prosao_kroz_petlju = true;
					}
				}
				else
				{
					// Slow release: the speed is forced to ±1.5, so settling waits until 1.5 ×
					// 0.9^n drops below 0.15, about 22 frames.
					int i=0;

					if (brzina_kretanja > 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno==false))
					{
						brzina_kretanja = 1.5f;
						while (krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + i*korak))
						{
							++i;
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = (i*korak) + levo_kraj;
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+krajnja_pozicija_objekta_koji_se_pomera.x);
						prosao_kroz_petlju = true;
					}
					else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno==true))
					{
						brzina_kretanja = -1.5f;
						while (krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - i*korak))
						{
							++i;
						}
						
						krajnja_pozicija_objekta_koji_se_pomera.x = (desno_kraj - i*korak);
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+krajnja_pozicija_objekta_koji_se_pomera.x);
						prosao_kroz_petlju = true;
					}
				}
				
			}
			else if(Mathf.Abs(brzina_kretanja) < 0.15f)
			{
				// Once slow, a strip outside the bounds is retargeted to the nearer end. Otherwise
				// it stops: speed zero, coasting flag cleared, and position set exactly to the
				// target.
				if (objekat_koji_se_pomera.localPosition.x < (levo_kraj- 0.001f))
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				}
				else if (objekat_koji_se_pomera.localPosition.x > (desno_kraj + 0.001f))
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				}
				else
				{
					brzina_kretanja = 0;
					bool_prst_gore = false;
					if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
					{
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
				}
			}
			
			// Hard limit: the strip never sits more than 0.5 beyond an end, and its target is
			// reset to that end.
			if (objekat_koji_se_pomera.localPosition.x > (desno_kraj + 0.5f))
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj+ 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
			}
			else if	(objekat_koji_se_pomera.localPosition.x < (levo_kraj-0.5f))
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj-0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
			}
		}
	}
}
