/*
 * Sets up the main scene. On enable it copies objects and components assigned in the inspector
 * into static fields of many controller classes, which act as shared instances from then on.
 * Several controllers get SetElementSubCategories right after they are assigned. It then shows
 * either the forced-update screen or the whole scene and sets up the energy buttons. LoadMainModel
 * and UpaliCeluScenu are later entry points: one flips a persistent flag and reparents the main
 * model, the other leaves the update screen.
 */
using UnityEngine;


public class SceneMainController : MonoBehaviour {
	
	
	/// <summary>
	/// Object carrying MainModelController; LoadMainModel reparents it under mainModelParrent.
	/// </summary>
	public GameObject mainModel;
	
	public GameObject LivingRoomItemsControllerGO;
	public GameObject KitchenRoomItemsControllerGO;
	public BathRoomItemController bathRoomItemController;
	public BedRoomItemController bedRoomItemController;
	public KlonjaRoom2DController klonjaRoom2DController;
	public KlonjaSobaItemController klonjaSobaItemController;
	public ForcedUpdateScreen forcedUpdateScreen;
	public KontrolaDnevnihNagrada kontroladnevnihnagrada;
	public KontrolaZadataka kontrolaMisija;
	
	public GameObject mainModelParrent;
	
	/// <summary>
	/// Root of the scene content, activated either in OnEnable or by UpaliCeluScenu.
	/// </summary>
	public GameObject WholeSceneParrent;
	
	public DressUpSoba dressUpSoba;
	
	
	public FrizideriSvi frizideriSvi;
	
	
	
	public GameObject AnimationControllerGO;
	public GameObject EnergyControllerGO;
	public GameObject CoinsDiamondsControllerGO;
	public GameObject Scene2dControllerGO;
	public GameObject Scene3dControllerGO;
	public GameObject ItemsStateControllerGO;
	
	public GameObject SoundControllerGO;
	
	public GameObject LevelControllerGO;
	
	public GameObject ShareScreenControllerGO;
	public GameObject FullScreenControllerGO;
	
	public GameObject ScreenFlowControllerGO;
	
	public GameObject LivingRoom2DControllerGO;
	public GameObject KitchenRoom2DControllerGO;
	public GameObject BathRoom2DControllerGO;
	public GameObject BedRoom2DControllerGO;
	public GameObject MutualItems2DRoomsControllerGO;
	
	public GameObject Dialogs2DControllerGO;
	public GameObject RewardDijalogControllerGO;
	public GameObject Bubbles2DControllerGO;
	
	
	public GameObject LoaderControllerGO;
	
	public GameObject SaveGameEkranControllerGO;
	public GameObject LoadGameEkranControllerGO;
	
	public GameObject XmlParserControllerGO;
	
	public GameObject MiniGamesScreenControllerGO;
	
	public GameObject ScreenShotKontrolerGO;
	public GameObject EveryPlayControllerGO;
	public GameObject MainSetterControllerGO;
	public GameObject SettingsScreenControllerGO;
	
	public DecorDnevnaSoba decorDnevnaSoba;
	public DecorKuhinjaSoba decorKuhinjaSoba;
	public DecorKupatiloSoba decorKupatiloSoba;
	public DecorSpavacaSoba decorSpavacaSoba;
	
	public ShopZaCoinsEkran shopZaCoinsEkran;
	public PotionsEffectController potionsEffectController;
	
	public ChangeDressUpItemController changeDressUpItemController;
	
	public LevelUpEkran levelUpEkran	;
	public LevelUpEkranRaste levelUpEkranRaste;
	public LevelUpEkranPosleMaxLevela levelUpEkranPosleMaxLevela;

	/// <summary>
	/// Static copy of ucitajVeci from the latest LoadMainModel call, readable without an instance.
	/// </summary>
	public static bool ucitanVeci = false;

	/// <summary>
	/// Flips on each LoadMainModel call and is remembered across runs through the ucitajVeci pref
	/// key.
	/// </summary>
	public bool ucitajVeci = false;

	public LocaliseWishlistAndNaughty localiseWishlistAndNaughty;
	
	void OnEnable(){
		// Set first so the instance can be reached during the rest of setup; each enable replaces
		// the previous value.
		sceneMainController = this;
		
		Debug.Log ("------> Inicijalizuj glavni model poceo "+ Time.realtimeSinceStartup);
		
		
		Debug.Log ("------> Inicijalizuj glavni model zavrseno "+ Time.realtimeSinceStartup);
		
		LocaliseWishlistAndNaughty.localiseWishlistAndNaughty = localiseWishlistAndNaughty;

		DecorDnevnaSoba.decorDnevnaSoba = decorDnevnaSoba;
		DecorKuhinjaSoba.decorKuhinjaSoba = decorKuhinjaSoba;
		DecorKupatiloSoba.decorKupatiloSoba = decorKupatiloSoba;
		DecorSpavacaSoba.decorSpavacaSoba = decorSpavacaSoba;
		
		ShopZaCoinsEkran.shopZaCoinsEkran = shopZaCoinsEkran;
		PotionsEffectController.potionsEffectController = potionsEffectController;

		ChangeDressUpItemController.changeDressUpItemController = changeDressUpItemController;

		LevelUpEkran.levelUpEkran = levelUpEkran;
		LevelUpEkranRaste.levelUpEkranRaste = levelUpEkranRaste;
		LevelUpEkranPosleMaxLevela.levelUpEkranPosleMaxLevela = levelUpEkranPosleMaxLevela;
		
		// GetComponent gives null when the component is missing; the call on the next line then
		// throws and the rest of OnEnable doesn't run.
		MainModelController.mainModelController = mainModel.GetComponent<MainModelController>();
		MainModelController.mainModelController.SetElementSubCategories();


		LivingRoomItemController.livingRoomItemController = LivingRoomItemsControllerGO.GetComponent<LivingRoomItemController>();
		LivingRoomItemController.livingRoomItemController.SetElementSubCategories();
		
		KitchenRoomItemController.kitchenRoomItemController = KitchenRoomItemsControllerGO.GetComponent<KitchenRoomItemController>();
		KitchenRoomItemController.kitchenRoomItemController.SetElementSubCategories();
		
		
		BathRoomItemController.bathRoomItemController = bathRoomItemController;
		BathRoomItemController.bathRoomItemController.SetElementSubCategories();
		
		
		BedRoomItemController.bedRoomItemController = bedRoomItemController;
		BedRoomItemController.bedRoomItemController.SetElementSubCategories();
		
		KlonjaRoom2DController.klonjaRoom2DController = klonjaRoom2DController;
		KlonjaSobaItemController.klonjaSobaItemController = klonjaSobaItemController;
		
		ForcedUpdateScreen.forcedUpdateScreen = forcedUpdateScreen;
		
		
		DressUpSoba.dressUpSoba = dressUpSoba;
		
		
		FrizideriSvi.frizideriSvi = frizideriSvi;
		
		
		
		// ReturnToIdlePatch checks this static before using it, so its state callbacks do nothing
		// until this line has run.
		AnimationController.animationControler = AnimationControllerGO.GetComponent<AnimationController>();
		EnergyController.energyController = EnergyControllerGO.GetComponent<EnergyController>();
		CoinsDiamondsController.coinsDiamondsController = CoinsDiamondsControllerGO.GetComponent<CoinsDiamondsController>();
		
		Scene2dController.scene2DController = Scene2dControllerGO.GetComponent<Scene2dController>();
		Scene3dController.scene3dController = Scene3dControllerGO.GetComponent<Scene3dController>();
		
		SoundController.soundController = SoundControllerGO.GetComponent<SoundController>();
		
		LevelController.levelController = LevelControllerGO.GetComponent<LevelController>();
		
		ScreenFlowController.screenFlowController = ScreenFlowControllerGO.GetComponent<ScreenFlowController>();
		
		FullScreenController.fullScreenController = FullScreenControllerGO.GetComponent<FullScreenController>();
		
		LivingRoom2DController.livingRoom2DController = LivingRoom2DControllerGO.GetComponent<LivingRoom2DController>();
		KitchenRoom2DController.kitchenRoom2DController = KitchenRoom2DControllerGO.GetComponent<KitchenRoom2DController>();
		BathRoom2DController.bathRoom2DController = BathRoom2DControllerGO.GetComponent<BathRoom2DController>();
		BedRoom2DController.bedRoom2DController = BedRoom2DControllerGO.GetComponent<BedRoom2DController>();
		
		Dialogs2DController.dialogs2DController = Dialogs2DControllerGO.GetComponent<Dialogs2DController>();
		// Dialogs2DController holds two statics: its own instance and the reward dialog
		// controller, which is taken from a different object.
		Dialogs2DController.rewardDialogController = RewardDijalogControllerGO.GetComponent<RewardDijalogController>();
		Bubbles2DController.bubbles2DController = Bubbles2DControllerGO.GetComponent<Bubbles2DController>();
		
		MutualItems2DRoomsController.mutualItems2DRoomsController = MutualItems2DRoomsControllerGO.GetComponent<MutualItems2DRoomsController>();
		
		ShareScreenController.shareScreenController = ShareScreenControllerGO.GetComponent<ShareScreenController>();
		
		LoaderController.loaderController = LoaderControllerGO.GetComponent<LoaderController>();
		
		MiniGamesScreenController.miniGamesScreenController = MiniGamesScreenControllerGO.GetComponent<MiniGamesScreenController>();
		SaveGameEkranController.saveGameEkranController = SaveGameEkranControllerGO.GetComponent<SaveGameEkranController>();
		LoadGameEkranController.loadGameEkranController = LoadGameEkranControllerGO.GetComponent<LoadGameEkranController>();
		
		XmlParserController.xmlParserController = XmlParserControllerGO.GetComponent<XmlParserController>();
		
		ScreenShotKontroler.screenShotKontroler = ScreenShotKontrolerGO.GetComponent<ScreenShotKontroler>();
		EveryPlayController.everyPlayController = EveryPlayControllerGO.GetComponent<EveryPlayController>();
		
		MainSetterController.mainSetterController = MainSetterControllerGO.GetComponent<MainSetterController>();
		SettingsScreenController.settingsScreenController = SettingsScreenControllerGO.GetComponent<SettingsScreenController>();
		ItemsController.itemsController = ItemsStateControllerGO.GetComponent<ItemsController>();
		
		KontrolaDnevnihNagrada.kontroladnevnihnagrada = kontroladnevnihnagrada;
		
		KontrolaZadataka.kontrolaMisija = kontrolaMisija;
		
		// Shares the inspector palette with ItemModel through a static field.
		ItemModel.colourPaletteStatic = colourPalette;

		Debug.Log ("------> Zavrsio sa celokupnom inicijalizacijom: " + Time.realtimeSinceStartup);

		// The update screen can appear only on the first entry into this scene in a run and only
		// when an update is required. In that case the scene content stays inactive until
		// UpaliCeluScenu runs.
		if(ForcedUpdateHelper.CheckUpdateRequired() && Komunikacija.prviUlazUGlavnuScenu){
			ForcedUpdateScreen.forcedUpdateScreen.gameObject.SetActive(true);
		}else{
			WholeSceneParrent.SetActive(true);
		}
		
		// Cleared on every enable, so later entries skip the check.
		Komunikacija.prviUlazUGlavnuScenu = false;
		
		// Runs after the statics are set because it goes through mutualItems2DRoomsController;
		// dugmiciEnergije must carry a DugmiciSredina component.
		MutualItems2DRoomsController.mutualItems2DRoomsController.dugmiciEnergije.GetComponent<DugmiciSredina> ().PodesiDugmice ();
		
	}
	
	
	/// <summary>
	/// Points at the enabled instance and stays null until OnEnable runs.
	/// </summary>
	public static SceneMainController sceneMainController = null;
	
	
	//funkcije za ucitavanje po potrebi
	public void LoadMainModel(){

		// The key's presence flips the flag. If the key is absent the flag becomes true and the
		// key is created; if it is present the flag becomes false and the key is deleted. A first
		// call therefore yields true and the next yields false.
		if (PlayerPrefs.HasKey ("ucitajVeci")) {
			ucitajVeci = false;
			PlayerPrefs.DeleteKey("ucitajVeci");
		} else {
			ucitajVeci = true;
			// The stored value is only a marker, since only the key's presence is read. Because it
			// is set through the wrapper, the key is registered, and since it matches no
			// DaLiDaSkipujeKljuc exclusion it is exported with progress.
			PlayerPrefs.SetString("ucitajVeci", "inicijalizovankljuc");
		}

		ucitanVeci = ucitajVeci;

		// Frees loaded assets that nothing references any more before the model is moved.
		Resources.UnloadUnusedAssets();
		
		Debug.Log ("------> Inicijalizuj glavni model zavrseno unutar load funkcije"+ Time.realtimeSinceStartup);
		
		// After reparenting, zero local position and unit local scale place the model at the
		// parent's origin at the parent's scale.
		mainModel.transform.parent = mainModelParrent.transform;
		
		mainModel.transform.localPosition = new Vector3(0,0,0);
		mainModel.transform.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// The way out of the forced-update screen: hides it and activates the scene content that
	/// OnEnable held back.
	/// </summary>
	public void UpaliCeluScenu(){
		ForcedUpdateScreen.forcedUpdateScreen.gameObject.SetActive(false);
		WholeSceneParrent.SetActive(true);
	}
	
	
	//boja mene
	public Color[] colourPalette;
}
