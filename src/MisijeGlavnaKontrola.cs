/*
 * Holds the configured mission list and records progress in PlayerPrefs. Callers report progress
 * to IspunjenZadatak with a mission id, which is mapped to a list position. Only missions marked
 * active by KontrolaZadataka advance, and reaching the target writes the "zadatak"+position flag.
 * The instance persists across scene loads and is reached through the static kontrolaMisija.
 * Completion and claim keys use list positions, so reordering spisakZadataka changes which stored
 * flags belong to which mission.
 */
using UnityEngine;

public class MisijeGlavnaKontrola : MonoBehaviour {

public static MisijeGlavnaKontrola kontrolaMisija;

[Malee.Reorderable]
public ZadaciFinalno spisakZadataka;


[System.Serializable]
public class Zadaci{

public string ime_zadatka;
public int idmisije;
public int xmlBrojZaImeMisije;
public bool samoJedanZadatak;
public bool viseIstihZadataka;
public bool viseRazlicitihZadataka;
public int brojMisijaKojeTrebaIzvrsiti;
public int brojDijamanata;
public bool aktivnaMisija;
}

[System.Serializable]
public class ZadaciFinalno : Malee.ReorderableArray<Zadaci>{}

/// <summary>
/// Mission ids (idmisije) passed by name to IspunjenZadatak.
/// </summary>
public enum RedniBroj_Misije {
	P1Z8_fotografisanje_3_pande = 47
}

/// <summary>
/// Sub-task numbers (kojiZad) of missions with several different tasks. Mission 47 counts dressing
/// up as 1 (DressUpSoba) and sharing as 3 (ShareScreenController); taking the photo is 2.
/// </summary>
public enum VrstaMisije {
	ZA_POLICU_RADITE_1 = 2
}

/// <summary>
/// Linear search from id to list position; when no entry has that id the result stays 0.
/// </summary>
int indeksMisije(int poslataMisija){
		int izvestanaka=0;
		for (int i=0;i<spisakZadataka.Length;i++){
						if(spisakZadataka[i].idmisije==poslataMisija){
								izvestanaka=i;
								break;
							}
				}
		return izvestanaka;
}

	void Awake () {
	kontrolaMisija=GetComponent<MisijeGlavnaKontrola>();

	}

	void Start () {	
		DontDestroyOnLoad(gameObject);	
	}

	public void IspunjenZadatak(int kojaMisija, int kolicina,int kojiZad){ //IDMisije, Kolicina koju treba dodati, kojiZad je da se menja za one koji imaju vise zadataka
		kojaMisija=indeksMisije(kojaMisija);
		Debug.Log ("IspunjenZadatak, Indeks Misije je: " +kojaMisija);

		if(DaLiJeIspunjenaMisija(kojaMisija)){
			return;
		}


	if(spisakZadataka[kojaMisija].aktivnaMisija){
		// Each sub-task number counts once, tracked by the key ime_zadatka+kojiZad: with target 3
		// and amount 1, sub-tasks 1, 2 and 3 complete the mission and repeating 2 adds nothing. A
		// repeated sub-task falls through to the later branches, which act only if their flags are
		// also set.
		if(spisakZadataka[kojaMisija].viseRazlicitihZadataka && !PlayerPrefs.HasKey(spisakZadataka[kojaMisija].ime_zadatka+kojiZad.ToString())){ //Ako ne postoji taj zadatak
								PlayerPrefs.SetString(spisakZadataka[kojaMisija].ime_zadatka+kojiZad.ToString(),"sss");
								int brojMislija=PlayerPrefs.GetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(),0);
								brojMislija=brojMislija+kolicina;

							if(brojMislija>spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti){
								brojMislija=spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti;
								}
							PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(),brojMislija);

									if(brojMislija>=spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti){
										SetujDaJeZadatakIspunjen(kojaMisija);
									
									
							}
		}else if(spisakZadataka[kojaMisija].viseIstihZadataka){

							// Amounts accumulate and are clamped to the target: stored 4 plus
							// amount 3 with target 5 gives 7, saved as 5, which completes the
							// mission.
							int brojMislija=PlayerPrefs.GetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(),0);
							brojMislija=brojMislija+kolicina;
							if(brojMislija>spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti){
								brojMislija=spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti;
							}
							PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(),brojMislija);

			
					if(brojMislija>=spisakZadataka[kojaMisija].brojMisijaKojeTrebaIzvrsiti){
						SetujDaJeZadatakIspunjen(kojaMisija);
						
						
				}
		}else if(spisakZadataka[kojaMisija].samoJedanZadatak){
				// A single-task mission completes on its first report, whatever the amount.
				PlayerPrefs.SetInt(spisakZadataka[kojaMisija].ime_zadatka.ToString(),1);
					SetujDaJeZadatakIspunjen(kojaMisija);
		}
	}

	}

	/// <summary>
	/// After writing the flag it refreshes the badge, plays a sound, triggers the notification
	/// animation and logs an event; each scene object is looked up by name and skipped when absent.
	/// </summary>
	void SetujDaJeZadatakIspunjen(int kojiZadatak){


		PlayerPrefs.SetString("zadatak"+kojiZadatak.ToString(),"ispunjen");
		if(GameObject.Find("KontrolaZadatakaMisija")!=null){
			GameObject.Find("KontrolaZadatakaMisija").GetComponent<KontrolaZadataka>().ProveriZavrseneMisije();
		}
		SoundController.soundController.PustiZvuk(70);
		if(GameObject.Find("MisijeNotifikacija")!=null){
			GameObject.Find("MisijeNotifikacija").GetComponent<Animator>().SetTrigger("spustiAnim");
			
		}
		
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","IspunioMisiju: "+kojiZadatak.ToString());
		}
		
		
	}
	/// <summary>
	/// Takes a list position, not an id; the done count comes from the key ime_zadatka, defaulting
	/// to 0.
	/// </summary>
	public ElementiMisije VratiElementeMisije3(int misija){
		ElementiMisije VratiElemente=new ElementiMisije();
		VratiElemente.ime_zadatka=spisakZadataka[misija].ime_zadatka;
		VratiElemente.xmlBroj=spisakZadataka[misija].xmlBrojZaImeMisije;
		VratiElemente.brojMisijaKojeTrebaIzvrsiti=spisakZadataka[misija].brojMisijaKojeTrebaIzvrsiti;
			int brojMislija=PlayerPrefs.GetInt(spisakZadataka[misija].ime_zadatka.ToString(),0);
			VratiElemente.brojZavrsenihMisija=brojMislija;
		VratiElemente.brojNovcica=spisakZadataka[misija].brojDijamanata;
		return VratiElemente;
	}

	public int UkupanBrojMisija(){
	
		return spisakZadataka.Length;
	}

	public void ResetujSveMisije(){
		for (int i=0;i<spisakZadataka.Length;i++){
			spisakZadataka[i].aktivnaMisija=false;
		}
	}

	public void PodesiAktivnuMisiju(int misija){
		spisakZadataka[misija].aktivnaMisija=true;
	}

	bool DaLiJeIspunjenaMisija(int zad){
		if(PlayerPrefs.HasKey("zadatak"+zad.ToString())){
			return true;
		}else{
			return false;
			
		}
		
	}
}
