/*
 * Tracks four room meters (living room, kitchen, bathroom and bedroom) plus cleanliness, tooth
 * cleanliness and health as integers saved in PlayerPrefs, and drives the game's need flags, dirt
 * tint, progress bars and Android local notifications from them. Awake loads the saved values, and
 * Start fills the list of fly objects, starts the one-second Tajmer and subtracts whatever elapsed
 * since the stored exit time. Every change to a meter ends in a ProveriEnergiju* call that
 * recomputes the static flags and toggles scene objects, while Update only eases the displayed
 * bars toward the stored values. On pause or quit the values and a binary exit timestamp are
 * written, and one reminder is scheduled for whichever meter would empty first, moved into daytime
 * hours and throttled to at most one per hour. Resuming cancels those reminders and applies the
 * elapsed time again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;
using ArabicSupport;

public class EnergyController : MonoBehaviour {
	//static
	public static EnergyController energyController=null;
	
	/// <summary>
	/// Dirt tint for the child model; ProveriEnergijuCistoce and Update copy its RGB onto the other
	/// three tint materials and give all four the same alpha.
	/// </summary>
	public Material strokaMat;
	//strokaMata deda - glava
	public Material strokaMatDedaGlava;
	//strokaMata deda - telo
	public Material strokaMatDedaTelo;
	/// <summary>
	/// Which of these three projectors is active depends only on the loaded scene index, and is
	/// decided in ProveriEnergijuCistoce.
	/// </summary>
	public GameObject ProjektorStrokaDete;
	public GameObject ProjektorStrokaDedaGlava;
	public GameObject ProjektorStrokaDedaTelo;
	//strokaMat za zube
	public Material strokaMatZubi;
	
	//buggovi
	public static bool umoranJe = false;
	/// <summary>
	/// Need flags, umoranJe included, are recomputed by the ProveriEnergiju* methods after every
	/// meter change; being static they outlive this instance and are shared by every reader.
	/// </summary>
	public static bool prljavJe = false;
	public static bool pishkiMuSe = false;
	public static bool gladanJe = false;
	public static bool smorenJe = false;
	public static bool bolestanJe = false;
	public static bool prljaviZubi = false;
	/// <summary>
	/// These mini game flags are cleared in Start and after every elapsed-time check;
	/// odigraoMiniIgricu and odigraoBojankicu choose which elapsed-time formula ProveriDnevnuSobu
	/// and ProveriSpavacu use.
	/// </summary>
	public static bool poceoMiniIgricu = false;
	public static bool odigraoMiniIgricu = false;
	public static int brojacPartijaMiniGames = 0;
	public static bool odigraoBojankicu = false;
	
	/// <summary>
	/// Per-meter second counters that Tajmer increments every second; each is reset to 0 only when
	/// its own threshold fires, so a counter carries over when the living room switches between
	/// raising and lowering.
	/// </summary>
	private int brojacSekundiDnevna = 0;
	private int brojacSekundiKuhinja = 0;
	private int brojacSekundiKupatilo = 0;
	private int brojacSekundiSpavaca = 0;
	
	public static EnergyController kontrolaEnergijaTest;
	/// <summary>
	/// Time.time and realtimeSinceStartup at mini game start; the Proveri* methods treat the gap
	/// between the two clocks' elapsed spans as time spent away from the game.
	/// </summary>
	public static float vremePaljenjaMiniIgre;
	public static float vremePaljenjaMiniIgreRealTime;
	private bool lerpujSrce;
	private float skale;
	
	/// <summary>
	/// Fraction of the remaining gap the displayed bar covers per frame: from 0 toward 50 it shows
	/// 5, then 9.5, then 13.55, so the easing speed depends on frame rate.
	/// </summary>
	private float brzinaLerpa = 0.1f;
	
	/// <summary>
	/// Starting at -1 makes the first Update see a gap of more than 0.01 for any meter value of 0
	/// or more, so every bar animates in from there.
	/// </summary>
	private float trenutnaVrednostDnevna = -1;
	private float trenutnaVrednostKuhinja = -1;
	private float trenutnaVrednostKupatilo = -1;
	private float trenutnaVrednostSpavaca = -1;
	//za potrebno pranje
	private int trenutnaVrednostCistoce = 25;
	//za potrebno pranje zuba
	private int trenutnaVrednostCistoceZuba = 25;
	//zdravlje
	private int trenutnaVrednostZdravlja = 24;
	
	/// <summary>
	/// While true, SmanjiKupatiloZa1 does not lower the bathroom meter or cleanliness,
	/// ProveriEnergijuCistoce leaves the tint alpha alone, and Update fades the tint toward zero
	/// instead.
	/// </summary>
	private bool pranjeAktivno = false;
	
	/// <summary>
	/// Stays true until Start runs, so an OnApplicationPause arriving before Start saves nothing
	/// and schedules nothing.
	/// </summary>
	private bool palimIgru=true;
	/////promenljive koje se koriste run-time 
	private int energijaDnevnaSoba = 100; 
	private int energijaKuhinjaSoba = 100;
	private int energijaKupatiloSoba = 50;// za to da odmah ide na pranje ruku
	private int energijaSpavacaSoba = 100;
	
	////calibration settings
	[Range(1, 500)] public int sekundeZaSmanjenjeDnevna = 20;
	[Range(1, 500)] public int sekundeZaPovecanjeDnevna = 20;
	[Range(1, 500)] public int sekundeZaSmanjenjeKuhinja = 20;
	[Range(1, 500)] public int sekundeZaSmanjenjeKupatilo = 20;
	[Range(1, 500)] public int sekundeZaSmanjenjeSpavacaVanIgre = 20;
	[Range(1, 500)] public int sekundeZaSmanjenjeSpavacaUIgri = 20; 
	[Range(1, 500)] public int sekundeZaPovecanjeSpavaca = 20;
	
	/// <summary>
	/// Holds the fly objects of the four rooms and the dress-up screen; ProveriEnergijuCistoce
	/// turns all of them on or off together.
	/// </summary>
	ArrayList listaMusica = new ArrayList();
	
	/// <summary>
	/// The exit time is stored as the string form of DateTime.ToBinary because the value is a long
	/// and PlayerPrefs has no long setter; each Proveri* method reads it back with Convert.ToInt64
	/// and DateTime.FromBinary. Saving the meters and flushing follow so that all of them share the
	/// same moment.
	/// </summary>
	void SacuvajVremenaIzlaz()
	{
		//uzimam trenutno vreme i cuvam da je ovo vreme izlaska
		PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
		SacuvajEnergije();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Writes without flushing to disk; callers invoke PlayerPrefs.Save themselves.
	/// </summary>
	public void SacuvajEnergije()
	{
		Debug.Log("sacuvao energije ");
		PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
		PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
		PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
		
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
		PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
	}
	
	/// <summary>
	/// Only opens the quit dialog when the screen flow controller exists; the actual saving and
	/// quitting happen in IzlaziIzIgreSigurno.
	/// </summary>
	public void ZapamtiNaIzlazuIzIgre()
	{
		///pali dijalog za izlaz, na ok izlazi na cancel ostaje
		if(ScreenFlowController.screenFlowController!=null)
			ScreenFlowController.screenFlowController.UpaliQuitDijalog();
	}
	
	/// <summary>
	/// Order of steps: exit time and meters, the sleeping state, the accumulated play time,
	/// notification scheduling, a single flush, then Application.Quit.
	/// </summary>
	public void IzlaziIzIgreSigurno()
	{
		SacuvajVremenaIzlaz();
		Debug.Log(" *************************   Izlazim iz Igre ************************* "+BedRoom2DController.spavaAvatar+Komunikacija.moguNotifikacije+Komunikacija.notifDozvojene);
		if (BedRoom2DController.spavaAvatar) {
			PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		} else {
			PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		}
		// realtimeSinceStartup counts from launch, so each quit adds the whole session length to
		// the running total.
		float ukupnoVreme = PlayerPrefs.GetFloat ("ukupnoVremeUApplikaciji", 0);
		ukupnoVreme += Time.realtimeSinceStartup;
		PlayerPrefs.SetFloat ("ukupnoVremeUApplikaciji", ukupnoVreme);

		// Scheduling runs before the flush, so the throttle keys that VratiVremeNotifikacije
		// writes are saved by the Save call that follows.
		ZakaziSveNotifikacije();

		PlayerPrefs.Save ();
		Application.Quit();
	}
	
	//za cuvanje vremena izlaska ukoliko mi ubija aplikaciju a nije uzela onApplicationQuit
	void OnDisable()
	{
		// When the delayed sleep potion is still waiting, it is cancelled and applied at once so
		// that the refill is not lost when this object is disabled partway through the 2.5 second
		// wait.
		if(aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom)
		{
			StopCoroutine("PovecajEnergijuSpavanjeSaDelayom");
			aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom=false;
			PopioPotionEnergijaSpavanje();
		}
		// The exit time and sleeping state are written here only when Komunikacija.mozeDisable
		// allows it; otherwise only the flush runs.
		if(Komunikacija.mozeDisable)
		{
			SacuvajVremenaIzlaz();
			if (BedRoom2DController.spavaAvatar) {
				PlayerPrefs.SetString ("OstavljenDaSpava", "da");
			} else {
				PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
			}
		}
		PlayerPrefs.Save();
	}
	
	void Awake()
	{	
		//za zovove iz fyl
		kontrolaEnergijaTest=this.GetComponent<EnergyController>();	
		
		//M ucitavaju se i dodeljuju lokalnim promenljivim, samo one se menjaju tokom rada
		// These keys are read on every launch, so the field initializers above are always
		// replaced. The defaults 25, 55, 25, 85, 15, 24 and 20 apply only before the first save.
		energijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra",25);
		energijaKuhinjaSoba = PlayerPrefs.GetInt("EnergijaKuhinja",55);
		energijaKupatiloSoba = PlayerPrefs.GetInt("EnergijaKupatilo",25);
		energijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba",85);
		trenutnaVrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce",15);
		trenutnaVrednostZdravlja = PlayerPrefs.GetInt("trenutnaVrednostZdravlja",24);
		trenutnaVrednostCistoceZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba",20);
		
		// Bars are set straight to the loaded values; the bathroom bar shows the sum of three
		// values, so the defaults give 25 + 15 + 20 = 60.
		MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeDnevna.PodesiProgress((float)energijaDnevnaSoba);
		MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeKuhinja.PodesiProgress((float)energijaKuhinjaSoba);
		MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeKupatilo.PodesiProgress((float)(energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba));
		MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeSpavaca.PodesiProgress((float)energijaSpavacaSoba);
	}
	
	void Start () 
	{
		// The list must be filled before ProveriPosleVremenskePauze, because
		// ProveriEnergijuCistoce iterates it to toggle the flies.
		listaMusica.Add(LivingRoomItemController.livingRoomItemController.musiceDnevna);
		listaMusica.Add(KitchenRoomItemController.kitchenRoomItemController.musiceKuhinja);
		listaMusica.Add(BathRoomItemController.bathRoomItemController.musiceKupatilo);
		listaMusica.Add(BedRoomItemController.bedRoomItemController.musiceSpavaca);
		listaMusica.Add(ChangeDressUpItemController.changeDressUpItemController.musiceDressUp);
		
		palimIgru=false;
		////tajmer na sekund update calibrationa dodavanje ili otimanje energije odnosno poena
		InvokeRepeating("Tajmer", 1f, 1f);
		ProveriPosleVremenskePauze();
		poceoMiniIgricu=false;
		odigraoMiniIgricu=false;
		pranjeAktivno=false;
	}
	
	void ProveriPosleVremenskePauze()
	{
		// Marks the moment the player entered the game; VratiVremeNotifikacije compares it with
		// the last scheduled notification time.
		PlayerPrefs.SetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString());
		// Elapsed-time changes to every meter are applied first, and only then are the need flags
		// recomputed, so they reflect the updated values.
		ProveriDnevnuSobu();
		ProveriKuhinju();
		ProveriKupatilo();
		ProveriSpavacu();
		ProveriZdravlje();
		ProveriCistocu();
		ProveriCistocuZuba();
		brojacPartijaMiniGames=0;
		//sad da proverim da li su se ostvarili uslovi za pojavu buggova energije
		ProveriEnergijuDnevna();
		ProveriEnergijuKuhinja();
		ProveriEnergijuKupatilo();
		ProveriEnergijuCistoce();
		ProveriEnergijuSpavanje();
		ProveriEnergijuCistoceZuba();
		ProveriEnergijuZdravlja();
		poceoMiniIgricu=false;
		odigraoMiniIgricu=false;
		odigraoBojankicu=false;
	}
	
	private void ProveriEnergijuDnevna()
	{
		// Below 10 of 100 the avatar counts as bored; 10 itself does not.
		if(energijaDnevnaSoba<10){
			smorenJe=true;
		}else{
			smorenJe=false;
		}
	}
	
	private void ProveriEnergijuKuhinja()
	{
		if(energijaKuhinjaSoba<10){
			gladanJe=true;
		}else{
			gladanJe=false;
		}
	}
	
	private void ProveriEnergijuKupatilo()
	{
		if(energijaKupatiloSoba<10)
		{
			pishkiMuSe=true;
		}else{
			pishkiMuSe=false;
		}
		// The WC sign animation follows pishkiMuSe, and the bathroom controller then refreshes its
		// own hint.
		BathRoomItemController.bathRoomItemController.WcSign.GetComponent<Animator>().SetBool("SignIsMoving",pishkiMuSe);
		BathRoom2DController.bathRoom2DController.PaliGasiRukuWcSign();
	}
	
	private void ProveriEnergijuSpavanje()
	{
		if(energijaSpavacaSoba<10)
		{
			umoranJe=true;
		}else{
			umoranJe=false;
		}

		//ako je aktivna korutina Povecaj Energiju u toku spavanja sa delayom, nemoj paliti skip (zabuna)
		if (!aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom) {
			// Skip-sleep buttons in three rooms appear exactly when umoranJe is true.
			LivingRoom2DController.livingRoom2DController.skipSleepDugme.SetActive(umoranJe);
			BathRoom2DController.bathRoom2DController.skipSleepDugme.SetActive(umoranJe);
			BedRoom2DController.bedRoom2DController.skipSleepDugme.SetActive(umoranJe);
		}
		// Sleeping only ends here: PovecajSpavacuZa1 stops adding at 100, and the next check calls
		// the bed room controller's wake method.
		if(energijaSpavacaSoba>=100 && BedRoom2DController.spavaAvatar)
		{
			Debug.Log("Probudi Pandu");
			if(BedRoom2DController.bedRoom2DController!=null)
				BedRoom2DController.bedRoom2DController.ProbudiAvataraKadaSeNaspava();
		}
	}
	
	private void ProveriEnergijuCistoce()
	{
		//cistoca
		if(trenutnaVrednostCistoce<5)
		{
			prljavJe=true;
		}else{
			prljavJe=false;
		}
		for (int i = 0; i < listaMusica.Count; i++) {
			((GameObject)listaMusica[i]).SetActive(prljavJe);
		}
		BathRoom2DController.bathRoom2DController.PaliGasiTusAnim();
		// Baby and boy scenes use the single child projector, while man and grandpa scenes use
		// separate head and body projectors; any other scene index falls back to the child setup.
		int ind=Application.loadedLevel;
		if(ind==MainSetterController.babySanta_MainScene_Index  || ind==MainSetterController.boySanta_MainScene_Index)
		{
			ProjektorStrokaDete.SetActive(true);
			ProjektorStrokaDedaGlava.SetActive(false);
			ProjektorStrokaDedaTelo.SetActive(false);
		}else if(ind==MainSetterController.manSanta_MainScene_Index ||ind==MainSetterController.granpaSanta_MainScene_Index){
			ProjektorStrokaDete.SetActive(false);
			ProjektorStrokaDedaGlava.SetActive(true);
			ProjektorStrokaDedaTelo.SetActive(true);
		}else{
			ProjektorStrokaDete.SetActive(true);
			ProjektorStrokaDedaGlava.SetActive(false);
			ProjektorStrokaDedaTelo.SetActive(false);
		}
		// Alpha is 1 minus cleanliness times 0.02, so cleanliness 3 gives 0.94 and 0 gives 1;
		// since this branch needs cleanliness below 5, the alpha stays between 0.92 and 1.
		if(prljavJe && !pranjeAktivno)
		{				
			Color boja=strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                          (1f-trenutnaVrednostCistoce*0.02f)));
			strokaMatDedaGlava.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                                   (1f-trenutnaVrednostCistoce*0.02f)));
			strokaMatDedaTelo.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                                  (1f-trenutnaVrednostCistoce*0.02f)));
			strokaMatZubi.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                              (1f-trenutnaVrednostCistoce*0.02f)));
		}else if(!pranjeAktivno){	
			Color boja=strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                          0f));
			strokaMatDedaGlava.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                                   0f));
			strokaMatDedaTelo.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                                  0f));
			strokaMatZubi.SetColor("_TintColor",new Color(boja.r,boja.g,boja.b,
			                                              0f));
		}
	}
	
	private void ProveriEnergijuCistoceZuba()
	{
		// Teeth count as dirty below 10; the value is written to PlayerPrefs immediately, without
		// a flush.
		if(trenutnaVrednostCistoceZuba<10){
			prljaviZubi=true;
		}else{
			prljaviZubi=false;
		}
		BathRoom2DController.bathRoom2DController.PaliGasiRukuPranjeZuba();
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba",trenutnaVrednostCistoceZuba);
	}
	
	private void ProveriEnergijuZdravlja()
	{
		bolestanJe = false;
		if(!PlayerPrefs.HasKey("prviputbolestan") && bolestanJe){
			PlayerPrefs.SetString("prviputbolestan", "sss");
			int[] kolicinaNamirnicaPotions = new int[4];
			kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
			kolicinaNamirnicaPotions[0]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicinaNamirnicaPotions);
		}
	}
	
	private void ProveriDnevnuSobu()
	{
		// After a mini game, the time played raises the meter by a tenth of a point per second,
		// and only the remaining away time drains it.
		if(odigraoMiniIgricu)
		{
			//ako je igrao onda proveravam drugaciji nacin
			int vremeMini=(int)((Time.time-vremePaljenjaMiniIgre)*0.1f);
			DodajEnergijuDnevna(vremeMini);
			//ovoliko je prosao ceo u pauzi
			int preostaloVreme=(int)(Time.realtimeSinceStartup-vremePaljenjaMiniIgreRealTime-(Time.time-vremePaljenjaMiniIgre));
			int brojacKojiDobijam= (int)(((float)preostaloVreme)/((float)sekundeZaSmanjenjeDnevna));
			SmanjiEnergijuDnevna(brojacKojiDobijam);
		}else if(odigraoBojankicu){
			//vreme igranja od momenta kad je danas upalio igru
			int vremeMini=(int)((Time.time-vremePaljenjaMiniIgre)*0.05f);
			DodajEnergijuDnevna(vremeMini);
			//ovoliko je prosao ceo u pauzi
			int preostaloVreme=(int)(Time.realtimeSinceStartup-vremePaljenjaMiniIgreRealTime-(Time.time-vremePaljenjaMiniIgre));
			int brojacKojiDobijam= (int)(((float)preostaloVreme)/((float)sekundeZaSmanjenjeDnevna));
			SmanjiEnergijuDnevna(brojacKojiDobijam);
		}else{
			//inace nije igrao da proveravam po izlasku
			DateTime currentDate = System.DateTime.Now;
			long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
			DateTime oldDate = DateTime.FromBinary(tempt);
			TimeSpan difference = currentDate.Subtract(oldDate);
			// Without either game, the drop comes from wall-clock time since the saved exit: 3600
			// seconds at 20 seconds per point is 180 points, which SmanjiEnergijuDnevna clamps at
			// 0.
			int jemDnevna=(int)((float)difference.TotalSeconds/sekundeZaSmanjenjeDnevna);
			SmanjiEnergijuDnevna(jemDnevna);
		}
	}
	
	private void ProveriKuhinju()
	{
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		// In the kitchen, time spent in the mini game also lowers the meter instead of raising it,
		// and the colouring game has no branch of its own, so it falls back to the exit-time
		// formula.
		if(odigraoMiniIgricu)
		{
			//ako je igrao onda proveravam drugaciji nacin
			int vremeMini=(int)((Time.time-vremePaljenjaMiniIgre)*0.1f);
			SmanjiEnergijuKuhinja(vremeMini);
			//ovoliko je prosao ceo u pauzi
			int preostaloVreme=(int)(Time.realtimeSinceStartup-vremePaljenjaMiniIgreRealTime-(Time.time-vremePaljenjaMiniIgre));
			int brojacKojiDobijam= (int)(((float)preostaloVreme)/((float)sekundeZaSmanjenjeKuhinja));
			SmanjiEnergijuKuhinja(brojacKojiDobijam);
		}else{
			// The integer division truncates in the same way as the float division used by the
			// other rooms for positive spans.
			int jemKuhinja=(int)difference.TotalSeconds/sekundeZaSmanjenjeKuhinja;
			SmanjiEnergijuKuhinja(jemKuhinja);
		}
	}
	
	private void ProveriKupatilo()
	{
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		// The bathroom meter always drains from wall-clock time since the exit, whatever games
		// were played.
		int jemKupatilo=(int)((float)difference.TotalSeconds/sekundeZaSmanjenjeKupatilo);
		SmanjiEnergijuKupatilo(jemKupatilo);
	}
	
	private void ProveriSpavacu()
	{
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		// When the avatar was left awake (or the key is missing) the bedroom meter drains by one
		// of three formulas using the out-of-game interval; when it was left asleep, the whole
		// span refills it at the increase rate.
		string provera=PlayerPrefs.GetString ("OstavljenDaSpava", "ne");
		if(provera=="ne"){
			if(odigraoMiniIgricu)
			{
				//ako je igrao onda proveravam drugaciji nacin
				int vremeMini=(int)((Time.time-vremePaljenjaMiniIgre)*0.1f);
				
				SmanjiEnergijuSpavanje(vremeMini);
				//ovoliko je prosao ceo u pauzi
				int preostaloVreme=(int)(Time.realtimeSinceStartup-vremePaljenjaMiniIgreRealTime-(Time.time-vremePaljenjaMiniIgre));
				int brojacKojiDobijam= (int)(((float)preostaloVreme)/((float)sekundeZaSmanjenjeSpavacaVanIgre));
				SmanjiEnergijuSpavanje(brojacKojiDobijam);
			}else if(odigraoBojankicu)
			{
				int vremeMini=(int)((Time.time-vremePaljenjaMiniIgre)*0.05f);
				
				SmanjiEnergijuSpavanje(vremeMini);
				//ovoliko je prosao ceo u pauzi
				int preostaloVreme=(int)(Time.realtimeSinceStartup-vremePaljenjaMiniIgreRealTime-(Time.time-vremePaljenjaMiniIgre));
				int brojacKojiDobijam= (int)(((float)preostaloVreme)/((float)sekundeZaSmanjenjeSpavacaVanIgre));
				SmanjiEnergijuSpavanje(brojacKojiDobijam);
			}else{
				int jemSpavaca=(int)((float)difference.TotalSeconds/sekundeZaSmanjenjeSpavacaVanIgre);
				SmanjiEnergijuSpavanje(jemSpavaca);
			}
		}else{
			int jemSpavaca=(int)((float)difference.TotalSeconds/sekundeZaPovecanjeSpavaca);
			DodajEnergijuSpavanje(jemSpavaca);
		}
	}
	
	private void ProveriCistocu()
	{
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		// Cleanliness uses half the bathroom interval, so with 20 seconds it loses one point every
		// 10 seconds away.
		int jemCistocu=(int)((float)difference.TotalSeconds/(sekundeZaSmanjenjeKupatilo*0.5f));
		SmanjiEnergijuCistoce(jemCistocu);
	}
	
	private void ProveriZdravlje()
	{
		int smontreprovere=0;
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		if(!Komunikacija.notifTest)
		{
			// Whole hours only, truncated: 150 minutes away costs 2 points, while in test mode
			// every minute costs one.
			smontreprovere=(int)difference.TotalHours;// sat za svako jedinicu
		}else{
			smontreprovere=(int)difference.TotalMinutes;
		}
		SmanjiEnergijuZdravlja(smontreprovere);
	}
	
	private void ProveriCistocuZuba()
	{
		DateTime currentDate = System.DateTime.Now;
		long tempt = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime oldDate = DateTime.FromBinary(tempt);
		TimeSpan difference = currentDate.Subtract(oldDate);
		int jemCistocu=(int)((float)difference.TotalSeconds/(sekundeZaSmanjenjeKupatilo*0.5f));// tolike sekunde 1 jedinica
		SmanjiEnergijuCistoceZuba(jemCistocu);
	}
	
	/// <summary>
	/// Each tick advances all four counters; stroking or tickling the avatar raises the living room
	/// meter, and otherwise it drains.
	/// </summary>
	private void Tajmer()
	{
		brojacSekundiDnevna++;
		brojacSekundiKuhinja++;
		brojacSekundiKupatilo++;
		brojacSekundiSpavaca++;
		
		if(LivingRoom2DController.mazisGa)
		{
			if(brojacSekundiDnevna>=sekundeZaPovecanjeDnevna)
			{
				brojacSekundiDnevna=0;
				PovecajDnevnuZa1();
				// The check comes after the increase, so the tick that takes the meter from 98 to
				// the capped 100 awards no points.
				if(energijaDnevnaSoba<100){
					LevelController.levelController.PovecajPoene(3);
				}
			}
		}else if(LivingRoom2DController.golickasGaPercetom){
			if(brojacSekundiDnevna>=sekundeZaPovecanjeDnevna)
			{
				brojacSekundiDnevna=0;
				PovecajDnevnuZa1();
				if(energijaDnevnaSoba<100){
					LevelController.levelController.PovecajPoene(3);
				}
			}
		}else{
			if(brojacSekundiDnevna>=sekundeZaSmanjenjeDnevna)
			{
				brojacSekundiDnevna=0;
				SmanjiDnevnuZa1();
			}
		}
		if(brojacSekundiKuhinja>=sekundeZaSmanjenjeKuhinja)
		{
			brojacSekundiKuhinja=0;
			SmanjiKuhinjuZa1();
		}
		// In-game cleanliness drops at the bathroom rate inside SmanjiKupatiloZa1, and tooth
		// cleanliness never changes on this timer.
		if(brojacSekundiKupatilo>=sekundeZaSmanjenjeKupatilo)
		{
			brojacSekundiKupatilo=0;
			SmanjiKupatiloZa1();
		}
		// While sleeping the bedroom meter rises at the increase interval; while awake it uses the
		// in-game interval, not the out-of-game one used for elapsed time.
		if(BedRoom2DController.spavaAvatar)
		{
			if(brojacSekundiSpavaca>=sekundeZaPovecanjeSpavaca)
			{
				brojacSekundiSpavaca=0;
				PovecajSpavacuZa1();
			}
		}else{
			if(brojacSekundiSpavaca>=sekundeZaSmanjenjeSpavacaUIgri)
			{
				brojacSekundiSpavaca=0;
				SmanjiSpavacuZa1();
			}
		}
		
	}
	
	//////////////////DNEVNA
	private void SmanjiDnevnuZa1()
	{
		// The floor at 0 keeps the meter from going negative on each tick.
		if(energijaDnevnaSoba>0)
		{
			energijaDnevnaSoba--;
		}
		ProveriEnergijuDnevna();
	}
	
	public void PrestaniSrce()
	{
		lerpujSrce = false;
	}

	private void PovecajDnevnuZa1()
	{
		if(energijaDnevnaSoba<100){
			// Adds 3 per tick and then caps, so 98 becomes 100; after the cap skale is at most 1,
			// which means lerpujSrce is set on every call.
			energijaDnevnaSoba+=3;
		}
		if(energijaDnevnaSoba>=100)
		{
			energijaDnevnaSoba=100;
		}

		skale =  (float)energijaDnevnaSoba/100.0f;
		if(skale <= 1.0f)
		{
			lerpujSrce = true;
		}

		ProveriEnergijuDnevna();
	}
	
	//////////////////KUHINJA
	
	private void SmanjiKuhinjuZa1()
	{
		if(energijaKuhinjaSoba>0)
		{
			energijaKuhinjaSoba--;
		}
		ProveriEnergijuKuhinja();
	}
	
	//////////////////KUPATILO
	
	private void SmanjiKupatiloZa1()
	{
		// Washing freezes both decrements, and the clamps keep the bathroom meter within 0 to 100.
		if(energijaKupatiloSoba>0 && !pranjeAktivno)
		{
			energijaKupatiloSoba--;
		}
		if(trenutnaVrednostCistoce>0 && !pranjeAktivno)
		{
			trenutnaVrednostCistoce--;
		}
		if(energijaKupatiloSoba<0)
		{
			energijaKupatiloSoba=0;
		}
		if(energijaKupatiloSoba>=100)
		{
			energijaKupatiloSoba=100;
		}
		ProveriEnergijuKupatilo();
		ProveriEnergijuCistoce();
	}
	
	//////////////////SPAVACA
	private void SmanjiSpavacuZa1()
	{
		if(energijaSpavacaSoba>0)
		{
			energijaSpavacaSoba--;
		}
		ProveriEnergijuSpavanje();
	}
	private void PovecajSpavacuZa1()
	{
		// Adds one point of meter and one score point only below 100, so a full meter gives
		// nothing.
		if(energijaSpavacaSoba<100){
			energijaSpavacaSoba+=1;
			LevelController.levelController.PovecajPoene(1);
		}
		ProveriEnergijuSpavanje();
	}
	
	void Update()
	{
		
		// Each frame the tint moves 2% of the way to alpha 0; all four materials take strokaMat's
		// current colour as their start, so they fade in step with it.
		if(pranjeAktivno){
			Color boja=strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(boja.r,boja.g,boja.b,
			                                                                                      0), .02f));
			strokaMatDedaGlava.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(boja.r,boja.g,boja.b,
			                                                                                               0), .02f));
			strokaMatDedaTelo.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(boja.r,boja.g,boja.b,
			                                                                                              0), .02f));
			strokaMatZubi.SetColor("_TintColor",Color.Lerp(strokaMat.GetColor("_TintColor"),new Color(boja.r,boja.g,boja.b,
			                                                                                          0), .02f));
		}
		
		if( Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f )
		{
			trenutnaVrednostDnevna = Mathf.Lerp( trenutnaVrednostDnevna, (float)energijaDnevnaSoba, brzinaLerpa);
			MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeDnevna.PodesiProgress(trenutnaVrednostDnevna);
		}
		if( Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f )
		{
			trenutnaVrednostKuhinja = Mathf.Lerp( trenutnaVrednostKuhinja, (float)energijaKuhinjaSoba, brzinaLerpa);
			MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeKuhinja.PodesiProgress(trenutnaVrednostKuhinja);
		}
		// The bathroom bar targets the sum of the bathroom meter, cleanliness and tooth
		// cleanliness, matching what Awake set.
		if( Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba)) > 0.01f )
		{
			trenutnaVrednostKupatilo = Mathf.Lerp( trenutnaVrednostKupatilo, (float)(energijaKupatiloSoba+trenutnaVrednostCistoce+trenutnaVrednostCistoceZuba), brzinaLerpa);
			MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeKupatilo.PodesiProgress(trenutnaVrednostKupatilo);
		}
		if( Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f )
		{
			trenutnaVrednostSpavaca = Mathf.Lerp( trenutnaVrednostSpavaca, (float)energijaSpavacaSoba, brzinaLerpa);
			MutualItems2DRoomsController.mutualItems2DRoomsController.duggmeSpavaca.PodesiProgress(trenutnaVrednostSpavaca);
		}
		
		// Keyboard shortcuts change the meters or the score directly; the else-if chain handles
		// only one key per frame.
		if (Input.GetKeyUp (KeyCode.A)) {
			DodajEnergijuDnevna (5);
		}else if(Input.GetKeyUp (KeyCode.L)){
			LevelController.levelController.PovecajPoene (100);
		}else if(Input.GetKeyUp (KeyCode.S)){
			DodajEnergijuKuhinja (5);
		}else if(Input.GetKeyUp (KeyCode.R)){
			trenutnaVrednostZdravlja=1;
			ProveriEnergijuZdravlja();
		}else if(Input.GetKeyUp (KeyCode.D)){
			Opran();
		}else if(Input.GetKeyUp (KeyCode.F)){
			DodajEnergijuSpavanje (5);
		}else if(Input.GetKeyUp (KeyCode.B)){
			SmanjiEnergijuKupatilo (50);
			ProveriEnergijuKupatilo();
		}else if(Input.GetKeyUp (KeyCode.Q)){
			SmanjiEnergijuCistoce (50);
			ProveriEnergijuCistoce();
		}
	}
	
	/// <summary>
	/// These getters return the stored values, not the eased values shown on the bars.
	/// </summary>
	public int VratiEnergijuCistoceZuba()
	{
		return trenutnaVrednostCistoceZuba;
	}
	
	public int VratiEnergijuCistoce()
	{
		return trenutnaVrednostCistoce;
	}
	
	public int VratiEnergijuDnevna()
	{
		return energijaDnevnaSoba;
	}
	
	public int VratiEnergijuKuhinja()
	{
		return energijaKuhinjaSoba;
	}
	
	public int VratiEnergijuKupatilo()
	{
		return energijaKupatiloSoba;
	}
	
	public int VratiEnergijuSpavaca()
	{
		return energijaSpavacaSoba;
	}
	
	public void DodajEnergijuDnevna(int en)
	{
		// The cap is applied first, so the next check holds on every call and the points equal en
		// clamped to 0–101 even if the meter was already full; for example, adding 5 at 98 gives
		// 100 and 5 points.
		energijaDnevnaSoba+=en;
		if(energijaDnevnaSoba>100)
		{
			energijaDnevnaSoba=100;
		}
		
		if(energijaDnevnaSoba<=100){
			LevelController.levelController.PovecajPoene(Mathf.Clamp(en,0,101));
		}
		
		ProveriEnergijuDnevna();
	}
	
	/// <summary>
	/// Same gain and cap as DodajEnergijuDnevna, but no points are awarded.
	/// </summary>
	public void DodajEnergijuDnevnaIzTeretane(int en)
	{
		energijaDnevnaSoba+=en;
		if(energijaDnevnaSoba>100)
		{
			energijaDnevnaSoba=100;
		}
		ProveriEnergijuDnevna();
	}
	
	public void SmanjiEnergijuDnevna(int en)
	{
		energijaDnevnaSoba-=en;
		if(energijaDnevnaSoba<0)
		{
			energijaDnevnaSoba=0;
		}
		ProveriEnergijuDnevna();
	}
	
	public void DodajEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba+=en;
		if(energijaKuhinjaSoba>100)
		{
			energijaKuhinjaSoba=100;
		}
		if(energijaKuhinjaSoba<=100){
			LevelController.levelController.PovecajPoene(Mathf.Clamp(en,0,101));
		}
		ProveriEnergijuKuhinja();
	}
	
	public void SmanjiEnergijuKuhinja(int en)
	{
		energijaKuhinjaSoba-=en;
		if(energijaKuhinjaSoba<0)
		{
			energijaKuhinjaSoba=0;
		}
		ProveriEnergijuKuhinja();
	}
	
	public void Pishkio(bool malaNuzda)
	{
		// Started by name so that PrekiniNuzdu can stop it with StopCoroutine using the same
		// string.
		StartCoroutine("Nuzda",malaNuzda);
	}
	
	public void PrekiniNuzdu()
	{
		StopCoroutine("Nuzda");
	}
	
	private IEnumerator Nuzda(bool mala)
	{
		// Brings the bathroom meter back to 50 in steps every half second: 10 steps (5 s) when
		// mala is true, otherwise 14 steps (7 s). Integer division drops the remainder, so from 23
		// the gap is 27, the steps of 2 reach 43, and the final assignment sets 50 and awards 27
		// points. If stopped early, the partial steps remain and the final set and points never
		// happen.
		int razlika=50-energijaKupatiloSoba;
		if(mala)
		{
			for (int i=0; i<10; i++)
			{	
				yield return new WaitForSeconds(.5f);
				energijaKupatiloSoba+=razlika/10;
				ProveriEnergijuKupatilo();
			}
		}else{
			for (int i=0; i<14; i++)
			{	
				yield return new WaitForSeconds(.5f);
				energijaKupatiloSoba+=razlika/14;
				ProveriEnergijuKupatilo();
			}
		}
		energijaKupatiloSoba=50;
		LevelController.levelController.PovecajPoene(razlika);
		ProveriEnergijuKupatilo();
	}
	
	public void KrecePranje()
	{
		// Washing flag only; the fade and the frozen decrements follow from it elsewhere.
		pranjeAktivno=true;
	}
	public void StaoPranje()
	{
		pranjeAktivno=false;
	}
	public void Opran()
	{
		pranjeAktivno=false;
		// Points only when not already clean; the check that follows sees pranjeAktivno as false
		// and sets the tint alpha to 0 because cleanliness is now 25.
		if(trenutnaVrednostCistoce<25)
		{
			LevelController.levelController.PovecajPoene(25);
		}
		trenutnaVrednostCistoce=25;
		ProveriEnergijuCistoce();
	}
	
	public void OpraniZubi()
	{
		// Values of 22 and above are left unchanged, so 23 stays 23 and earns nothing; anything
		// lower is reset to 25 with 25 points.
		if(trenutnaVrednostCistoceZuba<22)
		{
			LevelController.levelController.PovecajPoene(25);
			trenutnaVrednostCistoceZuba=25;
		}
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
		ProveriEnergijuCistoceZuba();
	}
	
	public void SmanjiEnergijuKupatilo(int en)
	{
		// Cleanliness is also rechecked, because a bathroom change refreshes the shared bathroom
		// hints.
		energijaKupatiloSoba-=en;
		if(energijaKupatiloSoba<0)
		{
			energijaKupatiloSoba=0;
		}
		ProveriEnergijuKupatilo();
		ProveriEnergijuCistoce();
	}
	
	public void SmanjiEnergijuCistoce(int en)
	{
		trenutnaVrednostCistoce-=en;
		if(trenutnaVrednostCistoce<0)
		{
			trenutnaVrednostCistoce=0;
		}
		ProveriEnergijuCistoce();
	}
	
	public void SmanjiEnergijuCistoceZuba(int en)
	{
		trenutnaVrednostCistoceZuba-=en;
		if(trenutnaVrednostCistoceZuba<0)
		{
			trenutnaVrednostCistoceZuba=0;
		}
		ProveriEnergijuCistoceZuba();
	}
	
	public void DodajEnergijuSpavanje(int en)
	{
		Debug.Log("dodaje "+en);
		// Capped at 100 with the same points rule as the living room, so adding 5 at 97 still
		// awards 5 points.
		energijaSpavacaSoba+=en;
		if(energijaSpavacaSoba>100)
		{
			energijaSpavacaSoba=100;
		}
		if(energijaSpavacaSoba<=100){
			LevelController.levelController.PovecajPoene(Mathf.Clamp(en,0,101));
		}
		ProveriEnergijuSpavanje();
		
	}
	
	public void SmanjiEnergijuSpavanje(int en)
	{
		energijaSpavacaSoba-=en;
		if(energijaSpavacaSoba<0)
		{
			energijaSpavacaSoba=0;
		}
		ProveriEnergijuSpavanje();
	}
	
	private void SmanjiEnergijuZdravlja(int en)
	{
		// Health never drops below 0.
		trenutnaVrednostZdravlja-=en;
		if(trenutnaVrednostZdravlja<0)
		{
			trenutnaVrednostZdravlja=0;
		}
		ProveriEnergijuZdravlja();
	}
	
	public void PijeSleepNapitakIzAjncera()
	{
		// Started by name, which is what lets OnDisable stop it with StopCoroutine using the same
		// string.
		StartCoroutine("PovecajEnergijuSpavanjeSaDelayom");
	}
	
	/// <summary>
	/// While true, ProveriEnergijuSpavanje does not toggle the skip-sleep buttons, and OnDisable
	/// applies the potion at once.
	/// </summary>
	bool aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom = false;
	private IEnumerator PovecajEnergijuSpavanjeSaDelayom()
	{
		aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom=true;
		yield return new WaitForSeconds(2.5f);
		PopioPotionEnergijaSpavanje();
		aktivnaKorutinaPovecajEnergijuSpavanjeSaDelayom=false;
	}
	
	public void PopioPotionEnergijaSpavanje()
	{
		PotionsEffectController.potionsEffectController.gameObject.SetActive(true);
		// The effect is shown in the first active room found, checked in the order living room,
		// kitchen, bathroom, bedroom.
		if(LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)
		{
			PotionsEffectController.potionsEffectController.SkipSleepEffectDnevna.SetActive(true);
		}else if(KitchenRoom2DController.kitchenRoom2DController.gameObject.activeInHierarchy){
			PotionsEffectController.potionsEffectController.SkipSleepEffectKuhinja.SetActive(true);
		}else if(BathRoom2DController.bathRoom2DController.gameObject.activeInHierarchy){
			PotionsEffectController.potionsEffectController.SkipSleepEffectKupatilo.SetActive(true);
		}else if(BedRoom2DController.bedRoom2DController.gameObject.activeInHierarchy){
			PotionsEffectController.potionsEffectController.SkipSleepEffectSpavaca.SetActive(true);
		}
		// 20 points only when the meter was not already full; the value is then written to
		// PlayerPrefs right away.
		if(energijaSpavacaSoba<100){
			LevelController.levelController.PovecajPoene(20);
		}
		energijaSpavacaSoba=100;
		umoranJe=false;
		PlayerPrefs.SetInt("EnergijaSpavacaSoba",energijaSpavacaSoba);
		ProveriEnergijuSpavanje();
		// GameObject.Find runs twice, once for the null check and once for the call.
		if(GameObject.Find("brojacAchivement")!=null)
			GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkEnergyPotion();
	}
	
	public void PopioPotionHungry()
	{
		PotionsEffectController.potionsEffectController.gameObject.SetActive(true);
		PotionsEffectController.potionsEffectController.HungryEffectKuhinja.SetActive(true);
		gladanJe = true;
		// A meter of 0 makes the following check set gladanJe as well.
		energijaKuhinjaSoba=0;
		ProveriEnergijuKuhinja();
		if(GameObject.Find("brojacAchivement")!=null)
			GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkHungryPotion();
	}
	
	public void PopioPotionHealth()
	{
		PotionsEffectController.potionsEffectController.gameObject.SetActive(true);
		PotionsEffectController.potionsEffectController.HealthEffectKuhinja.SetActive(true);
		bolestanJe=false;
		// Always awards 20 points, even when health is already 24.
		trenutnaVrednostZdravlja=24;
		LevelController.levelController.PovecajPoene(20);
		ProveriEnergijuZdravlja();
		if(GameObject.Find("brojacAchivement")!=null)
			GameObject.Find("brojacAchivement").GetComponent<AchCounter>().DrinkHealthPotion();
	}
	
	/// <summary>
	/// Shows the effect and the achievement only; no meter changes.
	/// </summary>
	public void PopioPotionSize()
	{
		PotionsEffectController.potionsEffectController.gameObject.SetActive(true);
		PotionsEffectController.potionsEffectController.SmanjivanjeEffectKuhinja.SetActive(true);
		if(GameObject.Find("brojacAchivement")!=null)
			GameObject.Find("brojacAchivement").GetComponent<AchCounter>().BackToBabyAch();
	}
	
	void OnApplicationPause(bool paused)
	{
		// On pause the state is flushed before the reminders are scheduled; on resume the elapsed
		// time is applied, the pending reminders are cancelled and scheduling is re-enabled.
		if(!palimIgru)
		{
			if(paused)
			{
				Debug.Log("Ide na pauzu");
				SacuvajVremenaIzlaz();
				//prilikom prelaska na pauzu regujem na spavanje
				if(BedRoom2DController.spavaAvatar){
					PlayerPrefs.SetString("OstavljenDaSpava", "da");
				}else{
					PlayerPrefs.SetString("OstavljenDaSpava", "ne");
				}
				PlayerPrefs.Save ();
				ZakaziSveNotifikacije();
			}else{
				Debug.Log("Vraca se sa pauze");
				// Resume uses the same elapsed-time path as a cold start, measured from the exit
				// time written at pause.
				ProveriPosleVremenskePauze();
				poceoMiniIgricu=false;
				odigraoMiniIgricu=false;
				ObrishiStareNotifikacije();
				Komunikacija.moguNotifikacije = true;
			}
		}
	}
	
	private void ZakaziSveNotifikacije()
	{
		// Nothing is scheduled unless both Komunikacija flags are true.
		if (Komunikacija.moguNotifikacije && Komunikacija.notifDozvojene)
		{
			//treba da zakazivem sve notifikacije
			ZakaziNotifikacije();
			ZakaziNotifikacijuZaSedamDana ();
			ZakaziNotifikacijaSpecialOffer();
			ZakaziNotifikacijuUdevetUvece();

			//ove notifikacije se obavezno zakazuju ali su posebne za praznike
			ZakaziNotif25Decembra();
			ZakaziNotif7Januar();
			ZakaziNotif1Januar();
		}	
	}

	private void ZakaziNotif25Decembra()
	{
		// Finds the next 25 December at 17:00 local time, moving forward a year while that moment
		// is already past; on 26 December it picks the following year. The unconditional scheduler
		// then sends it without the daytime window or the hourly throttle.
		int currentYear = DateTime.Now.Year;
		DateTime specDatum = new DateTime(currentYear,12, 25, 17, 0, 0, DateTimeKind.Local);
		int brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		while (brojSekundi<0)
		{
			currentYear++;
			specDatum = new DateTime(currentYear,12, 25, 17, 0, 0, DateTimeKind.Local);
			brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		}
		ZakaziFinalnuNotifikacijuBezUslova (18,brojSekundi, 110);
	}

	private void ZakaziNotif7Januar()
	{
		int currentYear = DateTime.Now.Year;
		// Same search for the next 7 January at 17:00.
		DateTime specDatum = new DateTime(currentYear,1, 7, 17, 0, 0, DateTimeKind.Local);
		int brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		while (brojSekundi<0)
		{
			currentYear++;
			specDatum = new DateTime(currentYear,1, 7, 17, 0, 0, DateTimeKind.Local);
			brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		}
		ZakaziFinalnuNotifikacijuBezUslova (19,brojSekundi, 112);
	}

	private void ZakaziNotif1Januar()
	{
		int currentYear = DateTime.Now.Year;
		// Same search for the next 1 January at 17:00.
		DateTime specDatum = new DateTime(currentYear,1, 1, 17, 0, 0, DateTimeKind.Local);
		int brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		while (brojSekundi<0)
		{
			currentYear++;
			specDatum = new DateTime(currentYear,1, 1, 17, 0, 0, DateTimeKind.Local);
			brojSekundi = (int)(specDatum - DateTime.Now).TotalSeconds;
		}
		ZakaziFinalnuNotifikacijuBezUslova (18,brojSekundi, 111);
	}
	
	private void ZakaziNotifikacijaSpecialOffer()
	{
		if (Komunikacija.prikaziSpecial)
		{
			// One day ahead; the integer Random.Range excludes its upper bound, so random is 0 or
			// 1 and exactly one of the two texts is used.
			int ZaKojeVreme = 86400;
			int random = UnityEngine.Random.Range (0, 2);
			if(random==0){
				ZakaziFinalnuNotifikaciju (8, ZaKojeVreme, 101);
			}else if (random==1){
				ZakaziFinalnuNotifikaciju (9, ZaKojeVreme, 101);
			}
		}
	}

	private void ZakaziFinalnuNotifikacijuBezUslova (int notifId, int zaKojeVreme, int idNotifikacije)
	{
		// Delays are raised to at least 60 seconds. The text is the notifId-th child of the first
		// node in the localized XML resource for the saved language, which defaults to "Engleski",
		// and it is passed through ArabicFixer.Fix for "Arapski". The Java method
		// NotifikacijaStandardna on the current Android activity then receives the text, the id
		// and the delay in seconds.
		if (zaKojeVreme < 60) {
			zaKojeVreme = 60;
		}
		string notifikacija;
		string jezikNotifikacije = PlayerPrefs.GetString ("jezik", "Engleski");
		TextAsset notifikacijaText = (TextAsset)Resources.Load ("Lokalizacija/Notifikacije/" + jezikNotifikacije);
		XmlDocument xUNotifikacija = new XmlDocument ();
		xUNotifikacija.LoadXml (notifikacijaText.ToString ());
		XmlNode tempxuNotifikacija = xUNotifikacija.FirstChild;
		notifikacija = tempxuNotifikacija.ChildNodes [notifId].InnerText;
		if (jezikNotifikacije == "Arapski") 
		{
			notifikacija = ArabicFixer.Fix (notifikacija);
		}
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
				activity.Call ("NotifikacijaStandardna", notifikacija, idNotifikacije, zaKojeVreme);
			}
		}
	}
	
	private void ZakaziFinalnuNotifikaciju (int notifId, int zaKojeVreme, int idNotifikacije)
	{
		// Unlike the unconditional version, the delay here goes through the hourly throttle in
		// VratiVremeNotifikacije and is then moved into the 9:00–21:59 window.
		if(zaKojeVreme<60)
		{
			zaKojeVreme=60;
		}
		string notifikacija;
		string jezikNotifikacije = PlayerPrefs.GetString("jezik","Engleski");
		TextAsset notifikacijaText = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/"+jezikNotifikacije);
		XmlDocument xUNotifikacija = new XmlDocument();
		xUNotifikacija.LoadXml(notifikacijaText.ToString());
		XmlNode tempxuNotifikacija= xUNotifikacija.FirstChild;
		notifikacija = tempxuNotifikacija.ChildNodes[notifId].InnerText;
		if(jezikNotifikacije=="Arapski"){
			notifikacija = ArabicFixer.Fix(notifikacija);
		}
		DateTime vremeNotif = VratiVremeNotifikacije (zaKojeVreme);
		//setujem da se prokazuje izmedju 9 iz jutra i 21 uvece ako je van toga dana dodajem i vracam u ok 
		if(vremeNotif.Hour>21)
		{
			vremeNotif = vremeNotif.AddHours (9);
			vremeNotif = vremeNotif.AddHours (9-(vremeNotif.Hour));
		}else if(vremeNotif.Hour<9){
			vremeNotif = vremeNotif.AddHours (9-(vremeNotif.Hour));
		}
		// The final delay is measured from the current time, so the 60-second minimum above
		// applies only to the requested delay, not to this result.
		int sekunde = (int)vremeNotif.Subtract (System.DateTime.Now).TotalSeconds;
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call ("NotifikacijaStandardna", notifikacija, idNotifikacije,sekunde);
			}
		}
	}
	
	private DateTime VratiVremeNotifikacije(int zaKojeVreme)
	{
		DateTime vremeNotifikacije;
		// With no stored limit, the reminder goes at now plus the delay, and the next allowed time
		// is set one hour after that.
		if(!PlayerPrefs.HasKey("ZabranaNotifikacije"))
		{
			Debug.Log("nema zabranu (prvi put)");
			DateTime datumZabrane = System.DateTime.Now.AddSeconds (zaKojeVreme + 3600);
			DateTime vremeNotif = System.DateTime.Now.AddSeconds (zaKojeVreme);
			Debug.Log ("Vreme Ulaza je " + vremeNotif);
			vremeNotifikacije = vremeNotif;
			PlayerPrefs.SetString ("ZabranaNotifikacije", datumZabrane.ToBinary ().ToString ());
			PlayerPrefs.SetString ("VremeNotifikacije", vremeNotif.ToBinary ().ToString ());
		}
		else{
			Debug.Log("ima zabranu ");
			DateTime datumZabrane;
			long tempZabrane = Convert.ToInt64 (PlayerPrefs.GetString ("ZabranaNotifikacije",System.DateTime.Now.ToBinary().ToString()));
			datumZabrane = DateTime.FromBinary (tempZabrane);
			TimeSpan razlikaDatuma = new TimeSpan (0);
			DateTime vremeUlaza; 
			long tempIz = Convert.ToInt64 (PlayerPrefs.GetString ("VremeUlazaNotifikacije",System.DateTime.Now.ToBinary().ToString()));
			vremeUlaza = DateTime.FromBinary (tempIz);
			DateTime zakazanoVreme;
			long tempZK = Convert.ToInt64 (PlayerPrefs.GetString ("VremeNotifikacije",System.DateTime.Now.ToBinary().ToString()));
			zakazanoVreme = DateTime.FromBinary (tempZK);
			// Compares the raw stored binary values: if the player entered before the last
			// scheduled reminder time, the reminder is scheduled fresh from now.
			if(tempIz< tempZK){
				Debug.Log("ima zabranu  zakazivanje pre notifikacije");
				DateTime noviDatumZabrane = System.DateTime.Now.AddSeconds (zaKojeVreme + 3600);
				PlayerPrefs.SetString ("ZabranaNotifikacije", noviDatumZabrane.ToBinary ().ToString ());
				DateTime noviDatumNotif = System.DateTime.Now.AddSeconds (zaKojeVreme);
				vremeNotifikacije = noviDatumNotif;
				PlayerPrefs.SetString ("VremeNotifikacije", noviDatumNotif.ToBinary ().ToString ());
			}else{
				Debug.Log("ima zabranu  zakazivanje posle notifikacije");
				// If the limit ends before now plus the delay, the reminder is scheduled fresh;
				// otherwise it is placed exactly at the limit, and the limit moves an hour later.
				// For example, a limit 30 minutes away and a 10-minute delay put the reminder at
				// the limit.
				razlikaDatuma = datumZabrane.Subtract(System.DateTime.Now.AddSeconds (zaKojeVreme));
				if(razlikaDatuma<new TimeSpan(0)){
					Debug.Log("ima zabranu  zakazivanje posle zabrane");
					DateTime noviDatumZabrane = System.DateTime.Now.AddSeconds (zaKojeVreme + 3600);
					PlayerPrefs.SetString ("ZabranaNotifikacije", noviDatumZabrane.ToBinary ().ToString ());
					DateTime noviDatumNotif = System.DateTime.Now.AddSeconds (zaKojeVreme);
					vremeNotifikacije = noviDatumNotif;
					PlayerPrefs.SetString ("VremeNotifikacije", noviDatumNotif.ToBinary ().ToString ());
				}else{
					Debug.Log("ima zabranu  zakazivanje pre zabrane");
					DateTime noviDatumZabrane = datumZabrane.AddSeconds (3600);
					PlayerPrefs.SetString ("ZabranaNotifikacije", noviDatumZabrane.ToBinary ().ToString ());
					DateTime noviDatumNotif = datumZabrane;
					vremeNotifikacije = noviDatumNotif;
					PlayerPrefs.SetString ("VremeNotifikacije", noviDatumNotif.ToBinary ().ToString ());
					
				}
			}	
		}
		return vremeNotifikacije;
	}
	
	private void ZakaziNotifikacije()
	{
		// Old reminders are cancelled first, so only one meter reminder is pending after each
		// call.
		ObrishiStareNotifikacije();
		//ako spava avatar, prvo se budi spusti tu notifikaciju
		if(BedRoom2DController.spavaAvatar)
		{
			ZakaziNotifikacijuSpavacaSobaSpava();
		}else{//avatar ne spava
			// Each value is the seconds until that meter reaches zero: the meter value times its
			// seconds per point, so a kitchen at 55 with 20 seconds per point gives 1100.
			int jemSpavaca=energijaSpavacaSoba*sekundeZaSmanjenjeSpavacaVanIgre;
			int jemDnevna=energijaDnevnaSoba*sekundeZaSmanjenjeDnevna;
			int jemKuhinja=energijaKuhinjaSoba*sekundeZaSmanjenjeKuhinja;
			int jemKupatilo= energijaKupatiloSoba*sekundeZaSmanjenjeKupatilo;
			// Cleanliness uses twice the bathroom interval per point, and teeth one hour per
			// point, so 20 tooth points give 72000 seconds.
			int jemCistocu= trenutnaVrednostCistoce *sekundeZaSmanjenjeKupatilo*2;
			int jemCistocuZuba =trenutnaVrednostCistoceZuba* 3600;
			//provere da budu u sekundama
			if(jemSpavaca<0){
				jemSpavaca=0;
			}
			if(jemDnevna<0){
				jemDnevna=0;
			}
			if(jemKuhinja<0){
				jemKuhinja=0;
			}
			if(jemKupatilo<0){
				jemKupatilo=0;
			}
			if(jemCistocu<0){
				jemCistocu=0;
			}
			if(jemCistocuZuba<0){
				jemCistocuZuba=0;
			}
			//uporedjujem koja je najnega, da li da se budi,kuhinja, kupatilo, dnevna, prvo zobi
			if(jemSpavaca <= jemDnevna && jemSpavaca <= jemKuhinja && jemSpavaca <= jemKupatilo && jemSpavaca <= jemCistocu && jemSpavaca <= jemCistocuZuba)
			{
				//ne spava, nema dosta energije za spavanje
				ZakaziNotifikacijuSpavacaSobaNeSpava();
			}else if(jemKuhinja <= jemSpavaca && jemKuhinja <= jemDnevna && jemKuhinja <= jemCistocuZuba && jemKuhinja <= jemKupatilo && jemKuhinja <= jemCistocu)

			{
				//kuhinja prazna
				ZakaziNotifikacijuKuhinja();
			}else if(jemKupatilo <= jemSpavaca && jemKupatilo <= jemDnevna && jemKupatilo <= jemCistocuZuba && jemKupatilo <= jemKuhinja && jemKupatilo <= jemCistocu)
			{
				ZakaziNotifikacijuKupatilo();
			}else if(jemDnevna <= jemSpavaca && jemDnevna <= jemKuhinja && jemDnevna <= jemCistocuZuba && jemDnevna <= jemKupatilo && jemDnevna <= jemCistocu)
			{
				ZakaziNotifikacijuDnevnaSoba();
			}else if(jemCistocuZuba <= jemSpavaca && jemCistocuZuba <= jemDnevna && jemCistocuZuba <= jemKuhinja && jemCistocuZuba <= jemCistocu && jemCistocuZuba <= jemKupatilo)
			{
				ZakaziNotifikacijuKadSuPrljaviZubi();
			}
		}
	}
	
	private void ZakaziNotifikacijuKadSuPrljaviZubi()
	{
		int jemCistocuZuba =trenutnaVrednostCistoceZuba* 3600;
		if(jemCistocuZuba<0){
			jemCistocuZuba=0;
		}
		int trenutni = System.DateTime.Now.Hour;
		// Only whole hours of delay are added to the current hour; if the result lands at 22 or
		// later, or at 8 or earlier, the delay becomes the time to the next 9:00. At 14:30:00 with
		// 20 hours, 14 + 20 = 34, so the delay becomes 32400 + (86400 − 52200) = 66600 seconds,
		// which is 09:00 the next day.
		if((trenutni+jemCistocuZuba/3600)>=22 || (trenutni+jemCistocuZuba/3600)<=8){
			if(trenutni <9){
				jemCistocuZuba= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemCistocuZuba= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		ZakaziFinalnuNotifikaciju (6, jemCistocuZuba,107);
	}
	
	//inace spava zakazuje se budjenje notifikacije jer se sam pali iako je zatvorena aplikacija, znaci da se ovde sad gasi aplikacija
	private void ZakaziNotifikacijuSpavacaSobaSpava()
	{
		// Seconds until the meter is full while sleeping: at 40, that is 60 × 20 = 1200 seconds,
		// and the same night rule moves it to 9:00.
		int jemSpavaca=(100-energijaSpavacaSoba)*sekundeZaPovecanjeSpavaca;
		int trenutni = System.DateTime.Now.Hour;
		if((trenutni+jemSpavaca/3600)>=22 || (trenutni+jemSpavaca/3600)<=8){
			if(trenutni <9){
				jemSpavaca= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemSpavaca= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		ZakaziFinalnuNotifikaciju (2,jemSpavaca,103);
	}
	
	//inace ne spava zakazuje se pustanje notifikacije
	private void ZakaziNotifikacijuSpavacaSobaNeSpava()
	{
		// Seconds until the awake meter empties at the out-of-game rate, with the same move to
		// 9:00 at night.
		int jemSpavaca=energijaSpavacaSoba*sekundeZaSmanjenjeSpavacaVanIgre;
		if(jemSpavaca<0){
			jemSpavaca=0;
		}
		int trenutni = System.DateTime.Now.Hour;
		if((trenutni+jemSpavaca/3600)>=22 || (trenutni+jemSpavaca/3600)<=8){
			if(trenutni <9){
				jemSpavaca= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemSpavaca= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		ZakaziFinalnuNotifikaciju (3,jemSpavaca,104);
	}
	
	private void ZakaziNotifikacijuKuhinja()
	{
		// The kitchen reminder uses the same night rule; both possible texts share id 105.
		int jemKuhinja=energijaKuhinjaSoba*sekundeZaSmanjenjeKuhinja;
		if(jemKuhinja<0){
			jemKuhinja=0;
		}
		int trenutni = System.DateTime.Now.Hour;
		if((trenutni+jemKuhinja/3600)>=22 || (trenutni+jemKuhinja/3600)<=8){
			if(trenutni <9){
				jemKuhinja= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemKuhinja= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		
		//cisto da budu u 2 prostorije kuhinja 1 i 4 brojac
		int randomKuhinja= UnityEngine.Random.Range(0,2);
		if(randomKuhinja==0){
			ZakaziFinalnuNotifikaciju (1,jemKuhinja, 105);
		}else if (randomKuhinja==1){
			ZakaziFinalnuNotifikaciju (4,jemKuhinja, 105);
		}
	}
	
	private void ZakaziNotifikacijuKupatilo()
	{
		// The bathroom meter's time to empty, with the same move to 9:00 at night.
		int jemKupatilo= energijaKupatiloSoba*sekundeZaSmanjenjeKupatilo;
		if(jemKupatilo<0){
			jemKupatilo=0;
		}
		int trenutni = System.DateTime.Now.Hour;
		if((trenutni+jemKupatilo/3600)>=22 || (trenutni+jemKupatilo/3600)<=8){
			if(trenutni <9){
				jemKupatilo= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemKupatilo= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		ZakaziFinalnuNotifikaciju (5,jemKupatilo, 106);
	}
	
	private void ZakaziNotifikacijuDnevnaSoba()
	{
		// The living room meter's time to empty, with the same move to 9:00 at night.
		int jemDnevna=energijaDnevnaSoba*sekundeZaSmanjenjeDnevna;
		if(jemDnevna<0){
			jemDnevna=0;
		}
		int trenutni = System.DateTime.Now.Hour;
		if((trenutni+jemDnevna/3600)>=22 || (trenutni+jemDnevna/3600)<=8){
			if(trenutni <9){
				jemDnevna= 9*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second );
			}else{
				jemDnevna= 9*3600+ (24*3600-(trenutni*3600 +  System.DateTime.Now.Minute *60+ System.DateTime.Now.Second ));
			}
		}
		//zimi se bira izmedju 10 a ne 6 notifikacija, dodaju se zimske
		int randomDnevna=0;
		// In December and January ten texts are possible, and in other months six; most share id
		// 108, but two use their own ids.
		if(System.DateTime.Now.Month>11 || System.DateTime.Now.Month<2){
			randomDnevna= UnityEngine.Random.Range(0,10);
		}else{
			randomDnevna= UnityEngine.Random.Range(0,6);
		}
		if(randomDnevna==0){
			ZakaziFinalnuNotifikaciju (0, jemDnevna, 108);
		}else if (randomDnevna==1){
			ZakaziFinalnuNotifikaciju (14, jemDnevna, 108);
		}else if(randomDnevna==2){
			ZakaziFinalnuNotifikaciju (15, jemDnevna, 108);
		}else if(randomDnevna==3){
			ZakaziFinalnuNotifikaciju (16, jemDnevna, 108);
		}else if (randomDnevna==4){
			ZakaziFinalnuNotifikaciju (17, jemDnevna, 108);
		}else if (randomDnevna==5){
			ZakaziFinalnuNotifikaciju (20, jemDnevna, 113);
		}else if(randomDnevna==6){
			ZakaziFinalnuNotifikaciju (11, jemDnevna, 108);
		}else if(randomDnevna==7){
			ZakaziFinalnuNotifikaciju (12, jemDnevna, 114);
		}else if(randomDnevna==8){
			ZakaziFinalnuNotifikaciju (13, jemDnevna, 108);
		}else if(randomDnevna==9){
			ZakaziFinalnuNotifikaciju (21, jemDnevna, 108);
		}
	}
	
	private void ZakaziNotifikacijuUdevetUvece()
	{
		int trenutni = System.DateTime.Now.Hour;
		int trenutniMin = System.DateTime.Now.Minute;
		int zaKojeVreme=0;
		// Before 21:00 the delay runs to 21:00, so 18:40 gives 140 minutes, or 8400 seconds. From
		// 21:00 on it runs to midnight plus 540 minutes, which is 09:00 the next day, so 22:15
		// gives 645 minutes. Seconds are not subtracted, so the time can be up to 59 seconds late.
		if(trenutni<21){
			int brojMinuta = (21-trenutni)*60-trenutniMin;
			zaKojeVreme =  brojMinuta * 60;
		}else{
			int TempNoc=540;
			int ostatakdanaUMinutima=(24-trenutni)*60 -trenutniMin;
			zaKojeVreme =  (TempNoc + ostatakdanaUMinutima) * 60;
		}
		ZakaziFinalnuNotifikacijuBezUslova (7,zaKojeVreme, 109);
	}
	
	private void ZakaziNotifikacijuZaSedamDana()
	{
		// 604800 seconds, sent without the daytime window or the throttle.
		int zaKojeVreme = (7*24*3600);//7 dana
		ZakaziFinalnuNotifikacijuBezUslova (10,zaKojeVreme, 102);
	}
	
	private void ObrishiStareNotifikacije()
	{
		// Asks the object named Komunikacija to cancel its notifications through SendMessage;
		// nothing happens when that object is missing.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("OtkaziNotifikacije");
		}
	}
}
