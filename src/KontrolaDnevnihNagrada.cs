/*
 * Runs a daily reward calendar kept in PlayerPrefs. ProveriDnevniZadatak runs from
 * PodesiDnevneNagrade or when the app resumes, and compares the current time with the stored time.
 * A gap of 24 to 48 hours advances the day once the previous reward was claimed and shows the
 * reward button, a longer gap resets the calendar, and the very first run seeds the state.
 * PokupiNagradu grants the day's cards through DodajDnevnuNagradu and restarts the clock.
 * PodesiSlajderKadZavrsisSaKartama refreshes the slider and records items; when it runs for day
 * 29, the finished key stops further checks.
 */
using UnityEngine;
using UnityEngine.UI;
using Malee;
using System;

public class KontrolaDnevnihNagrada : MonoBehaviour {

	public static KontrolaDnevnihNagrada kontroladnevnihnagrada;
	/// <summary>
	/// Storage keys for food counts in TipHrane order, as DodajDnevnuNagradu reads them: 0 Drinks,
	/// 1 FastFood, 2 Fruits, 3 Meals, 4 Sweets, 5 Veggies.
	/// </summary>
	public string[] KljuceviZaHrane;
	/// <summary>
	/// Three chest objects: index 0 for ordinary days, 1 for milestone days and 2 for the last day;
	/// PodesiGlavniKovcegZaDan activates exactly one of them.
	/// </summary>
	public GameObject[] kovcezi;
	/// <summary>
	/// Parent of the spawned card objects; its children are destroyed when the day advances.
	/// </summary>
	public Transform holderKarte;
	/// <summary>
	/// Each child is one day's button, and child index j matches day j.
	/// </summary>
	public Transform slajder;
	/// <summary>
	/// Zero-based current day, where -1 means no day has started yet; it is refreshed from the
	/// kojiDanUsao key in ProveriDnevniZadatak.
	/// </summary>
	int kojiDanUsao;
	public GameObject DugmeNagrade;
	[Header("-----------------------------------------")]
	[Malee.Reorderable]
	[Space(10)]
	[Space(10)]
	public NagradeFinalno spisakNagrada;

	public DialyRewardEkran dilayRewardEkran;

	/// <summary>
	/// Stays false until Start, so resume events that arrive before the object has started are
	/// ignored.
	/// </summary>
	bool pauza;
	void Awake() {
		
	}

	void Start() {
		pauza = true;
	}

	public void PodesiDnevneNagrade() {
		// The button is hidden first, and ProveriDnevniZadatak shows it again only inside the 24
		// to 48 hour window.
		DugmeNagrade.SetActive(false);
		if (!PlayerPrefs.HasKey("ZavrsioSaNagradama")) {
			ProveriDnevniZadatak();
		}
		
	}

	void OnEnable() {
		

	}
	
	public void PokupiNagradu() {
		
		// A negative day means the calendar has not reached day 0 yet, so there is nothing to
		// claim.
		if (kojiDanUsao <0) return;
		// The per-day claim key makes repeated calls for the same day grant nothing.
		if (!PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString())) {
			Debug.Log("Dobija Nagradu Za Dan " + kojiDanUsao);
			PlayerPrefs.SetString("PokupioDnevnuNagradu" + kojiDanUsao.ToString(), "sss");
			DodajDnevnuNagradu(kojiDanUsao);
			// Restarting the clock here means the next day needs another full 24 hours counted
			// from the claim.
			SetujSadasnjeVreme();
			
			
			
		}
		
	}

	void ProveriDnevniZadatak() {
		
		System.DateTime novoVreme = DateTime.Now;
		// The time is stored as the text of DateTime.ToBinary. When no key exists, the default is
		// the current time, which gives zero hours and reaches the first-run branch.
		long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
		System.DateTime staroVreme = DateTime.FromBinary(temp);
		TimeSpan razlikaVreme = novoVreme.Subtract(staroVreme);
		// The cast truncates, so 48.9 hours gives 48 and still falls in the window, while 49 hours
		// goes to the reset branch.
		int sati = (int)razlikaVreme.TotalHours;
		int dokDaLimitSatiMora = 24;
		int posleKolikoSlediResetSvih = 48;
		kojiDanUsao = PlayerPrefs.GetInt("kojiDanUsao", -1);
		if ((sati>= dokDaLimitSatiMora)&&(sati<= posleKolikoSlediResetSvih)) {
			// The day moves forward only if the current day was claimed; an unclaimed day is shown
			// again. Example: day 3 is claimed and 30 hours pass, so the day becomes 4. The stored
			// time is not touched here, and later checks in the same window see day 4 unclaimed
			// and do not advance again.
			if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + kojiDanUsao.ToString())) {
				kojiDanUsao ++;
				Debug.Log("kojiDanUsao: " + kojiDanUsao);
				
				PlayerPrefs.SetInt("kojiDanUsao", kojiDanUsao);
				OcistiHolderSaKartama();
			}
			PodesiSlajder(kojiDanUsao, false);
			PodesiGlavniKovcegZaDan(kojiDanUsao);
			DugmeNagrade.SetActive(true);
            DugmeNagrade.GetComponent<Animator>().SetBool("menjaBoju", true);
		} else if (sati > 48) {
			int resetDan = -1;
			
			PlayerPrefs.SetInt("kojiDanUsao", resetDan);
			// Clears the claim and PodesioNagradu keys for days 0 to 29. The -1 claim key set on
			// the first run is not among them, so the next window starts again at day 0.
			for (int j = 0; j < 30; j++) {
				
				PlayerPrefs.DeleteKey("PokupioDnevnuNagradu" + j.ToString());
				
				PlayerPrefs.DeleteKey("PodesioNagradu" + j.ToString());
				
			}
			// With samoReset true, PodesiSlajder only puts every button into state 3.
			PodesiSlajder(kojiDanUsao, true); //reset svih iz slajdera;
			SetujSadasnjeVreme();
			Debug.Log("Proslo je 48 sati, Resetujem broj ulaza na :  " + PlayerPrefs.GetInt("kojiDanUsao", 0));
		}
		else if (!PlayerPrefs.HasKey("PrviPutSetujVreme")) {
			int resetDan = -1;
			PlayerPrefs.SetString("PrviPutSetujVreme", "sss");
			// Marking day -1 as claimed lets the first 24 to 48 hour window advance the day to 0.
			PlayerPrefs.SetString("PokupioDnevnuNagradu" + resetDan.ToString(), "sss");
			SetujSadasnjeVreme();

		}
		

	}
	

	void SetujSadasnjeVreme() {
		PlayerPrefs.SetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString());
	}

	void ResetujSlajder() {
		for (int j=0; j < slajder.childCount; j++) {
			slajder.GetChild(j).GetComponent<DugmeZadatak>().SetujAktivnoStanje(3);
		}
	}

	void SetujDaJeItemDodat(int kojiDan) {
		// Records each Item card of the day under the day's kojiDan text plus the card name, which
		// is the same key MaxBrojKarata checks. If a key already exists, the method returns there
		// and skips the remaining cards.
		for (int j = 0; j < spisakNagrada[kojiDan].sveKarte.Length; j ++ ) {
			if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Item) {
				
					if (!PlayerPrefs.HasKey(spisakNagrada[kojiDanUsao].kojiDan.ToString() +spisakNagrada[kojiDan].sveKarte[j].imeKarte.ToString())) {

						PlayerPrefs.SetString(spisakNagrada[kojiDan].kojiDan.ToString()+spisakNagrada[kojiDan].sveKarte[j].imeKarte.ToString(), "sss");

					} else {
						return;
					}

				
			}
		}
	}

	public void PodesiSlajderKadZavrsisSaKartama() {
		DugmeNagrade.SetActive(false);
		PodesiSlajder(kojiDanUsao, false);
		SetujDaJeItemDodat(kojiDanUsao);
        // Index 29 is also the last one the 30-key reset loop and the Day30 unlock use; the
        // finished key blocks later calls to ProveriDnevniZadatak.
        if (kojiDanUsao == 29) {
			Debug.Log("Zavrsio SA NAGRADAMA");
			PlayerPrefs.SetString("ZavrsioSaNagradama", "sss");
		}
	}

	void PodesiSlajder(int kojiDan, bool samoReset) {
		Debug.Log("Podesavam paket na slajderu za dan : " + kojiDan);
		ResetujSlajder();
		// Buttons are always reset first; a negative day or a reset-only call stops there.
		if ((kojiDan < 0) || (samoReset)) return;
		for (int j = 0; j < slajder.childCount; j ++) {
			// Claimed days get state 1, the current unclaimed day gets state 2 and the rest get
			// state 3; a current day that is already claimed stays in state 1.
			if (PlayerPrefs.HasKey("PokupioDnevnuNagradu" + j.ToString())) {
				slajder.GetChild(j).GetComponent<DugmeZadatak>().SetujAktivnoStanje(1);
			} else if (j == kojiDan) {
				slajder.GetChild(j).GetComponent<DugmeZadatak>().SetujAktivnoStanje(2);
			} else {
				slajder.GetChild(j).GetComponent<DugmeZadatak>().SetujAktivnoStanje(3);
			}
		}
	}

	void PodesiGlavniKovcegZaDan(int kojiDan) {
		// The last day takes precedence over milestones. After it, any nonzero multiple of 4, 9,
		// 14, 19 or 24 gets the middle chest, such as day 8 (8 % 4 == 0) or day 18 (18 % 9 == 0).
		// Day 0 and days like 7 get chest 0.
		if (kojiDan == (spisakNagrada.Length - 1)) {
			kovcezi[0].SetActive(false);
			kovcezi[1].SetActive(false);
			kovcezi[2].SetActive(true);
		} else if ((kojiDan != 0) && ((kojiDan % 4 == 0) || (kojiDan % 9 == 0) || (kojiDan % 14 == 0) || (kojiDan % 19 == 0) || (kojiDan % 24 == 0))) {
			kovcezi[0].SetActive(false);
			kovcezi[1].SetActive(true);
			kovcezi[2].SetActive(false);
		}
		else {
			kovcezi[0].SetActive(true);
			kovcezi[1].SetActive(false);
			kovcezi[2].SetActive(false);
		}
	}

	void OcistiHolderSaKartama() {
		for (int j=0; j<holderKarte.childCount; j++) {
			// Destroy takes effect at the end of the frame, so childCount stays the same while
			// this loop runs.
			Destroy(holderKarte.GetChild(j).gameObject);
		}
		dilayRewardEkran.ResetujStanja();
	}

	void ZapamtiSveIteme() {
		
	}

	void DodajDnevnuNagradu(int kojiDan) {

        // Grants every card of the given day without checking or setting any claim key; the
        // callers handle that.
        for (int j = 0; j < spisakNagrada[kojiDan].sveKarte.Length; j++) {
			

            if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Novcic) {
				CoinsDiamondsController.IzmeniStanjeCoina(spisakNagrada[kojiDan].sveKarte[j].brojNovcica);
			} else if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Dijmanat) {
				CoinsDiamondsController.IzmeniStanjeCoina(spisakNagrada[kojiDan].sveKarte[j].brojDijamanta);
			} else if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Item) {
				// Day indexes are zero-based, so index 4 unlocks Day5 and so on up to index 29 for
				// Day30; an item card on any other day unlocks nothing.
				if (kojiDan == 4) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day5);
				}
				else if (kojiDan == 9) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day10);
				}
				else if (kojiDan == 14) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day15);
				}
				else if (kojiDan == 19) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day20);
				}
				else if (kojiDan == 24) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day25);
				}
				else if (kojiDan == 29) {
					DailyItemUnlockerController.UnlockDailyBonusElements(DailyItemUnlockerController.DayType.Day30);
				}
			} else if (spisakNagrada[kojiDan].sveKarte[j].tipKarte == TipKarte.Hrana) {
				//Dodavanje Hrane
				int[] arrayBrojeva = new int[8];
				// Adds kolicinaHrane to slot redBrojHrane of that food type's stored array and
				// writes the array back. Example: a Fruits card with slot 3 and amount 2 adds 2 to
				// element 3 of the array under KljuceviZaHrane[2].
				if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.Drinks) { //Drinks
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[0], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[0], arrayBrojeva);
				} else if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.FastFood) { //FastFood
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[1], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[1], arrayBrojeva);
				} else if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.Fruits) { //Fruits
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[2], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[2], arrayBrojeva);
				} else if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.Meals) { //Meals
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[3], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[3], arrayBrojeva);
				} else if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.Sweets) { //Sweets
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[4], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[4], arrayBrojeva);
				} else if (spisakNagrada[kojiDan].sveKarte[j].hrane.kojaHrana == TipHrane.Veggies) { //Veggies
					arrayBrojeva = PlayerPrefsX.GetIntArray(KljuceviZaHrane[5], 0, 8);
					arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane]=
						arrayBrojeva[spisakNagrada[kojiDan].sveKarte[j].hrane.redBrojHrane] + spisakNagrada[kojiDan].sveKarte[j].hrane.kolicinaHrane;
					PlayerPrefsX.SetIntArray(KljuceviZaHrane[5], arrayBrojeva);
				}
			}
		}
		ZapamtiSveIteme();
	}

	/// <summary>
	/// Grants a day's cards by index while bypassing the claim keys and the stored time.
	/// </summary>
	public void DodajNagraduIzShopa(int kojiIndex) {
		DodajDnevnuNagradu(kojiIndex);
	}

	bool ProveriDaliTrebaDaIzadjeDnevnaNagrda() {
		System.DateTime novoVreme = DateTime.Now;
		long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeDnevniZadatak", DateTime.Now.ToBinary().ToString()));
		System.DateTime staroVreme = DateTime.FromBinary(temp);
		TimeSpan razlikaVreme = novoVreme.Subtract(staroVreme);
		// Uses the same stored-time difference as ProveriDnevniZadatak but in seconds, so it
		// returns true only for 24 to 48 seconds elapsed.
		int sekunde = (int)razlikaVreme.TotalSeconds;
		if ((sekunde >= 24 && sekunde <= 48)) {
			return true;
		}
		return false;
	}
	void OnApplicationPause(bool paused) {
		if ((pauza)) {
			// Only the resume event (paused false) triggers a fresh check.
			if (!paused) {
				if (!PlayerPrefs.HasKey("ZavrsioSaNagradama")) {
					ProveriDnevniZadatak();
				}

			}
		}
	}

	/// <summary>
	/// Converts a card into type codes 0 coin, 1 diamond, 2 item and 3 food. Only the field that
	/// matches the type is filled, and an item card takes the icon of its first item.
	/// </summary>
	public ElementiDnevihZadataka VratiElementeDnevnihZadataka(int kojiDan, int kojaKarta) {
		ElementiDnevihZadataka elementsData = new ElementiDnevihZadataka();

		if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Novcic) {
			elementsData.tipKarte = 0;
			elementsData.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojNovcica;
		} else if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Dijmanat) {
			elementsData.tipKarte = 1;
			elementsData.dobitak = spisakNagrada[kojiDan].sveKarte[kojaKarta].brojDijamanta;
		} else if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Item) {
			elementsData.tipKarte = 2;
			elementsData.ikonicaItema = spisakNagrada[kojiDan].sveKarte[kojaKarta].itemi[0].ikonicaItemi;
		} else if (spisakNagrada[kojiDan].sveKarte[kojaKarta].tipKarte == TipKarte.Hrana) {
			elementsData.tipKarte = 3;
			elementsData.ikonicaHrana = spisakNagrada[kojiDan].sveKarte[kojaKarta].hrane.ikonicaHrana;
		}
		return elementsData;
	}

	/// <summary>
	/// Counts the cards that have no recorded key; only Item cards ever get keys, so every other
	/// card always counts.
	/// </summary>
	public int MaxBrojKarata(int kojiDan) {
		int brojKarata = 0;
		for (int j = 0; j < spisakNagrada[kojiDan].sveKarte.Length; j ++) {
			if (!PlayerPrefs.HasKey(spisakNagrada[kojiDan].kojiDan.ToString() +spisakNagrada[kojiDan].sveKarte[j].imeKarte.ToString())) {
				brojKarata++;
			}
		}
		return brojKarata;
	}

	//Struktura objekata------------------------------------------------------------------------------

	[System.Serializable]
	public class Nagrade {
		/// <summary>
		/// Text used as the prefix of the per-item keys, separate from the array index.
		/// </summary>
		public string kojiDan;
		public Karta[] sveKarte;
		
	}
	
	[System.Serializable]
	public class NagradeFinalno : ReorderableArray<Nagrade>
	{}
	[System.Serializable]
	public class kartaElement : ReorderableArray<Karta>
	{}

	[System.Serializable]
	public class Karta {
		public string imeKarte;
		[Header("-----------------------------------------")]
		public TipKarte tipKarte;
		[Header("-----------------------------------------")]
		public int brojNovcica;
		public int brojDijamanta;
		[Space(2)]
		[Header("-----------------------------------------")]
		[Space(2)]
		public Items[] itemi;
		[Space(2)]
		[Header("-----------------------------------------")]
		[Space(2)]
		public TipoviHrane hrane;
	}

	[System.Serializable]
	public class Items {
		public Soba kojaSoba;
		public int brojKategorijeItema;
		public int brojItema;
		public int ikonicaItemi;
	}

	[System.Serializable]
	public class TipoviHrane {
		public TipHrane kojaHrana;
		/// <summary>
		/// Slot in the stored food array that kolicinaHrane is added to.
		/// </summary>
		public int redBrojHrane;
		public int kolicinaHrane;
		public int ikonicaHrana;
	}

	public enum Soba {
		dnevna,
		kuhinja,
		kupatilo,
		spavaca,
		dressup
	}

	/// <summary>
	/// The order must match the indices of KljuceviZaHrane.
	/// </summary>
	public enum TipHrane {
		Drinks,
		FastFood,
		Fruits,
		Meals,
		Sweets,
		Veggies
	}

	public enum TipKarte {
		Novcic,
		Dijmanat,
		Item,
		Hrana
	}
}

/// <summary>
/// Result holder filled by VratiElementeDnevnihZadataka, which leaves brojKarata unset.
/// </summary>
public class ElementiDnevihZadataka {
	public int brojKarata; //Broj na koju se nalazi
	public int tipKarte; //tip karte(novcic, dijamant, item, hrana)
	public int dobitak; //dobitak data dijamanata ili novcica u ikoniciu
	public int ikonicaHrana; //ikonica hrane
	public int ikonicaItema; //ikonica iteme
}
