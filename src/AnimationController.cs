/*
 * Drives the main model's Animator from a serialized table of animation entries. Callers pass a
 * table index, and PustiAnimaciju writes that row's brojka_animacije to the "BrojAnimacije"
 * integer, copies the row's click lock into the static zabranaKlika and can schedule a delayed
 * sound. A coroutine started by name as "Cekaj" waits a duration and then calls PustiIdle, which
 * picks the next idle row from static EnergyController flags and per-state counters, rotating
 * regular and extended idles and sometimes activating objekatZaSlushanje. Most action methods
 * first stop "Cekaj" so that a pending return to idle cannot override them; the timer is restarted
 * only by VratiUIdlePoPotrebi or by a repeated request. Counters, coroutines and Invoke timers
 * also handle repeated head clicks, the tickling loop and several timed effects.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Every method reaches MainModelController.mainModelController, SoundController.soundController
/// and other static instances directly, so those objects must exist before any of these methods
/// run.
/// </summary>
public class AnimationController : MonoBehaviour {
	[System.Serializable]
	public class Animacija{
		public string ime_animacije;
		public int brojka_animacije;
		/// <summary>
		/// When true, the sound numbered broj_zvuka is passed to SoundController.PustiZvuk after
		/// kashnjenje_zvuka seconds.
		/// </summary>
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		/// <summary>
		/// Matters only when the same index is requested twice in a row. True rewinds the current
		/// Animator state instead of setting the parameter again; false sets the parameter again.
		/// </summary>
		public bool istaAnimacijaVisePuta = true;
		/// <summary>
		/// Copied into the static zabranaKlika every time the row starts; the flag is cleared again
		/// when "Cekaj" finishes.
		/// </summary>
		public bool blokirajKlik = true;
		/// <summary>
		/// Read by VratiUIdlePoPotrebi to decide whether the row gets a timed return to idle.
		/// </summary>
		public bool vraca_se_u_idle = true;
	}
	/// <summary>
	/// Indices are not range-checked, so an index past the end throws IndexOutOfRangeException
	/// inside PustiAnimaciju.
	/// </summary>
	public Animacija[] niz_animacija;
	
	/// <summary>
	/// Per-state idle counters that PustiIdle advances to alternate regular and extended idles.
	/// trenutnaAnimacija holds the last requested index and starts at 0, so a first request for
	/// index 0 takes the repeat path.
	/// </summary>
	private int brojIdleBolestan, brojIdleStandardan, brojIdlePiski, brojIdleGladan, 
	brojIdleUmoran, btojIdleSmoren, brojIdlePrljav, brojIdleSlusanje, trenutnaAnimacija,brojIdlePrljaviZubi;
	

	/// <summary>
	/// Name of the Animator integer used by PustiPravuAnimaciju; several methods write
	/// "BrojAnimacije" as a literal, so both must name the same parameter.
	/// </summary>
	private string imePromenljiveAnimatora = "BrojAnimacije";
	public static AnimationController animationControler = null;
	

	/// <summary>
	/// -1 until "Cekaj" has run once; afterwards it holds the last duration it waited, which repeat
	/// requests reuse.
	/// </summary>
	private float lastWaitingTime = -1;
	private float maxTransitionTime = 0.15f;

	/// <summary>
	/// Static flags shared with other controllers; zabranaKlika gates the click handlers below and
	/// is reset in Start.
	/// </summary>
	public static bool 
		zabranaKlika = false, 
		RadujeSeZbogPromeneDekora = false, 
		PromenioOutfit = false;
	
	/// <summary>
	/// blokirajSlusanje stops PustiIdle from activating objekatZaSlushanje. It is cleared at the
	/// end of every PustiIdle pass, so it blocks one pass at most.
	/// </summary>
	private bool
		pustiPrviAnimZaGutanje = true ,
		blokirajSlusanje = false,
		vracaSeUIdle = false;
	
	/// <summary>
	/// Hand-off value for PustiZvukSaKashnjenjem: it is set just before the coroutine starts and
	/// zeroed once the coroutine has used it.
	/// </summary>
	private float kashnjenje = 0;

	/// <summary>
	/// Base index for ReakcijaNakonGutanja, which plays rows 56, 57 or 58.
	/// </summary>
	private int 
		pocetniIndexAnim = 56,
		PrvaAnimacijaIgranje = 52 ;

	public GameObject objekatZaSlushanje;

	/// <summary>
	/// brojUdaracaGlava counts head hits inside a 5 s window, glava alternates between the two fall
	/// rows, and the two extended indices cycle 0, 1, 2.
	/// </summary>
	private int brojUdaracaGlava ,
				glava ,
				indexExtendedGladan,
				indexExtendedAnimSmoren ;

	/// <summary>
	/// grudvanje is set after a fall and used up by the next accepted head click in the living
	/// room; dozvoljenoPonovnoUdaranjeUGlavu lets head clicks through the click lock during the
	/// fall delay.
	/// </summary>
	private bool grudvanje ,
				 dozvoljenoPonovnoUdaranjeUGlavu = false;

	/// <summary>
	/// Time.time when petting began; ZavrshioGolicanje compares elapsed time against 5 s and 10 s.
	/// </summary>
	private float vremePocetkaMazenja;
	
	private int 
		stomak,
		levaRuka,
		desnaRuka;
	
	private int 
		brojAnim,
		brojAnimIgranje;
	
	public bool igraZaChristmas = false;

	/// <summary>
	/// Cancels any pending return to idle without starting a new animation.
	/// </summary>
	public void PokrenutAnimSlusanje(){
		StopCoroutine("Cekaj");
	}

	public int getTrenutnaAnimacija(){
		return trenutnaAnimacija;
	}
	
	/// <summary>
	/// Static fields keep their values across scene loads, so the click lock is cleared here in
	/// case an earlier instance left it set.
	/// </summary>
	void Start () {
		zabranaKlika = false;
	}
	
	public void UgasiPunchObjekat(){
	}
	
	public void  PustiAnimacijuBre (int anim){
		PustiAnimaciju(anim);
	}
	
	/// <summary>
	/// Decides between restarting the current row and switching rows. For example, if row 26 is
	/// playing and 26 is requested again with istaAnimacijaVisePuta true, the Animator jumps to 3%
	/// of its current state, the sound restarts, and "Cekaj" restarts with the last duration.
	/// </summary>
	void  PustiAnimaciju (int anim) {
		zabranaKlika = niz_animacija [anim].blokirajKlik;
		Debug.Log ("pusta animaciju: " + anim + " Zabrana Klika: " + zabranaKlika);
		
		bool animToast = false;
		// Compared before trenutnaAnimacija is overwritten, because the comparison needs the
		// previous value.
		if (anim == trenutnaAnimacija) {
			animToast = true;
		}
		
		trenutnaAnimacija = anim;
		
		if (animToast) {
			if(niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta){
				vracaSeUIdle = niz_animacija[anim].vraca_se_u_idle;
				// The previous timer is stopped first so that only one return-to-idle stays
				// pending. While lastWaitingTime is still -1, no timer starts.
				StopCoroutine ("Cekaj");
				if(lastWaitingTime > 0){
					StartCoroutine("Cekaj", lastWaitingTime);
				}
				Debug.Log ("********************* anim je tipa vise puta pusta ponovo "+ niz_animacija[anim].ime_animacije + " id : " + anim);
				// The integer parameter is not touched on this path; only the playback position of
				// the state now playing is moved.
				MainModelController.mainModelController.GetComponent<Animator> ().ForceStateNormalizedTime (0.03f);
				
				// Stopping the old sound coroutine keeps at most one delayed sound pending, since
				// both share kashnjenje.
				StopCoroutine("PustiZvukSaKashnjenjem");
				if(niz_animacija[anim].ima_zvuk){
					kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
					StartCoroutine("PustiZvukSaKashnjenjem",niz_animacija[anim].broj_zvuka);
				}
				
				return;				
			}else {
				Debug.Log ("********************* anim je tipa vise puta pusta animaciju standardno" + niz_animacija[anim].ime_animacije + " id : " + anim);
				StopCoroutine ("Cekaj");
				// Writes the same parameter value again, then restarts the timer with the last
				// duration, because PustiPravuAnimaciju itself stops "Cekaj".
				PustiPravuAnimaciju(anim);
				if(lastWaitingTime > 0){
					StartCoroutine("Cekaj", lastWaitingTime);
				}
				return;
			}
		}
		
		
		else {
			Debug.Log ("********************* anim je standardnog tipa pusta animaciju standardno" + niz_animacija[anim].ime_animacije + " id : " + anim);
			PustiPravuAnimaciju(anim);
		}
	}

	/// <summary>
	/// The duration comes from the caller. "Cekaj" starts only if the current row has
	/// vraca_se_u_idle set; otherwise any pending timer is cancelled and the row keeps playing
	/// until something else is requested.
	/// </summary>
	public void VratiUIdlePoPotrebi(float animDuration){
		StopCoroutine("Cekaj");
		vracaSeUIdle = niz_animacija[trenutnaAnimacija].vraca_se_u_idle;
		if(vracaSeUIdle){
			StartCoroutine("Cekaj",animDuration);
			vracaSeUIdle = false;
		}
	}
	
	
	/// <summary>
	/// Used for every real row change: it stops any pending idle timer so an old timer cannot
	/// interrupt the new row, sets the Animator parameter, then restarts the row's optional delayed
	/// sound.
	/// </summary>
	void PustiPravuAnimaciju(int anim){
		StopCoroutine ("Cekaj");
		vracaSeUIdle = niz_animacija[anim].vraca_se_u_idle;
		
		MainModelController.mainModelController.GetComponent<Animator> ().SetInteger (imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
		
		StopCoroutine("PustiZvukSaKashnjenjem");
		if(niz_animacija[anim].ima_zvuk){
			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem",niz_animacija[anim].broj_zvuka);
		}
	}
	
	/// <summary>
	/// Zeroes every idle counter except brojIdleBolestan, so each need-state rotation and the
	/// listening cadence start over.
	/// </summary>
	private void  ResetujIdleBrojace () {
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljav = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		btojIdleSmoren = 0;
	}
	
	public void UgasiSlushanje(){
		// Unlike PustiIdle, this does not check objekatZaSlushanje for null.
		objekatZaSlushanje.SetActive(false);
	}
	
	//Blokira Slusanja jer se zove posle svakog speak teksta
	public void BlokirajSlusanjeZbogZvuka(){
		blokirajSlusanje = true;
		ResetujIdleBrojace();
	}
	
	/// <summary>
	/// Blocks listening and cancels the idle timer. A non-zero arg also cancels again 0.05 s later,
	/// catching a timer started in between. The block is lifted after 0.2 s, or earlier by
	/// PustiIdle.
	/// </summary>
	public void  ZaustaviCekanje (int arg) {
		blokirajSlusanje = true;
		StopCoroutine ("Cekaj");
		if(arg!=0){
			StartCoroutine("ZaustaviAnimacijeCekanja");
		}
		StartCoroutine("OdblokirajSlusanje");
	}
	
	IEnumerator ZaustaviAnimacijeCekanja(){
		yield return new WaitForSeconds(0.05f);
		StopCoroutine ("Cekaj");
	}
	
	IEnumerator OdblokirajSlusanje(){
		yield return new WaitForSeconds(0.2f);
		blokirajSlusanje = false;
	}
	
	/// <summary>
	/// Records the duration before waiting so that repeat requests can reuse it. It then clears the
	/// click lock and goes idle with the tag "cekaj", which matches none of the special tags in
	/// PustiIdle.
	/// </summary>
	IEnumerator Cekaj (float cekanje) {
		lastWaitingTime = cekanje;
		yield return new WaitForSeconds (cekanje);
		zabranaKlika = false;
		PustiIdle( "cekaj");
	}
	
	/// <summary>
	/// StartCoroutine runs this up to the first yield at once, so kashnjenje is read at start. The
	/// sound is skipped if sve3D is inactive when the delay ends.
	/// </summary>
	IEnumerator PustiZvukSaKashnjenjem(int zvuk){
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0;
		if(Scene3dController.scene3dController.sve3D.activeInHierarchy){
			SoundController.soundController.PustiZvuk(zvuk);
		}
	}
	
	/// <summary>
	/// odakle is a tag for the caller. Branches are tested in order and the first match wins:
	/// dress-up room, then each EnergyController flag, then "promenaSobe", then the default. So
	/// "promenaSobe" matters only when no need flag is set.
	/// </summary>
	public void  PustiIdle (string odakle) {
		
		vracaSeUIdle = false;
		
		if (MainModelController.mainModelController.AnimZvezdice != null) {
			MainModelController.mainModelController.AnimZvezdice.SetActive (false);
		}
		VratiSenkuNaPocetnu ();
		
		if(objekatZaSlushanje != null){
			objekatZaSlushanje.SetActive(false);
		}
		
		// These tags restart every counter, so the next idle of any need state begins its rotation
		// from zero.
		if(odakle == "PrekinuoTus" || 
		   odakle == "zavrsioMazenje" || 
		   odakle == "PratioGlavom" || 
		   odakle == "PratioIgracku" ||
		   odakle == "ZavrsioSaPogledomNaHranu"){
			ResetujIdleBrojace();
		}else if(odakle == "gasenjeDijaloga"){
			blokirajSlusanje = true;
		}
		
		if(DressUpSoba.dressUpSoba.gameObject.activeInHierarchy){
			PustiMiddleAnimDressUp();
		}else if (EnergyController.pishkiMuSe == true) {
			objekatZaSlushanje.SetActive(false);
			
			Debug.Log ("Broj IDle Piski " + brojIdlePiski);	
			// Counter trace: 0 and 1 play row 26, 2 plays 27, 3 plays 26, 4 plays 26 and resets to
			// 0, and the increment below makes it 1. After the first cycle, row 27 comes every
			// fourth call, and sound 29 is stopped on counters 2 and 4.
			if (brojIdlePiski == 2) {
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (27);
				SoundController.soundController.ZaustaviJedanZvuk(29);
			}else if (brojIdlePiski == 4) {
				SoundController.soundController.ZaustaviJedanZvuk(29);
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (26);
				brojIdlePiski = 0;
			}else{
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (26);
			}
			brojIdlePiski++;
		}else if (EnergyController.gladanJe == true) {
			objekatZaSlushanje.SetActive(false);
			
			// Even counters play the next extended variant (24, 25, 5 in turn), odd counters play
			// row 23. Trace: calls give 24, 23, 25, 23; brojIdleSlusanje reaches 2 on the fourth
			// call, so the listening object can appear then.
			if (brojIdleGladan % 2 == 0) {
				StopCoroutine ("Cekaj");
				PustiExtendedAnimaGladan ();
			}else{
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (23);
				brojIdleSlusanje ++;
				
				// The listening object shows on every second regular idle, counted across all need
				// states, and only if the avatar is awake, sve3D is active, nothing blocks it, and
				// the call did not come from listening or recording.
				if(brojIdleSlusanje%2 == 0 && 
				   BedRoom2DController.spavaAvatar == false &&
				   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
				   blokirajSlusanje == false && 
				   odakle != "izslushanje" &&
				   odakle != "everyPlayRecord"&&
				   Komunikacija.blokirajSlusanjeZbogVidea == false
				   ){
					objekatZaSlushanje.SetActive(true);
				}
				
			}
			
			brojIdleGladan++;
			Debug.Log ("zove idle gladan " + brojIdleGladan);
		}else if (EnergyController.prljaviZubi == true) {
			objekatZaSlushanje.SetActive(false);
			Debug.Log ("zove idle prljavi zubi " + brojIdlePrljaviZubi);
			
			// The extended routine resets this counter to 0 and the increment below makes it 1, so
			// the extended row plays on the third call and then every second call.
			if(brojIdlePrljaviZubi == 2){
				PustiExtendedPrljaviZubiAnim ();
			}else{
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (0);
				brojIdleSlusanje ++;
				
				if(brojIdleSlusanje%2 == 0 && 
				   BedRoom2DController.spavaAvatar == false &&
				   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
				   blokirajSlusanje == false && 
				   odakle != "izslushanje" &&
				   odakle != "everyPlayRecord"&&
				   Komunikacija.blokirajSlusanjeZbogVidea == false){
					objekatZaSlushanje.SetActive(true);
				}
			}
			
			brojIdlePrljaviZubi++;
		}else if (EnergyController.umoranJe == true) {
			objekatZaSlushanje.SetActive(false);
			
			Debug.Log ("zove idle umoran " + brojIdleUmoran);	
			// Same cadence as the teeth branch: extended on counter 2, then the counter is reset.
			// The extended row is 51 while the bedroom object is active and 22 otherwise.
			if (brojIdleUmoran == 2) {
				StopCoroutine ("Cekaj");
				if(BedRoom2DController.bedRoom2DController.gameObject.activeInHierarchy){
					PustiAnimacijuBre(51);
					Debug.Log ("zove extended idle umoran u spavacoj sobi");
				}else{
					PustiAnimacijuBre (22);
					Debug.Log ("zove extended idle umoran");
				}
				brojIdleUmoran = 0;
			}else{
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (21);
				Debug.Log ("zove idle umoran 2");
				brojIdleSlusanje ++;
				
				if(brojIdleSlusanje%2 == 0 && 
				   BedRoom2DController.spavaAvatar == false &&
				   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
				   blokirajSlusanje == false && 
				   odakle != "izslushanje" &&
				   odakle != "everyPlayRecord"&&
				   Komunikacija.blokirajSlusanjeZbogVidea == false){
					objekatZaSlushanje.SetActive(true);
				}
			}
			
			
			
			brojIdleUmoran++;
			
		}else if (EnergyController.smorenJe == true) {
			
			objekatZaSlushanje.SetActive(false);
			
			StopCoroutine ("Cekaj");
				// Even counters cycle the extended rows 31, 30, 4; odd counters play row 20.
				// Bubble 9 shows when brojIdleSlusanje is a multiple of 3, so at multiples of 6 it
				// can coincide with the listening object.
				if(btojIdleSmoren % 2 == 0){
					pustiExtendedSmoren();
				}else{
					PustiAnimacijuBre (20);
					
					brojIdleSlusanje ++;
					
					if(brojIdleSlusanje%2 == 0 && 
					   BedRoom2DController.spavaAvatar == false &&
					   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
					   blokirajSlusanje == false && 
					   odakle != "izslushanje" &&
					   odakle != "everyPlayRecord"&&
					   Komunikacija.blokirajSlusanjeZbogVidea == false){
						objekatZaSlushanje.SetActive(true);
					}
					
					if(brojIdleSlusanje%3 == 0 && 
					   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
					   blokirajSlusanje == false){
						Bubbles2DController.bubbles2DController.UpaliBubble(9);
					}
				}
			
			btojIdleSmoren++;
		}else if (EnergyController.prljavJe == true) {
			objekatZaSlushanje.SetActive(false);
			
			Debug.LogError ("zove idle prljav je " + brojIdlePrljav);	
			StopCoroutine ("Cekaj");
				// pustiExtendedPrljav resets the counter to 0 and the increment makes it 1, so
				// extended and regular idles alternate.
				if(brojIdlePrljav % 2 == 0){
					pustiExtendedPrljav();
				}else{
					PustiAnimacijuBre (0);
					
					brojIdleSlusanje ++;
					
					if(brojIdleSlusanje%2 == 0 && 
					   BedRoom2DController.spavaAvatar == false &&
					   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
					   blokirajSlusanje == false && 
					   odakle != "izslushanje" &&
					   odakle != "everyPlayRecord"&&
					   Komunikacija.blokirajSlusanjeZbogVidea == false){
						objekatZaSlushanje.SetActive(true);
					}
					
					if(brojIdleSlusanje%3 == 0 && 
					   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
					   blokirajSlusanje == false){
						Bubbles2DController.bubbles2DController.UpaliBubble(6);
					}
				}
			
			brojIdlePrljav++;
		}else if(odakle == "promenaSobe"){
			//slusanje se ne pokrece pri promeni sobe
			objekatZaSlushanje.SetActive(false);
			Debug.Log("zove idle ako je energija puna pri promene sobe");
			StopCoroutine ("Cekaj");
			// Plays row 19 and never shows the listening object on this path.
			PustiAnimacijuBre (19);
		}else {
			
			objekatZaSlushanje.SetActive(false);
			
			StopCoroutine ("Cekaj");
			// In the default idle, the listening object shows on every pass where its conditions
			// hold, with no counter check.
			PustiAnimacijuBre (0);
			
			if(BedRoom2DController.spavaAvatar == false &&
			   Scene3dController.scene3dController.sve3D.activeInHierarchy &&
			   blokirajSlusanje == false && 
			   odakle != "izslushanje" &&
			   odakle != "everyPlayRecord"&&
			   Komunikacija.blokirajSlusanjeZbogVidea == false
			   ){
				objekatZaSlushanje.SetActive(true);
			}
			Debug.Log("zove idle brojIdleSlusanje " + brojIdleSlusanje + blokirajSlusanje);	
		}
		
		// Ends any one-pass block set by gasenjeDijaloga, BlokirajSlusanjeZbogZvuka or another
		// caller.
		blokirajSlusanje = false;
		
	}
	
	private void PustiExtendedAnimaGladan(){
		if(indexExtendedGladan == 0){
			PustiAnimacijuBre(24);
		}else if(indexExtendedGladan == 1){
			PustiAnimacijuBre(25);
			SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(25, 0.3f);
		}else if(indexExtendedGladan == 2){
			PustiAnimacijuBre(5);
		}
		
		// Wraps 0, 1, 2, 0; the index survives counter resets, so the variant sequence continues
		// across idle cycles.
		indexExtendedGladan = (indexExtendedGladan+1)%3;
	}
	
	
	public void MenjaStajling(){
		
		UgasiSlushanje();
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (63);
		brojIdleStandardan = 0;
	}
	
	public void AnimRukaviceDressUp(){
		PustiAnimacijuBre(42);
	}
	
	/// <summary>
	/// PustiIdle calls this whenever the dress-up room is active, so that room's idle is always row
	/// 41.
	/// </summary>
	public void PustiMiddleAnimDressUp(){
		UgasiSlushanje();
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (41);
		brojIdleStandardan = 0;
	}
	
	public void pustiExtendedSmoren(){
		if (indexExtendedAnimSmoren == 0) {
			PustiAnimacijuBre (31);
		}else if (indexExtendedAnimSmoren == 1) {
			PustiAnimacijuBre (30);
		}else if (indexExtendedAnimSmoren == 2) {
			PustiAnimacijuBre (4);
		}
		indexExtendedAnimSmoren = (indexExtendedAnimSmoren+1)%3;
	}
	
	public void pustiExtendedPrljav(){
		// The counter set to 0 here becomes 1 when PustiIdle increments it, so the next prljav
		// idle takes the odd path.
		PustiAnimacijuBre (65);
		brojIdlePrljav = 0;
	}
	
	/// <summary>
	/// The listening object is hidden and counters are reset even if the click is then refused.
	/// Clicks pass when unlocked, or during the fall delay, when PadanjePesleUdaracaUGlavu locks
	/// clicks but permits head hits.
	/// </summary>
	public void  KlikNaGlavu () {
		objekatZaSlushanje.SetActive(false);
		ResetujIdleBrojace();
		StopCoroutine("PadanjePesleUdaracaUGlavu");
		if ((zabranaKlika == false)||(dozvoljenoPonovnoUdaranjeUGlavu==true)) {
			
			// After a fall in the living room, the next accepted head click plays Grudvanje
			// instead of a hit and restarts hit counting.
			if ((grudvanje) && (LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)) {
				Grudvanje();
				grudvanje = false;
				VratiBrojUdarca();
			}else {
				Debug.Log ("KlikNaGlavu");
				
				brojIdleStandardan = 0;
				
				if (MisijeGlavnaKontrola.kontrolaMisija != null) {
					MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (48, 1, 48);
				}
				
				StopCoroutine ("Cekaj");
				

				// Each hit restarts the 5 s reset timer below. Hits at 0 s, 2 s and 4 s make the
				// count 3, which is more than 2, so the fall starts. A hit at 10 s counts as 1,
				// because the count was reset at 9 s.
				brojUdaracaGlava ++;
				
				SoundController.soundController.PustiZvuk (6);
				PustiAnimacijuBre (1);
				
				if ((brojUdaracaGlava > 2) && (LivingRoom2DController.livingRoom2DController.gameObject.activeInHierarchy)) {
					// A fourth hit during the 0.5 s wait stops the pending fall at the top of this
					// method and starts it again, because the count is now 4, so the fall is
					// postponed.
					StartCoroutine("PadanjePesleUdaracaUGlavu");
				}
				
				if (GameObject.Find ("brojacAchivement") != null) {
					GameObject.Find ("brojacAchivement").GetComponent<AchCounter>().Achievement_poking_time ();
				}
				
				CancelInvoke("VratiBrojUdarca");
				Invoke("VratiBrojUdarca",5);
			}
		}
	}
	
	void VratiBrojUdarca(){
		Debug.Log("vraca broj udaraca na 0");
		brojUdaracaGlava = 0;
	}
	
	/// <summary>
	/// Opens a 0.5 s window for more hits, then clears the hit count and alternates between rows 2
	/// and 3 using glava. It then arms grudvanje for the next head click.
	/// </summary>
	IEnumerator PadanjePesleUdaracaUGlavu(){
		dozvoljenoPonovnoUdaranjeUGlavu=true;
		zabranaKlika=true;
		yield return new WaitForSeconds(0.5f);
		zabranaKlika=false;
		dozvoljenoPonovnoUdaranjeUGlavu=false;
		StopCoroutine ("Cekaj");
		objekatZaSlushanje.SetActive(false);
		VratiBrojUdarca ();
		if (glava == 0) {
			glava ++;
			Debug.Log ("pusti onesvesti se2");
			PustiAnimacijuBre(2);
		}else if (glava == 1) {
			glava = 0;
			Debug.Log ("pusti onesvesti se2");
			PustiAnimacijuBre(3);
		}
		grudvanje = true;
	}
	
	
	/// <summary>
	/// Shows only the second fall shadow, after returning its first child to the local origin.
	/// </summary>
	public void  PaliSenkuZaPadUdarac2 () {
		MainModelController.mainModelController.senkaNormalna.SetActive (false);
		MainModelController.mainModelController.senkaPadaUdarac3.SetActive (false);
		
		Transform nosImenu2 = MainModelController.mainModelController.senkaPadaUdarac2.transform.GetChild(0).transform;
		nosImenu2.localPosition = new Vector3(0,0,0);
		
		MainModelController.mainModelController.senkaPadaUdarac2.SetActive (true);
	}
	
	public void  PaliSenkuZaPadUdarac3 () {
		MainModelController.mainModelController.senkaNormalna.SetActive (false);
		MainModelController.mainModelController.senkaPadaUdarac2.SetActive (false);
		
		Transform nosImenu3 = MainModelController.mainModelController.senkaPadaUdarac3.transform.GetChild(0).transform;
		nosImenu3.localPosition = new Vector3(0,0,0);
		
		MainModelController.mainModelController.senkaPadaUdarac3.SetActive (true);
	}
	
	/// <summary>
	/// The tickle loop is either waiting on the Invoke or inside the coroutine, so both are
	/// cancelled.
	/// </summary>
	public void PrekidGolicanja(){
		
		StopCoroutine("Cekaj");
		Debug.Log("PrekidGolicanja");
		
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		
		PustiAnimacijuBre(0);
		SoundController.soundController.ZaustaviSveZvuke();
	}
	
	public void ResetujVremePocetakMazenja(){
		vremePocetkaMazenja = Time.time;
	}
	
	/// <summary>
	/// Starts the loop: row 16 now, and after 5 s PustiMazenjeEx1 plays row 17 and schedules the
	/// return.
	/// </summary>
	public void PoceoGolicanje(){
		
		vremePocetkaMazenja = Time.time;
		
		
		
		StopCoroutine("Cekaj");
		Debug.Log("PoceoGolicanje");
		PustiAnimacijuBre(16);
		Invoke("PustiMazenjeEx1",5);
	}
	

	
	
	void PustiMazenjeEx1(){
		Debug.Log("Mazenje Extended");
		CancelInvoke("PustiMazenjeEx1");
		PustiAnimacijuBre(17);
		StartCoroutine("MazenjeExtended1");
	}
	
	IEnumerator MazenjeExtended1(){
		// 79.16f/30f is about 2.64 s, so one full cycle of row 16 (5 s) plus row 17 lasts about
		// 7.64 s.
		yield return new WaitForSeconds(79.16f/30f);
		PustiAnimacijuBre(16);
		Invoke("PustiMazenjeEx1",5);
	}

	
	
	
	/// <summary>
	/// Stops the loop, its sounds and the counters, and blocks listening for the next idle. If
	/// petting started at t=100 and ends at t=107, 7 s is over 5, so row 72 plays; it is under 10,
	/// so no mission is reported.
	/// </summary>
	public void ZavrshioGolicanje(){
		
		SoundController.soundController.ZaustaviJedanZvuk(86);
		
		StopCoroutine("Cekaj");
		CancelInvoke("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		
		brojIdleStandardan = 0;
		
		SoundController.soundController.ZaustaviJedanZvuk(20);
		SoundController.soundController.ZaustaviJedanZvuk(18);
		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljav = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		btojIdleSmoren = 0;
		
		
		BlokirajSlusanjeZbogZvuka();
		UgasiSlushanje ();
		
		if(Time.time - vremePocetkaMazenja > 5){
			Debug.Log("****************************Pusta random ljubavnu animaciju odavde");
			// This branch does not go through PustiIdle, so the listening block set above stays
			// until the next PustiIdle pass.
			PustiAnimZavrsioMazenje();
		}else{
			PustiIdle("zavrsioMazenje");
		}
		
		if(Time.time - vremePocetkaMazenja > 10){
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (1, 1, 1);//ako je mazio 10 sekundi i duze
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (20, 1, 20);//ako je mazio 10 sekundi i duze
		}
	}
	
	
	/// <summary>
	/// Same cleanup as ZavrshioGolicanje, but it always returns to idle, whatever the elapsed time.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		StopCoroutine("Cekaj");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine("MazenjeExtended1");
		
		brojIdleStandardan = 0;
		SoundController.soundController.ZaustaviJedanZvuk(20);
		SoundController.soundController.ZaustaviJedanZvuk(18);
		
		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		btojIdleSmoren = 0;
		
		
		BlokirajSlusanjeZbogZvuka();
		UgasiSlushanje ();
		
			PustiIdle("zavrsioMazenje");
		
	}
	
	public void PrekiniGolickanjeZbogLevelUp(){
		StopCoroutine("Cekaj");
		
		brojIdleStandardan = 0;
		SoundController.soundController.ZaustaviJedanZvuk(20);
		SoundController.soundController.ZaustaviJedanZvuk(18);
		
		brojIdleBolestan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		btojIdleSmoren = 0;
		
		
		BlokirajSlusanjeZbogZvuka();
		UgasiSlushanje ();
		
		
		PustiIdle("zavrsioGolickanje");
	}
	
	void  PustiAnimZavrsioMazenje () {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(72);
		
	}
	
	public void PustiAnimGolickanje () {
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(52);
		
	}
	
	
	public void  KlikNaStomak () {
		if (zabranaKlika == false) {
			Debug.Log ("KlikNaStomak"); 
			brojIdleStandardan = 0;
			
			StopCoroutine("Cekaj");
			if(Komunikacija.test){
				PustiAnimacijuBre (33);
			}else{
				PustiAnimacijuBre (33);
			}
		}
	}
	
	/// <summary>
	/// The PlayerPrefs value "kojeKape" defaults to -1; the values 7, 10 and 11 disable the ear
	/// reaction along with the click lock.
	/// </summary>
	public void  KlikNaLevoUvo () {
		
		bool pravaKapa = false;
		int kapaTugeDaSkrineUsi = PlayerPrefs.GetInt("kojeKape", -1);
		if(kapaTugeDaSkrineUsi == 7 ||
		   kapaTugeDaSkrineUsi == 10 ||
		   kapaTugeDaSkrineUsi == 11){
			pravaKapa = true;
		}
		
		if (zabranaKlika == false && pravaKapa ==false) {
			Debug.Log ("KilikNaLevoUvo"); 
			
			
			PustiAnimUlayeruUsi (1);
		}
	}
	
	bool VratiRandomTrueIliFalse () {
		// Random.Range with ints excludes the upper bound, so 500 of the 1000 values 0–999 return
		// true: an even chance.
		if (Random.Range(0,1000) < 500) {
			return true;
		}else {
			return false;
		}
	}
	
	public void  KlikNaDesnoUvo () {
		
		bool pravaKapa = false;
		int kapaTugeDaSkrineUsi = PlayerPrefs.GetInt("kojeKape", -1);
		if(kapaTugeDaSkrineUsi == 7 ||
		   kapaTugeDaSkrineUsi == 10 ||
		   kapaTugeDaSkrineUsi == 11){
			pravaKapa = true;
		}
		
		if (zabranaKlika == false && pravaKapa == false) {
			PustiAnimUlayeruUsi (2);
		}
	}
	
	public void  KlikNaLevuNogu () {
		if (zabranaKlika == false) {
			PustiAnimacijuBre (12);
		}
	}
	
	public void  KlikNaDesnuNogu () {
		if (zabranaKlika == false) {
			PustiAnimacijuBre (10);
		}
	}

	

	public void NeceViseDajede(){
		Debug.Log ("NeceViseDajede");
	
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(36);
		brojIdleStandardan = 0;
	}
	
	public void JedeKrace(){
		UgasiSlushanje ();
		Debug.Log ("JedeKrace");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (38);
		
		brojIdleStandardan = 0;
	}
	
	public void Pisanje(){
		// The normal shadow is hidden only when the loaded scene index equals
		// MainSetterController.babySanta_MainScene_Index.
		if(UnityEngine.Application.loadedLevel ==MainSetterController.babySanta_MainScene_Index){
			MainModelController.mainModelController.senkaNormalna.SetActive(false);	
		}

		UgasiSlushanje ();
		
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (29);
		
		brojIdleStandardan = 0;
		// Sounds 29 and 30 are stopped after row 29 is set, so a sound that row 29 itself
		// schedules still runs after its delay.
		SoundController.soundController.ZaustaviJedanZvuk(29);
		SoundController.soundController.ZaustaviJedanZvuk(30);
	}
	
	public void Sranje(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (78);
		
		brojIdleStandardan = 0;
	}

	public void PuknePrstimaDaSeVrataZatvore(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (49);
		
		brojIdleStandardan = 0;
	}
	
	public void PogledaLjutitoDokKenja(){
		MainModelController.mainModelController.senkaNormalna.SetActive(false);
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (64);
		
		brojIdleStandardan = 0;
	}
	
	public void OlaksaoSe(){
		MainModelController.mainModelController.senkaNormalna.SetActive(true);
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (32);
		
		brojIdleStandardan = 0;
	}
	
	public void  KlikNaDesnuNoguDokKaki () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (30);
		
		brojIdleStandardan = 0;
	}
	
	public void  KlikNaLevuNoguDokKaki () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (31);
		
		brojIdleStandardan = 0;
	}
	
	public void TrljaSapunom(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (40);
		
		brojIdleStandardan = 0;
	}
	
	public void TusiraSe(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (41);
		
		brojIdleStandardan = 0;
	}
	
	/// <summary>
	/// PustiIdle resets the counters and then increments one of them; zeroing them again here means
	/// the idle just played is not counted.
	/// </summary>
	public void KadSeOkupa(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiIdle("PrekinuoTus");
		
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdleBolestan = 0;
	}

	public void UhvatiMeduKadaSePriblizi(){
		
	}
	
	public void SkaciNaTopPoziciji(){
		UgasiSlushanje ();
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (65);
		
		brojIdleStandardan = 0;
	}
	
	/// <summary>
	/// Writes 51 straight to the Animator, bypassing the table, so trenutnaAnimacija, zabranaKlika
	/// and the row's sound are left unchanged.
	/// </summary>
	public void ZavrsioSkokNaTopPoziciji(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		LivingRoom2DController.pratiIgracku = true;
		LivingRoom2DController.usaoUTopZonuZaSkakanje = false;
		MainModelController.mainModelController.GetComponent<Animator> ().SetInteger ("BrojAnimacije", 51);
	}

	public void NaspavaoSe(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (43);
		
		brojIdleStandardan = 0;
	}
	
	public void NijeSeNaspavao(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (44);
		
		brojIdleStandardan = 0;
	}
	
	public void  SpavaLoop () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (45);
		brojIdleStandardan = 0;
		// Starts loop sound 50 in addition to any sound row 45 schedules.
		SoundController.soundController.PustiLoop (50);
	}
	
	
	
	public void  PripremaSpavanja () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (46);
		
		brojIdleStandardan = 0;
	}
	
	public void  PrekidSpavanja () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (47);
		brojIdleStandardan = 0;
	}
	
	public void PustiMiddleAnim(){
		UgasiSlushanje();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (55);
		brojIdleStandardan = 0;
	}
	
	public void LevelUpAnim (){
		StartCoroutine("PustiSaZakasnjenjem");
	}
	
	/// <summary>
	/// "Cekaj" is stopped before the 0.3 s wait. Row 62 plays only if none of the five named
	/// objects are found, but counters are zeroed and listening is blocked either way.
	/// </summary>
	IEnumerator PustiSaZakasnjenjem(){
		StopCoroutine("Cekaj");
		yield return new WaitForSeconds(0.3f);
		if ((GameObject.Find ("8ChangeDressUpSoba2d") == null)
		    &&(GameObject.Find ("4ChangeDecorSobaDnevna2d") == null)
		    &&(GameObject.Find ("5ChangeDecorSobaKuhinja2d") == null)
		    &&(GameObject.Find ("6ChangeDecorSobaKupatilo2d") == null)
		    &&(GameObject.Find ("7ChangeDecorSobaSpavaca2d") == null)) {
			PustiAnimacijuBre(62);
		}
		
		brojIdleStandardan = 0;
		brojIdleSlusanje = 0;
		blokirajSlusanje = true;
	}
	
	public void SamGasiSvetlo(){
	}
	
	public void RadujeSeZbogPromeneDekoraAnim(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (68);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
		// Sound 59 goes through SoundController's own 2.2 s delay, not through the row's sound
		// fields.
		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(59, 2.2f);
	}
	
	public void PromenioOutfitAnim(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (59);
		brojIdleStandardan = 0;
		blokirajSlusanje = true;
		MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (10, 1, 10);
	}
	
	public void  ILoveYou () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (13);
		
		brojIdleStandardan = 0;
		if(LivingRoom2DController.livingRoom2DController.partikliMalihSrca != null){
			LivingRoom2DController.livingRoom2DController.partikliMalihSrca.SetActive(true);
		}
	}

	public void  Kiss () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (14);
		Scene3dController.scene3dController.poljubac.SetActive(true);
		brojIdleStandardan = 0;
	}
	
	public void KadPijeNapitak(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (73);
		brojIdleStandardan = 0;
	}
	
	public void Lajanje(){
		
	}
	
	public void HvatanjeMede(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(49);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// The value never repeats: from 0 it picks 1 or 2 (Random.Range(1,3) excludes 3), from 2 it
	/// picks 0 or 1, and from 1 it picks 0 or 2 at even odds. Rows 56, 57 or 58 play.
	/// </summary>
	public void  ReakcijaNakonGutanja () {
		StopCoroutine("Cekaj");

		if(brojAnim == 0){
			brojAnim = Random.Range(1,3);
		}else if(brojAnim == 2){
			brojAnim = Random.Range(0,2);
		}else{
			if(Random.Range(0, 100) < 50){
				brojAnim = 0;
			}else{
				brojAnim = 2;
			}
		}
		
		PustiAnimacijuBre(pocetniIndexAnim + brojAnim);
		brojIdleStandardan = 0;
	}
	
	public void UdaracLevaRuka () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (61);
		brojIdleStandardan = 0;
	}
	public void UdaracDesnaRuka () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (60);
		brojIdleStandardan = 0;
	}
	
	public void  KlikNaRepLevo () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (5);
		
		brojIdleStandardan = 0;
	}
	
	public void  KlikNaRepDesno () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (4);
		
		brojIdleStandardan = 0;
	}
	
	public void TakeASelfie(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(9);
		brojIdleStandardan = 0;
	}
	
	public void ZakociUSelfieMod(){
		Debug.Log ("Pozvao zakoci u selfie mod");
		// StartPlayback puts the Animator into playback mode, so its live state update stops until
		// StopPlayback is called.
		MainModelController.mainModelController.GetComponent<Animator>().StartPlayback();
		Debug.Log ("Pozvao funkciju stop playback animatora");
	}
	
	public void  PustiExtendedPrljaviZubiAnim () {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (48);
		
		// Reset to 0 here; PustiIdle then increments it to 1.
		brojIdlePrljaviZubi = 0;
		
		if(Scene3dController.scene3dController.sve3D.activeInHierarchy &&
		   blokirajSlusanje == false 
		   ){
			Bubbles2DController.bubbles2DController.UpaliBubble(5);
		}
	}
	
	public void PaliMeduNakonHvatanja(){
		LivingRoom2DController.livingRoom2DController.UpaliMeduNaStartnojPoziciji();
	}
	
	public void FunnyHeadPunch(){
		
	}
	
	public void OpaliPistolj(){
		UgasiSlushanje ();
		// Animator layer 2 is switched off here; PokreniLoopFunnyHeadPunch restarts it from
		// "DefaultState" and sets its weight back to 1.
		MainModelController.mainModelController.GetComponent<Animator>().SetLayerWeight(2, 0);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (77);
		brojIdleStandardan = 0;
	}
	
	public void PokreniLoopFunnyHeadPunch(){
		MainModelController.mainModelController.GetComponent<Animator>().Play ("DefaultState", 2, 0f);
		MainModelController.mainModelController.GetComponent<Animator>().SetLayerWeight(2, 1);
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(76);
		brojIdleStandardan = 0;
	}
	
	public void PokreniLoopGilickanjePercetom(){
		
		Debug.Log("Pusta loop golicanje");
	}
	
	public void PustidrugiDeoAnimacijeUdarac3(){
		UgasiSlushanje ();
		Debug.Log("Pusta drugideo animacije udarac 3");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(75);
		brojIdleStandardan = 0;
	}
	
	public void PustiOdlazakIzGolicanja(){
		UgasiSlushanje ();
		Debug.Log("Pusta odlazak golicanje");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(74);
		brojIdleStandardan = 0;
	}
	
	public void PustiDolazakGolicanje(){
		UgasiSlushanje ();
		Debug.Log("Pusta dolazak golicanje");
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(70);
		brojIdleStandardan = 0;
	}
	
	public void PustiDancingSanta(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(54);
		brojIdleStandardan = 0;
	}
	
	public void ZavrsioSaRadovanjemNakonNuzde(){
		StartCoroutine("SacekajPaGaVratiUKupatilo");
	}
	
	/// <summary>
	/// Writes 0 straight to the Animator, bypassing the table, and switches to the bathroom room
	/// half a second later.
	/// </summary>
	IEnumerator SacekajPaGaVratiUKupatilo(){
		
		MainModelController.mainModelController.GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
		yield return new WaitForSeconds(0.5f);
		ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
	}
	
	public void DetektovanSwipeNaGore(){
		// Both swipe directions start the same row.
		PustiDancingSanta();		
	}
	
	public void DetektovanSwipeNaDole(){
		PustiDancingSanta();		
	}
	
	/// <summary>
	/// Called at the start of every PustiIdle, so any fall shadow is replaced by the normal one
	/// whenever the model returns to idle.
	/// </summary>
	public void VratiSenkuNaPocetnu(){
		MainModelController.mainModelController.senkaPadaUdarac2.SetActive(false);
		MainModelController.mainModelController.senkaPadaUdarac3.SetActive(false);
		MainModelController.mainModelController.senkaNormalna.SetActive(true);
	}
	
	//ruka ide kroz usi
	void PustiAnimUlayeruUsi (int brAnimLayerUsi) {
		// Restarting cancels a sequence still in progress, so clicks in quick succession never
		// leave two sequences writing the layer parameter.
		StopCoroutine ("PustiOdgovarajuciAnimLayerUsi");
		StartCoroutine ("PustiOdgovarajuciAnimLayerUsi", brAnimLayerUsi);
	}
	
	/// <summary>
	/// The layer integer goes to 0 first and gets its new value two frames later, so clicking the
	/// same ear twice still passes through 0 between the two writes.
	/// </summary>
	IEnumerator PustiOdgovarajuciAnimLayerUsi (int brAnimLayerUsi) {
		yield return new WaitForEndOfFrame ();
		MainModelController.mainModelController.GetComponent<Animator> ().SetInteger ("BrojAnimacijeLayerUsi", 0);	
		SoundController.soundController.PustiZvuk(74);
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		
		MainModelController.mainModelController.GetComponent<Animator>().SetInteger ("BrojAnimacijeLayerUsi", brAnimLayerUsi);	
	}
	
	public void Grudvanje () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (76);
		brojIdleStandardan = 0;
		// Sound 28 plays 3.5 s later through SoundController, and missions 13 and 42 are reported
		// each time.
		SoundController.soundController.PustiZvukSaKasnjenjemFunkcija(28, 3.5f);
		MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (13, 1, 13);
		MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak (42, 1, 42);
	}
	
	public void PokazePoklon () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (77);
		brojIdleStandardan = 0;	
	}
	
	public void IgraZaChristmasNewYear(){
		// The flag set here is not cleared anywhere in this class; UkljuciDodatneStvari… only
		// turns the extra room objects back on.
		igraZaChristmas = true;
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (70);
		brojIdleStandardan = 0;
		PogasiDodatneStvariZaDnevnuIKupatiloSobuKadaIgraZaChristmas ();
	}
	
	public void PogasiDodatneStvariZaDnevnuIKupatiloSobuKadaIgraZaChristmas(){
		LivingRoomItemController.livingRoomItemController.AdditionalThings.SetActive(false);
		BathRoomItemController.bathRoomItemController.AdditionalThings.SetActive(false);
	}
	
	public void UkljuciDodatneStvariZaDnevnuIKupatiloSobuKadaZavrsiIgraZaChristmas(){
		LivingRoomItemController.livingRoomItemController.AdditionalThings.SetActive(true);
		BathRoomItemController.bathRoomItemController.AdditionalThings.SetActive(true);
	}

	public void DrziPoklon () {
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (69);
		brojIdleStandardan = 0;
	}
	
	//message koji pozivamo, to nam je svrha ove funkcije
	public void  PokreniPatchZaDuvaljku (float animDuration) {
		StartCoroutine ("PatchujDuvaljku", animDuration);
	}
	
	/// <summary>
	/// Hides the object at once, shows it after 10% of animDuration and hides it again after 90%.
	/// For animDuration 2 s it is visible from 0.2 s to 1.8 s. Each step checks the instance, so a
	/// missing one only skips that step.
	/// </summary>
	IEnumerator PatchujDuvaljku (float animDuration) {
		if (PodesiAvataraKadNeRaste.mainModelInstance != null) {
			Debug.LogError("Prolazi kroz patch 1");
			PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController> ().Duvaljka.SetActive (false);
		}
		
		yield return new WaitForSeconds (animDuration * 0.1f);
		
		if (PodesiAvataraKadNeRaste.mainModelInstance != null) {
			Debug.LogError("Prolazi kroz patch 2");
			PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController> ().Duvaljka.SetActive (true);
		}
		yield return new WaitForSeconds (animDuration * 0.8f);
		
				if (PodesiAvataraKadNeRaste.mainModelInstance != null) {
			Debug.LogError("Prolazi kroz patch 3");
			PodesiAvataraKadNeRaste.mainModelInstance.GetComponent<MainModelController> ().Duvaljka.SetActive (false);
		}
	}
	
	public void KadPokazujeNaToughtBubble(){
		UgasiSlushanje ();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre (50);
		brojIdleStandardan = 0;	
	}
	
	/// <summary>
	/// Weight for blend shape 4 on napitakUCasi. AnimKadaPijeNapitakStarted resets it to 0 and
	/// cancels any ramp in progress.
	/// </summary>
	float napitakWeight;
	public void AnimKadaPijeNapitakStarted(){
		
		//Okrecemo blendShape
		
		CancelInvoke("PovecavajBlendShapeNapitka");
		napitakWeight = 0;
		MainModelController.mainModelController.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
	}
	
	public void SmanjujNapitak(){
		// Ticks every 0.1 s starting immediately, adding 10 per tick, so the weight reaches 100 on
		// the tenth tick, about 0.9 s in, and the repeat cancels itself.
		InvokeRepeating("PovecavajBlendShapeNapitka",0, 0.1f);
	}
	
	private void PovecavajBlendShapeNapitka(){
		napitakWeight = napitakWeight + 10;
		MainModelController.mainModelController.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, napitakWeight);
		
		if(napitakWeight >= 100){
			MainModelController.mainModelController.napitakUCasi.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(4, 100);
			CancelInvoke("PovecavajBlendShapeNapitka");
		}
	}
	
	public void VratiGrudvu(){
		// Copies the prefab into the held object's place under the same parent and hides the
		// original; UpaliOsnovnuGrudvu shows the original again.
		GameObject grudva = 
			(GameObject)GameObject.Instantiate(MainModelController.mainModelController.GrudvaPrefab);
		grudva.transform.SetParent(MainModelController.mainModelController.Grudva.transform.parent);
		grudva.transform.position = MainModelController.mainModelController.Grudva.transform.position;
		grudva.transform.rotation = MainModelController.mainModelController.Grudva.transform.rotation;
		grudva.transform.localScale = MainModelController.mainModelController.Grudva.transform.localScale;
		MainModelController.mainModelController.Grudva.SetActive(false);
	}
	
	public void UpaliOsnovnuGrudvu(){
		MainModelController.mainModelController.Grudva.SetActive(true);
	}
 
	public void PartikliGrudva(){
		// The particle instance is placed at the held object's position but not parented to it, so
		// it stays put if the object moves.
		GameObject PrefabPartikla = (GameObject) Instantiate(MainModelController.mainModelController.GrudvaPartikli1);
		PrefabPartikla.transform.position = MainModelController.mainModelController.Grudva.transform.position;		
	}
}
