/*
 * Tracks the player's points and level, animates the level progress bar, and runs each level-up
 * with its rewards, unlock list and growth step. Points arrive through PovecajPoene and are saved
 * to PlayerPrefs at once. Update compares them with the current level's threshold through a
 * smoothed ratio that fills the bar and, once full, calls ProveriPoene. ProveriPoene starts a
 * delayed PovecajLevel, which saves the new level, may advance the growth stage, and fills both
 * level-up screens through PodesiLevelUpInfoEkrane. Start must copy the screen references before
 * any of these methods run, and a special-offer countdown is kept in the same component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The points and level are static or saved under TrenutniPoeni and TrenutniLevel, so the scene
/// always resumes from the saved progress in Awake.
/// </summary>
public class LevelController : MonoBehaviour {
	public static LevelController levelController;

	/// <summary>
	/// Serializable so the coin reward of each level can be set in the Inspector.
	/// </summary>
	[System.Serializable]
	public class LevelCoinsNumber{
		public int brNovcica;
	}
	/// <summary>
	/// Entry k-1 holds the coins for level k. It is read with kojiLevel-1 for every level up to
	/// maksimalniLevel, so it needs at least maksimalniLevel entries.
	/// </summary>
	public LevelCoinsNumber[] levelCoinsNumber;
	/// <summary>
	/// Text, icon and button references are copied in Start from the LevelUpEkran,
	/// LevelUpEkranRaste and LevelUpEkranPosleMaxLevela instances. Every screen method below
	/// depends on Start having run first.
	/// </summary>
	TextMesh LevelUpEkranTekst1,LevelUpEkranTekst2,LevelUpEkranTekst3,NovacTekst;
	TextMesh LevelNumberLevelUpDesnoTxt,LevelNumberLevelUpRasteDesnoTxt,LevelUpNumberPosleNekogNiovaTXT;
	Image progressFillImage,radialFillImage;
	GameObject [] IkoniceLevelUp1,IkoniceLevelUp2,IkoniceLevelUp3;

	GameObject [] IkoniceLevelUpRaste1,IkoniceLevelUpRaste2,IkoniceLevelUpRaste3;
	TextMesh LevelUpEkranRasteTekst1,LevelUpEkranRasteTekst2,LevelUpEkranRasteTekst3,NovacTekstRaste;

	#region levelNumbers
	/// <summary>
	/// Na ovim leveli se otkljucavaju bojanke.
	/// </summary>
	int[] leveliNaKojimaSeOtkljucavajuBojanke = new int[] {6,8,10,12,14,16,18,20,22,24,26,28,30,32,34,36};
	/// <summary>
	/// Persisted under TrenutniLevel. Awake reads it with a default of 1, so level-1 is always a
	/// valid index into MaxPoeniLevel and levelCoinsNumber.
	/// </summary>
	public static int level = 1; //trenutni level za prikaz u UI-u.
	public static int maksimalniLevel = 36; // Ovde je koji je poslednji level ako se dodaju drugi levelu, OVDE SE MENJA!

	/// <summary>
	/// Indexed with level-1 to get the points needed to leave that level. For example, level 7
	/// reads index 6, which is 400.
	/// </summary>
	float[] MaxPoeniLevel = new float[] {50, 100, 150, 200, 250, 300, 400, 400, 400, 400, 450, 450, 500, 500, 600, 600, 600, 650, 650, 700, 700, 700, 750, 750, 750, 800, 800, 800, 850, 900, 950, 950, 1000, 1000, 1000, 1111, 1111, 1111, 1111, 1111, 1111, 1111 ,1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111, 1111}; // svi levelu posle level 36 imaju isti broj poena
	/// <summary>
	/// Points collected since the last level-up. PovecajLevel resets them to 0, and every change is
	/// saved under TrenutniPoeni.
	/// </summary>
	int Poeni;
	/// <summary>
	/// Target fill ratio, Poeni divided by the threshold. It is recomputed every frame in Update.
	/// </summary>
	float pomlevel=0;
	/// <summary>
	/// Smoothed fill ratio that trails pomlevel. It drives progressFillImage and is reset to 0 on
	/// each level-up.
	/// </summary>
	float OdnosTemp=0;
	float OdnosTempZeleno=0;
	/// <summary>
	/// Stays null when no Komunikacija object exists in the scene, so every use is guarded.
	/// </summary>
	Komunikacija kom;
	bool test=false; // ovaj test sluzi da deblok da ukljuci level up na tastaturi da bi testiralo na kompu
	bool zaTestiranje=false;// ovo je bool koji nece da otvori level up ekran da bih mogao da testiram ostale stvari
	#endregion

	/// <summary>
	/// Lets ProveriPoene run once. It stays false after that call even if the threshold was not
	/// reached, until OmoguciPovecanjeLevela sets it back.
	/// </summary>
	bool dozvoljenoPovecanjeLevela = true;
	/// <summary>
	/// Prilikom povecanja levela, kada se ovo upali kreiraju se elementi listOfElementsThatUnlockOnSomeLevel u kojoj se nalaze svi itemi 
	/// koji su otkljucani bilo na tom levelu za elements, objekte koji otkljucaju samo jedan item.
	/// </summary>
	List<ItemForUnlocking> ListOfElementsThatUnlockOnSomeLevel = new List<ItemForUnlocking>();
	/// <summary>
	/// Prilikom povecanja levela, kada se ovo upali kreiraju se elementi listOfElementsThatUnlockOnSomeLevel_inSet u kojoj se nalaze svi itemi 
	/// koji su otkljucani bilo na tom levelu za set, objekte koji otkljucaju setove.
	/// </summary>
	List<ItemForUnlocking> ListOfElementsThatUnlockOnSomeLevel_inSet = new List<ItemForUnlocking>();

	/// <summary>
	/// Set while PointsAddedAnimation runs, so repeated point gains do not stack star animations.
	/// </summary>
	bool PointsAddedAnimationRunning = false;
	/// <summary>
	/// Cleared by TajmerZaZeleno and set again by Update once the bar catches up, so the green
	/// animation starts once per fill rather than every frame.
	/// </summary>
	bool mozeAnimacija = true;

	/// <summary>
	/// Countdown state for the special offer. brojac holds the remaining seconds, and hour, min and
	/// sec are derived from it for display.
	/// </summary>
	float hour;
	float min;
	float sec;
	float brojac;
	bool pokreniBrojac;
	bool testSpecialOffer;

	/// <summary>
	/// Loads the saved progress before any Start or Update, so the first frame already shows the
	/// stored points and level.
	/// </summary>
	void Awake(){
		Poeni = PlayerPrefs.GetInt("TrenutniPoeni");
		level = PlayerPrefs.GetInt ("TrenutniLevel", 1);
	}

	/// <summary>
	/// Dobijam novi jezik...
	/// </summary>
	public void PodesiJezikLevelUpInfoEkrana(){
		// The info screens are filled only below maksimalniLevel. Past that level,
		// levelCoinsNumber has no entry to index.
		if (level < maksimalniLevel) {
			PodesiLevelUpInfoEkrane(level,false);
		}
	}

	#region rastenje

	/// <summary>
	/// Chosen in PovecajLevel. When true, the level-up screen with growth is opened instead of the
	/// plain one.
	/// </summary>
	bool RasteSad = false;
	float vremetrajanja = 0;

	/// <summary>
	/// Resetting the duration and stopping the growth coroutine here means a disabled controller
	/// never hides the avatar or opens the loader later. StopCoroutine by name works because that
	/// coroutine is started by name.
	/// </summary>
	void OnDisable(){
		vremetrajanja=0;
		StopCoroutine("PustiAnimacijuRaste");
	}

	#endregion

	GameObject unlock1ButtonLevelUp,unlock2ButtonLevelUp,unlock3ButtonLevelUp;
	GameObject unlock1ButtonLevelUpRaste,unlock2ButtonLevelUpRaste,unlock3ButtonLevelUpRaste;

	/// <summary>
	/// Sets the header label from localized entry 67, scaled by that entry's size on all three
	/// axes, and writes the numeric level into LevelNumberGlavaScenaTXTSenka.
	/// </summary>
	public void OsveziTekstULevelInfoDelu(){
		XmlParserController.ItemLocalizationObject level_localizationObject = XmlParserController.xmlParserController.VratiMiTekst2(67);
		MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXT.text = level_localizationObject.stringValue;
		MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXT.transform.localScale = new Vector3 (level_localizationObject.velicina, level_localizationObject.velicina, level_localizationObject.velicina);
		MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXTSenka.text = level.ToString ();
	}

	// Use this for initialization
	void Start () {
		// The first screen's icons, texts and buttons are cached here because
		// PodesiLevelUpInfoEkrane and PovecajLevel write to them directly.
		IkoniceLevelUp1 = LevelUpEkran.levelUpEkran.IkoniceLevelUp1;
		IkoniceLevelUp2 = LevelUpEkran.levelUpEkran.IkoniceLevelUp2;
		IkoniceLevelUp3 = LevelUpEkran.levelUpEkran.IkoniceLevelUp3;

		LevelUpEkranTekst1 = LevelUpEkran.levelUpEkran.LevelUpEkranTekst1;
		LevelUpEkranTekst2 = LevelUpEkran.levelUpEkran.LevelUpEkranTekst2;
		LevelUpEkranTekst3 = LevelUpEkran.levelUpEkran.LevelUpEkranTekst3;

		unlock1ButtonLevelUp = LevelUpEkran.levelUpEkran.unlock1ButtonLevelUp;
		unlock2ButtonLevelUp = LevelUpEkran.levelUpEkran.unlock2ButtonLevelUp;
		unlock3ButtonLevelUp = LevelUpEkran.levelUpEkran.unlock3ButtonLevelUp;

		NovacTekst =LevelUpEkran.levelUpEkran.NovacTekst;

		LevelNumberLevelUpDesnoTxt = LevelUpEkran.levelUpEkran.LevelNumberLevelUpDesnoTxt;




		IkoniceLevelUpRaste1 = LevelUpEkranRaste.levelUpEkranRaste.IkoniceLevelUpRaste1;
		IkoniceLevelUpRaste2 = LevelUpEkranRaste.levelUpEkranRaste.IkoniceLevelUpRaste2;
		IkoniceLevelUpRaste3 = LevelUpEkranRaste.levelUpEkranRaste.IkoniceLevelUpRaste3;
		LevelUpEkranRasteTekst1 = LevelUpEkranRaste.levelUpEkranRaste.LevelUpEkranRasteTekst1;
		LevelUpEkranRasteTekst2 = LevelUpEkranRaste.levelUpEkranRaste.LevelUpEkranRasteTekst2;
		LevelUpEkranRasteTekst3 = LevelUpEkranRaste.levelUpEkranRaste.LevelUpEkranRasteTekst3;

		unlock1ButtonLevelUpRaste = LevelUpEkranRaste.levelUpEkranRaste.unlock1ButtonLevelUpRaste;
		unlock2ButtonLevelUpRaste = LevelUpEkranRaste.levelUpEkranRaste.unlock2ButtonLevelUpRaste;
		unlock3ButtonLevelUpRaste = LevelUpEkranRaste.levelUpEkranRaste.unlock3ButtonLevelUpRaste;

		NovacTekstRaste =LevelUpEkranRaste.levelUpEkranRaste.NovacTekstRaste;
		LevelNumberLevelUpRasteDesnoTxt = LevelUpEkranRaste.levelUpEkranRaste.LevelNumberLevelUpRasteDesnoTxt;


		LevelUpNumberPosleNekogNiovaTXT = LevelUpEkranPosleMaxLevela.levelUpEkranPosleMaxLevela.LevelUpNumberPosleNekogNiovaTXT;


		progressFillImage = MutualItems2DRoomsController.mutualItems2DRoomsController.progressFillImage;
		radialFillImage =  MutualItems2DRoomsController.mutualItems2DRoomsController.radialFillImage;

		#region indecatos
		// Allows OnApplicationPause to handle resumes only after Start has run.
		pauza=true;
		#endregion
		// Find is called twice. If the object is missing, kom stays null and analytics logging in
		// PovecajLevel is skipped.
		if(GameObject.Find("Komunikacija")!=null)
			kom  = GameObject.Find ("Komunikacija").GetComponent<Komunikacija>();
		progressFillImage.fillAmount=0;
		dozvoljenoPovecanjeLevela = true;
		OsveziTekstULevelInfoDelu();
		// Calling this with false fills the screens without adding coins. It also runs
		// UnlockElementsOnLevel, so any item whose unlock level is already reached gets unlocked
		// at startup.
		if (level < maksimalniLevel) {
			PodesiLevelUpInfoEkrane(level,false);
		}
		LevelUpNumberPosleNekogNiovaTXT.text = level.ToString ();
	}

	/// <summary>
	/// Pokrece animaciju zvezdice kada se uzmu novi poeni.
	/// </summary>
	/// <returns>The added animation.</returns>
	IEnumerator PointsAddedAnimation(){
		// Turns the star animator flag on for 0.9 s, off, then waits 0.1 s more before allowing a
		// new run. Each animation cycle therefore takes one second.
		PointsAddedAnimationRunning = true;
		MutualItems2DRoomsController.mutualItems2DRoomsController.ZvezdicaAnim.SetBool ("AnimacijaAktivna", true);
		yield return  new WaitForSeconds(0.9f);
		MutualItems2DRoomsController.mutualItems2DRoomsController.ZvezdicaAnim.SetBool ("AnimacijaAktivna", false);
		yield return new WaitForSeconds (0.1f);
		PointsAddedAnimationRunning = false;
	}


	/// <summary>
	/// Menja poene kategorije. 
	/// </summary>
	/// <param name="broj">To je broj novih poena koji se dodaju, ili oduzimaju.</param>
	public void PovecajPoene(int broj){
		// A negative broj lowers the points. The new total is saved at once, and Update reflects
		// it in the bar on the next frame.
		Poeni +=broj;
		PlayerPrefs.SetInt("TrenutniPoeni",Poeni);
		if (!PointsAddedAnimationRunning) {
			StartCoroutine ("PointsAddedAnimation");
		}
	}

	/// <summary>
	/// Starts the level-up when the bar is full. Update may call it on many frames, but the
	/// dozvoljenoPovecanjeLevela flag lets only the first call through.
	/// </summary>
	void ProveriPoene(){
		if (dozvoljenoPovecanjeLevela) {
			dozvoljenoPovecanjeLevela = false;
			//proverava se da li ce se level pomeriti, tu treba staviti delay time, da se promeni level i da se ispali level up posle odredjenog vremena.
			float timeDelayLevelUp = 0f;
			// A 1.5 s delay is used while the kitchen room is active in the hierarchy. Anywhere
			// else the level-up starts without delay.
			if (KitchenRoom2DController.kitchenRoom2DController.gameObject.activeInHierarchy) {
				timeDelayLevelUp = 1.5f;
			} else {
				timeDelayLevelUp = 0f;
			}
			// Up to maksimalniLevel the per-level table decides. Above it, a flat 1600 points is
			// needed.
			if (level <= maksimalniLevel) {
				if (Poeni >= MaxPoeniLevel [level - 1]) {
					StartCoroutine ("PovecaLevelZa", timeDelayLevelUp);
				}
			} else {
				if (Poeni >= 1600) {
					StartCoroutine ("PovecaLevelZa", timeDelayLevelUp);
				}
			}
			// The bar is emptied right away, even though the level-up itself may still be waiting
			// on its delay.
			progressFillImage.fillAmount = 0;
		}
	}

	/// <summary>
	/// Waits the given seconds, clears the target ratio so Update starts from an empty bar, then
	/// raises the level.
	/// </summary>
	IEnumerator PovecaLevelZa(float timme){
		yield return new WaitForSeconds (timme);
		pomlevel = 0;
		PovecajLevel ();
	}


	/// <summary>
	/// Ponovo dozvoljava povecanje levela.
	/// </summary>
	public void OmoguciPovecanjeLevela(){
		// Must be called after each level-up flow so that ProveriPoene can fire again. Without it,
		// the bar can fill but no further level-up starts.
		dozvoljenoPovecanjeLevela = true;
	}

	/// <summary>
	/// Raises the level by one, saves it, reports missions, achievements and analytics, refreshes
	/// every level label, advances the growth stage, and then opens the matching level-up screen
	/// with its rewards.
	/// </summary>
	void PovecajLevel(){
		if (SettingsScreenController.settingsScreenController != null) {
			MutualItems2DRoomsController.mutualItems2DRoomsController.SetDateOfBirthAndSize();
		}
		// Any points above the threshold are dropped. The next level always starts from 0.
		Poeni = 0;
		level++; 
		if (MisijeGlavnaKontrola.kontrolaMisija != null)
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(8, 1, 8);
            MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(28, 1, 28);
        }
        // The level-4 achievement fires only when a brojacAchivement object is present.
        if (level == 4 && GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Achievement_level_up();
        }

		if (kom != null) {
			kom.LogujFlurryDogadjaj ("Dosao Na Nivo " + level.ToString()); 
		}

        XmlParserController.ItemLocalizationObject level_localizationObject = XmlParserController.xmlParserController.VratiMiTekst2(67);
        MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXT.text =level_localizationObject.stringValue;
		MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXT.transform.localScale = new Vector3 (level_localizationObject.velicina,level_localizationObject.velicina,level_localizationObject.velicina);
		MutualItems2DRoomsController.mutualItems2DRoomsController.LevelNumberGlavaScenaTXTSenka.text = level.ToString ();
		LevelNumberLevelUpDesnoTxt.text = level.ToString ();
		LevelUpNumberPosleNekogNiovaTXT.text = level.ToString();
		LevelNumberLevelUpRasteDesnoTxt.text=level.ToString ();
		// Level and points are saved together, and both bar ratios are reset so the bar does not
		// animate down from full.
		PlayerPrefs.SetInt("TrenutniLevel",level);
		PlayerPrefs.SetInt("TrenutniPoeni",0);
		OdnosTemp=0;
		OdnosTempZeleno=0;





		#region rasteFunckionalnost
		// Growth stage, starting at 1 when nothing is saved. It rises by one at each of the three
		// growth levels set in MainSetterController.
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 1);
		Debug.Log ("velicinaPande je  " + velicinaPande);
		if (level == MainSetterController.babySanta_boySanta_LevelRaste || level == MainSetterController.boySanta_manSanta_LevelRaste || level == MainSetterController.manSanta_granpaSanta_LevelRaste) {
			
			// The stage is capped at 4. If it is already 4, it goes to 5 and back to 4, so case 4
			// runs again with its animation and TeenAch.
			velicinaPande ++;
			if (velicinaPande > 4) {
				velicinaPande = 4;
			}
			
			// Stages 2, 3 and 4 each start the growth coroutine with 1, 2 or 3 and award their own
			// achievement. vremetrajanja is set to 2, 2 or 2.2.
			switch(velicinaPande){
			case 2: vremetrajanja=2;
				StartCoroutine("PustiAnimacijuRaste",1);
				
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ToddlerAch();
				}
				break;
			case 3: vremetrajanja=2;
				StartCoroutine("PustiAnimacijuRaste",2);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().KidAch();
				}
				break;
			case 4: vremetrajanja=2.2f;
				StartCoroutine("PustiAnimacijuRaste",3);
				if(GameObject.Find("brojacAchivement")!=null)
				{
					GameObject.Find("brojacAchivement").GetComponent<AchCounter>().TeenAch();
				}
				break;
			}
			PlayerPrefs.SetInt ("VelicinaPande",velicinaPande);
			
			// The growth screen is shown for stage 4 only once. The RasteNaNajvecuVelicunu key
			// marks that, so later stage-4 hits fall back to the plain screen.
			RasteSad=true;
			if (velicinaPande == 4) {
				if (!PlayerPrefs.HasKey ("RasteNaNajvecuVelicunu")) {
					PlayerPrefs.SetString ("RasteNaNajvecuVelicunu", "sss");
					RasteSad = true;
				} else {
					RasteSad = false;
				}
			}
		} else {
			RasteSad = false;
		}
		Debug.Log ("Raste sad = " + RasteSad);
		#endregion




		// zaTestiranje only suppresses opening the screen. The unlock list, slot texts and coin
		// reward are still applied through PodesiLevelUpInfoEkrane with true.
		if (level <= maksimalniLevel) {
			if (!zaTestiranje) { //jedini razlog da postoji ovaj deo je da se testira posle 10 levela...
				if (!RasteSad) { //obicno se ispaljuje level up ekran (obicne ikonice)
					ScreenFlowController.screenFlowController.UpaliLevelUp ();
				} else { //ispaljuje se level up ekran sa rastenjem
					ScreenFlowController.screenFlowController.UpaliLevelUpRaste ();
				}
			}
			//setuje se ekran i elementi koji se otkljucavaju.
			PodesiLevelUpInfoEkrane (level, true);
		} else{//ako ode na veci level od maksimalnog
			// Above maksimalniLevel the reward is fixed: a separate screen, 250 coins, and one
			// more of the third entry of the kolicinaNamirnicaPotions array, which is read and
			// written back as a whole.
			ScreenFlowController.screenFlowController.UpaliLevelUpNovi ();//dobija se posebna nagrada, 250 coina
			CoinsDiamondsController.IzmeniStanjeCoina(250);
			int[] kolicineNamirnica = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
			kolicineNamirnica [2] += 1;
			PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicineNamirnica);
		}
	}

	/// <summary>
	/// The growth loader starts 6 s after the level-up: it goes through the growth scene to the
	/// main scene for the new size.
	/// </summary>
	IEnumerator PustiAnimacijuRaste(int arg){
        // After the logs, the coroutine waits 6 s so the level-up screen stays visible before the
        // growth loader takes over.
        Debug.LogError("----> !!!!!!!!!!!!!!!!");
        Debug.LogError("----> ovde ucitava scenu u kojoj raste");
        Debug.LogError("----> !!!!!!!!!!!!!!!!");
        yield return new WaitForSeconds(6f);

		// Hides the avatar shown for the non-growth case and activates the growth loader object.
		LevelUpEkranRaste.levelUpEkranRaste.podesiAvataraKadNeRaste.gameObject.SetActive (false);
		LoaderController.loaderController.LoaderPovecavanje.SetActive (true);
	}

	/// <summary>
	/// Unlocks every item still waiting for a level at or below currentLevel, not only those equal
	/// to it. Unlocked items leave both waiting states, so a later call for the same level finds
	/// them no more.
	/// </summary>
	void checkList<T>(int currentLevel, Malee.ReorderableArray<T> listOfItems, Ikonica ikonicaKategorije){

		for (int i = 0; i < listOfItems.Length; i++) {
			// T is cast with as, so every element is expected to be an ItemModel. Any other type
			// gives null here.
			ItemModel item = listOfItems [i] as ItemModel;
			// Single items and set items pass the same test. The split between them happens inside
			// UnlockItemAndAddItToUnlockedList.
			if (item.GetElementCurrentState () == ItemModel.ElementState.ElementUnlocksAtLevel && item.unlocksAtLevel <= currentLevel) {
				UnlockItemAndAddItToUnlockedList (item, ikonicaKategorije);
			} else if (item.GetElementCurrentState () == ItemModel.ElementState.ElementUnlocksAtLevelInSet && item.unlocksAtLevel <= currentLevel) {
				UnlockItemAndAddItToUnlockedList (item, ikonicaKategorije);
			}
		}
	}

	/// <summary>
	/// Otkljucava predmet i dodaje ga u listu otkljucanih pojedinacnih predmeta ili setova.
	/// </summary>
	/// <param name="itemForUnlocking">Item for unlocking.</param>
	/// <param name="ikonicaKategorije">Ikonica kategorije.</param>
	void UnlockItemAndAddItToUnlockedList(ItemModel itemForUnlocking, Ikonica ikonicaKategorije){
		// Set membership is read before SetElementState changes the state. After that change, the
		// InSet state could no longer be seen.
		bool isPartOfSet = false;
		if (itemForUnlocking.GetElementCurrentState () == ItemModel.ElementState.ElementUnlocksAtLevelInSet) {
			isPartOfSet = true;
		}
		// Priced items become available for sale, free ones become owned, and both are marked as
		// newly unlocked.
		itemForUnlocking.SetAsNewUnlockedElement (true);

		if (itemForUnlocking.getElementPrice () > 0) {
			itemForUnlocking.SetElementState (ItemModel.ElementState.ElementInSale);
		} else {
			itemForUnlocking.SetElementState (ItemModel.ElementState.ElementOwned);
		}



		// Each set gets its name from a fixed key chosen by room category and unlock level. It
		// keeps the default text at size 1 for any other level, and uses the room's set icon
		// instead of the passed category icon.
		if (isPartOfSet) {//otkljucava se set
			XmlParserController.ItemLocalizationObject loc = new XmlParserController.ItemLocalizationObject("element unlocked", 1f);
			if (itemForUnlocking.elementCategory == ItemModel.ElementCategory.LivingRoomItemCategory.ToString ()) {
				ikonicaKategorije = Ikonica.LivingRoom_Set;
				if (itemForUnlocking.unlocksAtLevel == 2) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("wintermagic_living_room_set");
				} else if (itemForUnlocking.unlocksAtLevel == 3) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("north_pole_livingroom_set");
				}
			} else if (itemForUnlocking.elementCategory == ItemModel.ElementCategory.KitchenItemCategory.ToString ()) {
				ikonicaKategorije = Ikonica.KitchenRoom_Set;
				if (itemForUnlocking.unlocksAtLevel == 21) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("love_kitchen_set");
				} else if (itemForUnlocking.unlocksAtLevel == 23) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("wintermagic_kitchen_set");
				} else if (itemForUnlocking.unlocksAtLevel == 25) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("north_pole_kitchen_set");
				}
			} else if (itemForUnlocking.elementCategory == ItemModel.ElementCategory.BathRoomItemCategory.ToString ()) {
				ikonicaKategorije = Ikonica.BathRoom_Set;
				if (itemForUnlocking.unlocksAtLevel == 27) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("wintermagic_bathroom_set");
				} else if (itemForUnlocking.unlocksAtLevel == 29) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("north_pole_bathroom_set");
				}
			} else if (itemForUnlocking.elementCategory == ItemModel.ElementCategory.BedRoomItemCategory.ToString ()) {
				ikonicaKategorije = Ikonica.BedRoom_Set;
				if (itemForUnlocking.unlocksAtLevel == 31) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("love_bedroom_set");
				} else if (itemForUnlocking.unlocksAtLevel == 33) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("wintermagic_bedroom_set");
				} else if (itemForUnlocking.unlocksAtLevel == 35) {
					loc = XmlParserController.xmlParserController.VratiMiTekst ("north_pole_bedroom_set");
				}
			}
			// Set entries go to their own list so PodesiLevelUpInfoEkrane can put one set in the
			// first slot ahead of single items.
			ItemForUnlocking elementZaOtkljucavanje = new ItemForUnlocking(loc.stringValue, loc.velicina, ikonicaKategorije,itemForUnlocking.elementCategory);
			ListOfElementsThatUnlockOnSomeLevel_inSet.Add(elementZaOtkljucavanje);//odvojiti elemente koji se otkljucavaju kao pojedinacni od setova
		}else{//otkljucava se normalni element/item
			// A single item's localized name is looked up by its elementIdentifier and keeps the
			// category icon passed in by checkList.
			XmlParserController.ItemLocalizationObject loc = XmlParserController.xmlParserController.VratiMiTekst (itemForUnlocking.elementIdentifier.ToString ());
			ItemForUnlocking elementZaOtkljucavanje= new ItemForUnlocking(loc.stringValue, loc.velicina, ikonicaKategorije,itemForUnlocking.elementCategory);
			ListOfElementsThatUnlockOnSomeLevel.Add(elementZaOtkljucavanje);
		}
	}

	//popuni ListOfElementsThatUnlockOnSomeLevel
	public void UnlockElementsOnLevel(int kojiLevel){

		// Both lists are replaced rather than cleared, so each call describes only the items
		// unlocked by this call.
		ListOfElementsThatUnlockOnSomeLevel = new List<ItemForUnlocking>();
		ListOfElementsThatUnlockOnSomeLevel_inSet = new List<ItemForUnlocking>();

		//HATS
		checkList(kojiLevel, MainModelController.mainModelController.Hats, Ikonica.Hats_DressUP);

		//EYES
		checkList(kojiLevel, MainModelController.mainModelController.Eyes, Ikonica.Eyes_DressUP);

		//GLASSES
		checkList(kojiLevel, MainModelController.mainModelController.Glasses, Ikonica.Glasses_DressUP);

		//Costumes
		checkList(kojiLevel, MainModelController.mainModelController.Costumes, Ikonica.Costumes_DressUP);
		//MITTENS
		checkList(kojiLevel, MainModelController.mainModelController.Mittens, Ikonica.Mittens_DressUP);

		//OUTFITS
		checkList(kojiLevel, MainModelController.mainModelController.Outfits, Ikonica.Outfits_DressUP);

		//BEARDS
		checkList(kojiLevel, MainModelController.mainModelController.Beards, Ikonica.Beards_DressUP);

		//Livingroom BACKGROUNDS
		checkList(kojiLevel, LivingRoomItemController.livingRoomItemController.backgrounds, Ikonica.Wall_LivingRoom);

		//Livingroom GAMECONSOLES
		checkList(kojiLevel, LivingRoomItemController.livingRoomItemController.gameConsoles, Ikonica.GameConsoles_LivingRoom);

		//Livingroom EASELS
		checkList(kojiLevel, LivingRoomItemController.livingRoomItemController.Easels, Ikonica.Easels_LivingRoom);

		//Livingroom CARPETS
		checkList(kojiLevel, LivingRoomItemController.livingRoomItemController.carpets, Ikonica.Carpet_LivingRoom);

		//Livingroom FLOORS
		checkList(kojiLevel, LivingRoomItemController.livingRoomItemController.floors, Ikonica.Floor_LivingRoom);

		//Kitchen WALLS
		checkList(kojiLevel, KitchenRoomItemController.kitchenRoomItemController.walls, Ikonica.Wall_KitchenRoom);

		//Kitchen TABLECLOTHS
		checkList(kojiLevel, KitchenRoomItemController.kitchenRoomItemController.tableCloths, Ikonica.TableCloths_KitchenRoom);

		//Kitchen REFRIGIRATORS
		checkList(kojiLevel, KitchenRoomItemController.kitchenRoomItemController.refrigirators, Ikonica.Refrigirators_KitchenRoom);

		//Kitchen WINDOWS
		checkList(kojiLevel, KitchenRoomItemController.kitchenRoomItemController.windows, Ikonica.Window_KitchenRoom);

		//Kitchen KITCHENDESK
		checkList(kojiLevel, KitchenRoomItemController.kitchenRoomItemController.kitchenDesks, Ikonica.KitchenDesks_KitchenRoom);

		//BathRoom WALLS
		checkList(kojiLevel, BathRoomItemController.bathRoomItemController.walls, Ikonica.Wall_BathRoom);

		//BathRoom TILES
		checkList(kojiLevel, BathRoomItemController.bathRoomItemController.tiles, Ikonica.Tiles_BathRoom);

		//BathRoom CARPETS
		checkList(kojiLevel, BathRoomItemController.bathRoomItemController.carpets, Ikonica.Carpet_BathRoom);

		//BathRoom BATHTABS
		checkList(kojiLevel, BathRoomItemController.bathRoomItemController.bathTab, Ikonica.Tub_BathRoom);

		//BathRoom MIRRORS
		checkList(kojiLevel, BathRoomItemController.bathRoomItemController.mirror, Ikonica.Mirror_BathRoom);

		//BedRoom WALLS
		checkList(kojiLevel, BedRoomItemController.bedRoomItemController.walls, Ikonica.Wall_BedRoom);

		//BedRoom LAMPS
		checkList(kojiLevel, BedRoomItemController.bedRoomItemController.lamps, Ikonica.Lamps_BedRoom);

		//BedRoom BEDS
		checkList(kojiLevel, BedRoomItemController.bedRoomItemController.beds, Ikonica.Bed_BedRoom);

		//BedRoom SHEETS
		checkList(kojiLevel, BedRoomItemController.bedRoomItemController.sheets, Ikonica.Sheets_BedRoom);

		//BedRoom DECORATIONS
		checkList(kojiLevel, BedRoomItemController.bedRoomItemController.closets, Ikonica.Decoration_BedRoom);
	}


	
	/// <summary>
	/// Fills the up to three unlock slots shared by the plain and growth level-up screens, adds any
	/// newly reached coloring book, sets the coin text, and adds the coins when PovecajCoine is
	/// true.
	/// </summary>
	void PodesiLevelUpInfoEkrane(int kojiLevel,bool PovecajCoine){//u ovom scriptu se menjaju informacije u levelupEkranu
		UnlockElementsOnLevel (kojiLevel);//ovde se puni lista sa imenima elementa koji se otkljucavaju na tom levelu

		// All six slot buttons are hidden first, so slots left empty for this level stay hidden.
		unlock1ButtonLevelUp.SetActive(false);
		unlock2ButtonLevelUp.SetActive (false);
		unlock3ButtonLevelUp.SetActive (false);

		unlock1ButtonLevelUpRaste.SetActive(false);
		unlock2ButtonLevelUpRaste.SetActive (false);
		unlock3ButtonLevelUpRaste.SetActive (false);
		// Set but not read in the code below. Slot choice is made through jedan, dva and tri.
		int rbDugmeta = 0;//redni broj koje treba da se pali od 3
		ItemForUnlocking jedan = null;
		ItemForUnlocking dva =  null;
		ItemForUnlocking tri =  null;
		// Only the first unlocked set is shown, in slot 1.
		if (ListOfElementsThatUnlockOnSomeLevel_inSet.Count > 0) {
			jedan = ListOfElementsThatUnlockOnSomeLevel_inSet [0];
		}
		// Single items fill the remaining slots in list order. With one set and three single
		// items, slots show the set, single 0 and single 1, and single 2 is not shown. With no
		// set, singles 0 to 2 fill all three slots.
		if (ListOfElementsThatUnlockOnSomeLevel.Count > 0) {
			if (jedan == null) {
				if (ListOfElementsThatUnlockOnSomeLevel.Count > 0) {
					jedan = ListOfElementsThatUnlockOnSomeLevel [0];
					if (ListOfElementsThatUnlockOnSomeLevel.Count > 1) {
						dva = ListOfElementsThatUnlockOnSomeLevel [1];
						if (ListOfElementsThatUnlockOnSomeLevel.Count > 2) {
							tri = ListOfElementsThatUnlockOnSomeLevel [2];
						}
					}
				} 
			} else if (ListOfElementsThatUnlockOnSomeLevel.Count > 0) {
				dva = ListOfElementsThatUnlockOnSomeLevel [0];
				if (ListOfElementsThatUnlockOnSomeLevel.Count > 1) {
					tri = ListOfElementsThatUnlockOnSomeLevel [1];
				}
			}
		}


		// Each filled slot writes the same name, character size and icon to both screens, so
		// either screen can be opened afterwards.
		if (jedan != null) {
			LevelUpEkranTekst1.text = jedan.getName ();
			LevelUpEkranTekst1.characterSize = jedan.getVelicina ();
			LevelUpEkranRasteTekst1.text=jedan.getName ();
			LevelUpEkranRasteTekst1.characterSize = jedan.getVelicina ();

			PodesiIkonicuLevelUpGore((int)jedan.getIkonica());
			unlock1ButtonLevelUp.SetActive (true);
			unlock1ButtonLevelUpRaste.SetActive (true);

		}
		if (dva != null) {
			LevelUpEkranTekst2.text = dva.getName ();
			LevelUpEkranTekst2.characterSize = dva.getVelicina ();
			LevelUpEkranRasteTekst2.text=dva.getName ();
			LevelUpEkranRasteTekst2.characterSize = dva.getVelicina ();

			PodesiIkonicuLevelUpDole((int)dva.getIkonica());
			unlock2ButtonLevelUp.SetActive (true);
			unlock2ButtonLevelUpRaste.SetActive (true);
		}
		if (tri != null) {
			LevelUpEkranTekst3.text = tri.getName ();
			LevelUpEkranTekst3.characterSize = tri.getVelicina ();
			LevelUpEkranRasteTekst3.text=tri.getName ();
			LevelUpEkranRasteTekst3.characterSize = tri.getVelicina ();

			PodesiIkonicuLevelUpSkrozDole((int)tri.getIkonica());
			unlock3ButtonLevelUp.SetActive (true);
			unlock3ButtonLevelUpRaste.SetActive (true);
		}




		// Every coloring level at or below kojiLevel that is not yet stored under
		// otkljucanaBojankaLevel plus the level is stored now and announced with text 176.
		for (int i = 0; i < leveliNaKojimaSeOtkljucavajuBojanke.Length; i++) {
			if (kojiLevel >= leveliNaKojimaSeOtkljucavajuBojanke [i] && !PlayerPrefs.HasKey ("otkljucanaBojankaLevel" + leveliNaKojimaSeOtkljucavajuBojanke [i])) {
				PlayerPrefs.SetString ("otkljucanaBojankaLevel" + leveliNaKojimaSeOtkljucavajuBojanke [i], "otkljucano");

				// jedan, dva and tri are not updated inside this loop, so several coloring levels
				// reached at once all write into the same first empty slot. If all three slots are
				// taken, the coloring book is stored but not shown.
				if (jedan == null) {
					LevelUpEkranTekst1.text =  XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranTekst1.characterSize = 1;
					LevelUpEkranRasteTekst1.text=XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranRasteTekst1.characterSize = 1;
					
					PodesiIkonicuLevelUpGore ((int)Ikonica.ColoringBook);
					unlock1ButtonLevelUp.SetActive (true);
					unlock1ButtonLevelUpRaste.SetActive (true);
				} else if (dva == null) {
					LevelUpEkranTekst2.text =  XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranTekst2.characterSize = 1;
					LevelUpEkranRasteTekst2.text=XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranRasteTekst2.characterSize = 1;
					
					PodesiIkonicuLevelUpDole ((int)Ikonica.ColoringBook);
					unlock2ButtonLevelUp.SetActive (true);
					unlock2ButtonLevelUpRaste.SetActive (true);
				} else if (tri == null) {
					LevelUpEkranTekst3.text =  XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranTekst3.characterSize = 1;
					LevelUpEkranRasteTekst3.text=XmlParserController.xmlParserController.VratiMiTekst2(176).stringValue;
					LevelUpEkranRasteTekst3.characterSize = 1;
					
					PodesiIkonicuLevelUpSkrozDole ((int)Ikonica.ColoringBook);
					unlock3ButtonLevelUp.SetActive (true);
					unlock3ButtonLevelUpRaste.SetActive (true);
				}
			}
		}
		// Both coin labels show the reward for kojiLevel. kojiLevel must be between 1 and the
		// length of levelCoinsNumber.
		NovacTekst.text = levelCoinsNumber [kojiLevel - 1].brNovcica.ToString ();
		NovacTekstRaste.text = levelCoinsNumber [kojiLevel - 1].brNovcica.ToString ();
		if(PovecajCoine){
			CoinsDiamondsController.IzmeniStanjeCoina(levelCoinsNumber [kojiLevel-1].brNovcica);
		}
	}

	// Update is called once per frame
	void Update () {
		#region LEVELTEST
		// Test-only shortcut on the Y key. It passes the current level and then increments the
		// static level without saving it.
		if (Input.GetKeyUp (KeyCode.Y) && test) {
				PodesiLevelUpInfoEkrane (level++, true);//testiranje levela da se levele upova i tako
		}
		#endregion
		#region odbrojava i vreme dok je special offer
		// Counts the remaining offer time down by frame time and splits the rounded-up seconds
		// into whole hours, minutes and seconds. For example, 3725 gives 1, 2 and 5.
		if (pokreniBrojac) {
			brojac = brojac - Time.deltaTime;
			int roundBrojac = Mathf.CeilToInt (brojac);
			hour = (roundBrojac) / 3600;
			min = (roundBrojac / 60) % 60;
			sec = roundBrojac % 60; 
			
			// When the time runs out, the countdown stops and the offer keys are deleted through
			// UgasiSpecialOffer.
			if (brojac <= 0) {
				pokreniBrojac = false;
				UgasiSpecialOffer ();
			}
		}
		#endregion
		// At maksimalniLevel and above, the bar is measured against 1600 points. Below it, the
		// level's table entry is used.
		if (level < maksimalniLevel) {
			pomlevel = Poeni / MaxPoeniLevel [level - 1];
		} else {
			pomlevel = Poeni / 1600f;
		}
		// The clamp lets the smoothed value pass 1.0 only when points exceed the threshold. With
		// exactly 100 of 100 points pomlevel is 1.0, OdnosTemp only approaches it, and
		// ProveriPoene is called once it is within 0.001 of it.
		pomlevel=Mathf.Clamp(pomlevel,0f,1.03f);
		// Each frame closes 5% of the remaining gap, so the bar eases toward pomlevel instead of
		// jumping.
		OdnosTemp=Mathf.Lerp (OdnosTemp, pomlevel, 0.05f)	;
		// When the threshold is exceeded, pomlevel can go up to 1.03, so OdnosTemp passes 1.0 and
		// triggers the check before it settles.
		if(OdnosTemp>1.0f || (pomlevel>=1.0f && pomlevel-OdnosTemp<=0.001f)){ProveriPoene();}

		// While the bar still has more than 0.001 to rise, the green animation is started once per
		// rise and the fill is updated.
		if(pomlevel-OdnosTemp>0.001f){

			if(mozeAnimacija)
				StartCoroutine("TajmerZaZeleno");

			progressFillImage.fillAmount=OdnosTemp;
		}else{
			// Once the bar has caught up, another green animation is allowed for the next points
			// gain.
			mozeAnimacija=true;
			progressFillImage.fillAmount=OdnosTemp;
		}
	}

	/// <summary>
	/// Zaustavlja animaciju progres bara.
	/// </summary>
	void ZaustaviAnimaciju(){
		// Stops the green timer and resets both the animator flag and mozeAnimacija, so a new
		// animation can start at once.
		StopCoroutine ("TajmerZaZeleno");
		MutualItems2DRoomsController.mutualItems2DRoomsController.levelAnim.SetBool("AnimacijaAktivna",false);
		mozeAnimacija=true;
	}

	/// <summary>
	/// mozeAnimacija is left false after the second wait. It is set true again only by Update once
	/// the bar has caught up, which prevents a new timer while the bar is still rising.
	/// </summary>
	IEnumerator TajmerZaZeleno(){
		mozeAnimacija=false;
		MutualItems2DRoomsController.mutualItems2DRoomsController.levelAnim.SetBool("AnimacijaAktivna",true);
		yield return new WaitForSeconds(1f);
		MutualItems2DRoomsController.mutualItems2DRoomsController.levelAnim.SetBool("AnimacijaAktivna",false);
	}




	/// <summary>
	/// arg is an Ikonica value cast to int. Both icon arrays must follow the enum order and have at
	/// least as many entries as the enum, 32, for ColoringBook to be a valid index.
	/// </summary>
	void PodesiIkonicuLevelUpGore(int arg){
		for (int i = 0; i < IkoniceLevelUp1.Length; i++) {
			IkoniceLevelUp1 [i].SetActive (false);
		}
		IkoniceLevelUp1 [arg].SetActive (true);
		for (int i = 0; i < IkoniceLevelUpRaste1.Length; i++) {
			IkoniceLevelUpRaste1 [i].SetActive (false);
		}
		IkoniceLevelUpRaste1 [arg].SetActive (true);
	}
	/// <summary>
	/// Same rule as the first slot, applied to the second slot's icon arrays on both screens.
	/// </summary>
	void PodesiIkonicuLevelUpDole(int arg){
		for (int i = 0; i < IkoniceLevelUp2.Length; i++) {
			IkoniceLevelUp2 [i].SetActive (false);
		}
		IkoniceLevelUp2 [arg].SetActive (true);

		for (int i = 0; i < IkoniceLevelUpRaste2.Length; i++) {
			IkoniceLevelUpRaste2 [i].SetActive (false);
		}
		IkoniceLevelUpRaste2 [arg].SetActive (true);
	}
	/// <summary>
	/// Same rule as the first slot, applied to the third slot's icon arrays on both screens.
	/// </summary>
	void PodesiIkonicuLevelUpSkrozDole(int arg){
		for (int i = 0; i < IkoniceLevelUp3.Length; i++) {
			IkoniceLevelUp3 [i].SetActive (false);
		}
		IkoniceLevelUp3 [arg].SetActive (true);

		for (int i = 0; i < IkoniceLevelUpRaste3.Length; i++) {
			IkoniceLevelUpRaste3 [i].SetActive (false);
		}
		IkoniceLevelUpRaste3 [arg].SetActive (true);
	}
	void OnEnable(){
	}

	/// <summary>
	/// The offer continues only when UpaliSpecialOffer is stored and ProveriVreme allows it. In
	/// every other case it is switched off.
	/// </summary>
	void ProveriSpecialOffer(){
		if (PlayerPrefs.HasKey ("UpaliSpecialOffer")) {	
			if(ProveriVreme()){
				NastaviSpecialOffer();
			}else{
				UgasiSpecialOffer();
			}
		}else{
			UgasiSpecialOffer();
		}
	}
	/// <summary>
	/// Returns true only while the local clock is before a fixed cutoff built from year, month and
	/// day.
	/// </summary>
	public bool ProveriVreme(){
		if (System.DateTime.Now .Year< 2017 || (System.DateTime.Now .Year== 2017 && System.DateTime.Now .Month<=1 && System.DateTime.Now .Day<=15)) {			
			return true;
		} 
		return false;
	}


	/// <summary>
	/// Sets Komunikacija.prikaziSpecial to true. This method changes no field of this controller.
	/// </summary>
	void UpaliSpecialOffer(){
		Komunikacija.prikaziSpecial = true;
	}
	void NastaviSpecialOffer(){


	}
	/// <summary>
	/// Stops the countdown and deletes both offer keys. A later ProveriSpecialOffer then finds no
	/// offer and switches it off again.
	/// </summary>
	public void UgasiSpecialOffer(){
		pokreniBrojac = false;
		PlayerPrefs.DeleteKey ("UpaliSpecialOffer");
		PlayerPrefs.DeleteKey ("IkadBioSpecialOffer");
		return;
	}



	/// <summary>
	/// Starts the countdown from the given seconds and fills hour, min and sec right away, so they
	/// hold values before the first Update tick.
	/// </summary>
	void PodesiSpecialOfferBrojac(int trenutnibrojac){
		brojac = trenutnibrojac;
		Debug.Log("Podesavam Special Offer Broja na "+brojac);
		int roundBrojac = Mathf.CeilToInt (trenutnibrojac);
		hour = (roundBrojac) / 3600;
		min = (roundBrojac / 60) % 60;
		sec = roundBrojac % 60; 
		Debug.Log ("Podesavam Special Offer Sati "+hour);
	}
	void PodesiPoslePause(){
		System.DateTime now = System.DateTime.Now; 
		// The end time is stored as a DateTime binary value in string form. When the key is
		// missing, the current time is used, so the remaining time is zero or below and the offer
		// is switched off.
		long temp = System.Convert.ToInt64(PlayerPrefs.GetString ("VremeGasenjaSpecialOffera", System.DateTime.Now.ToBinary ().ToString ()));
		System.DateTime oldDate = System.DateTime.FromBinary (temp);

		// Positive only while the stored end time is still in the future.
		System.TimeSpan ukupnoVreme = oldDate.Subtract(now);
		int seks = (int)ukupnoVreme.TotalSeconds;
		Debug.Log (" Special Offer Posle REsume ################ "+seks);
		if (seks <= 0) {
			UgasiSpecialOffer ();
		}
	}


	/// <summary>
	/// Set in Start, so pause events before initialization are ignored.
	/// </summary>
	bool pauza;



	/// <summary>
	/// arg false means the application is resuming. Only then is the offer end time checked again.
	/// </summary>
	void OnApplicationPause(bool arg){
		if (pauza ) {
			if (!arg) {
				PodesiPoslePause();
			}
		}
	}

	#region Strukture
	/// <summary>
	/// Display data for one unlock slot: localized name, text size, icon, and the item's category
	/// string.
	/// </summary>
	public class ItemForUnlocking{
		string elementName;
		float velicina;
		Ikonica ikonicaZaOtkljucavanje;
		string elementCategory;
		public ItemForUnlocking ( string elementName, float velicina, Ikonica ikonicaZaOtkljucavanje, string elementCategory){
			this.elementName = elementName;
			this.velicina = velicina;
			this.ikonicaZaOtkljucavanje = ikonicaZaOtkljucavanje;
			this.elementCategory = elementCategory;
		}

		public string getName(){
			return elementName;
		}
		public float getVelicina(){
			return velicina;
		}
		public Ikonica getIkonica(){
			return ikonicaZaOtkljucavanje;
		}
	}	

	/// <summary>
	/// The order of these values matches the icon arrays indexed in the PodesiIkonicu methods.
	/// Inserting or reordering a value shifts every icon shown after it.
	/// </summary>
	public enum Ikonica{
		Wall_LivingRoom, GameConsoles_LivingRoom, Easels_LivingRoom, Floor_LivingRoom,Carpet_LivingRoom, Wall_KitchenRoom, TableCloths_KitchenRoom, Refrigirators_KitchenRoom, Window_KitchenRoom, KitchenDesks_KitchenRoom, 
		Wall_BathRoom, Tiles_BathRoom, Carpet_BathRoom,Mirror_BathRoom,Tub_BathRoom, Wall_BedRoom, Sheets_BedRoom, Lamps_BedRoom, Bed_BedRoom, Decoration_BedRoom, LivingRoom_Set, KitchenRoom_Set, BathRoom_Set, BedRoom_Set, Hats_DressUP, Eyes_DressUP, Glasses_DressUP, Costumes_DressUP, Mittens_DressUP, Outfits_DressUP, Beards_DressUP, ColoringBook
	}
	#endregion
}
