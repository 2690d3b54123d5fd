/*
 * Runs the dress-up room for the main model. When enabled it places the model and camera for
 * whichever scene is loaded, opens the costumes category if a costume is saved and the hat
 * category otherwise, and shows the saved selections. Tapping arrows or category buttons previews
 * items through findNextActiveElementToShow and ActivateSomeItem. After each preview,
 * SetujStanjeDugmeta chooses the one action button to show and refreshes the name text, colour
 * slider and new-item badges. Selecting or buying writes the choice to PlayerPrefs and resets
 * categories that clash with it. Update eases the camera field of view and turns Escape and HUD
 * taps into room changes and item actions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ArabicSupport;

public class DressUpSoba : MonoBehaviour {

	public	static	DressUpSoba					dressUpSoba;
	/// <summary>
	/// Name of the HUD object hit when the mouse went down; on release it is compared with a fresh
	/// raycast, so an action only fires when press and release land on the same object.
	/// </summary>
	string								rez;
	/// <summary>
	/// While true, the next PodesiNotifikacijeNovihStvari call also positions the category slider
	/// once and then clears this flag; OnEnable sets it again so each visit re-positions the
	/// slider.
	/// </summary>
	bool								prviPutPodesavaNotif						= true;

	/// <summary>
	/// Zoomed-out field of view that Update eases toward. It is read from the static setter when
	/// this component is constructed, not when the room is enabled.
	/// </summary>
	float								fieldOfViewOdmaknuteKamere					= MainSetterController.fieldOfViewKamereDressUpSoba;

	public	TextMesh							coinsNumberTextMesh;

	public	GameObject							MaskForChristmasAndNewYearElements;

	/// <summary>
	/// Name of the button last pressed, kept so the release animation resets the same object even
	/// if the pointer has moved off it.
	/// </summary>
	string								pom = string.Empty;
	public	GameObject							NewStuff;
	/// <summary>
	/// Action buttons, of which PromeniDugme shows exactly one by index: 0 for none or already
	/// worn, 1 for owned but not worn, 2 for sale with price, 5 and 6 for the two holiday-locked
	/// states.
	/// </summary>
	public	GameObject[]						DugmiciSelect;
	/// <summary>
	/// Category highlight buttons, indexed 0 to 6 in the same order as the switch in Selektuj and
	/// the indices taken by KliknutoKategorijaDugme.
	/// </summary>
	public	GameObject[]						PlaviDugmici;

	/// <summary>
	/// Snapshot of the saved selections, taken in VratiNaOdabrane and used to re-apply them to the
	/// model after previews. trenutniSkin holds the mittens selection.
	/// </summary>
	MainModelController.SelectedItem						trenutnaKapa		= null;
	MainModelController.SelectedItem						trenutnaBrada		= null;
	MainModelController.SelectedItem						trenutneOci			= null;
	MainModelController.SelectedItem						trenutneNaocare		= null;
	MainModelController.SelectedItem						trenutnoOdelo		= null;
	MainModelController.SelectedItem						trenutniSkin		= null;
	MainModelController.SelectedItem						trenutniOutfit		= null;

	MainModelController.SelectedItem						defaultOutfit		= null;
	
	/// <summary>
	/// Item list of the open category, refreshed by Selektuj; findNextActiveElementToShow walks it
	/// with wrap-around.
	/// </summary>
	MainModelController.MainModelPartsModelReordable SelectedCategoryItemList;
	MainModelItemsModel.ElementSubCategory selectedSubCategory;

	/// <summary>
	/// Item currently previewed on the model. It can differ from the saved selection for its
	/// category until IzaberiDeo persists it, and SetujStanjeDugmeta compares the two to pick the
	/// button.
	/// </summary>
	MainModelController.SelectedItem currentElemntInActiveList = null;
	
	public	TextMesh							imeDelaText;
	public	TextMesh							unlocksAtText;
	public	TextMesh							cenaItemaText;
	public	TextMesh							imeZakljucanoText;
	
	/// <summary>
	/// Cleared on every enable and set only when the premium button is tapped.
	/// </summary>
	public static bool buyFullGameIzDressUp = false;

	public	GameObject							notifKape;
	public	GameObject							notifBradeBrkovi;
	public	GameObject							notifOci;
	public	GameObject							notifNaocare;
	public	GameObject							notifOdela;
	public	GameObject							notifRukavice;
	public	GameObject							notifOutfit;

	bool								costumeActive;

	/// <summary>
	/// Per-category counts of newly unlocked items, rebuilt from scratch in
	/// PodesiNotifikacijeNovihStvari. Selektuj reads them to decide whether to jump straight to a
	/// new item.
	/// </summary>
	int									brojNovihKapa;
	int									brojNovihBradeBrkovi;
	int									brojNovihOci;
	int									brojNovihNaocare;
	int									brojNovihOdela;
	int									brojNovihRukavica;
	int									brojNovihOutfita;
	
	public	Transform							slajder;
	private	int									noviBroj;
	
	/// <summary>
	/// Zoom flags for Update. Selektuj always sets exactly one of the pair, and Update clears each
	/// flag once the field of view is within 0.01 of its target.
	/// </summary>
	private	bool								primiceKameru;
	private	bool								odmiceKameru;
	public	float								fieldOfViewPrimaknuteKamere;

	/// <summary>
	/// Eight-entry skin palette. Each channel is written as a 0–255 value divided by 255f, because
	/// Color expects components in the 0–1 range.
	/// </summary>
	public	static	Color[]								bojeZaBojenjeSkinaModela		= new Color[] 
	{
		new Color(255/255f, 255/255f, 255/255f),
		new Color(158/255f, 228/255f, 242/255f),
		new Color(247/255f,184/255f,234/255f),
		new Color(215/255f,184/255f,247/255f),	
		new Color(239/255f,217/255f,174/255f),
		new Color(247/255f, 199/255f, 184/255f),
		new Color(118/255f,118/255f,118/255f),
		new Color(173/255f,228/255f,164/255f)
	};
	
	/// <summary>
	/// Twelve-entry hat palette. A few channels are given directly as fractions instead of x/255f.
	/// </summary>
	public	static	Color[]								bojeZaBojenjeKapa						= new Color[] 
	{
		new Color(128/255f, 212/255f, 253/255f),
		new Color(0.736f, 255/255f, 0.419f),
		new Color(248/255f, 233/255f, 99/255f),	
		new Color(255/255f, 0.743f, 103/255f),
		new Color(236/255f, 170/255f, 190/255f),
		new Color(247/255f, 175/255f, 243/255f),
		new Color(193/255f, 218/255f, 240/255f),
		new Color(137/255f, 238/255f, 241/255f),
		new Color(245/255f, 147/255f, 118/255f),
		new Color(254/255f, 247/255f, 217/255f),
		new Color(157/255f, 142/255f, 218/255f),
		new Color(255/255f, 0.36f, 96/255f)
	};

	/// <summary>
	/// Root of the colour-picking UI. UpaliSliderZaBoje finds its child named "MenjanjeBojaSlider"
	/// by name, so that child must keep this exact name.
	/// </summary>
	public	GameObject							MenjanjeBoja;


	/// <summary>
	/// Outfit palette with the same twelve entries, in the same order, as bojeZaBojenjeKapa.
	/// </summary>
	public static	Color[]								bojeZaBojenjeOutfita						= new Color[] 
	{
		new Color(128/255f, 212/255f, 253/255f),
		new Color(0.736f, 255/255f, 0.419f),
		new Color(248/255f, 233/255f, 99/255f),	
		new Color(255/255f, 0.743f, 103/255f),
		new Color(236/255f, 170/255f, 190/255f),
		new Color(247/255f, 175/255f, 243/255f),
		new Color(193/255f, 218/255f, 240/255f),
		new Color(137/255f, 238/255f, 241/255f),
		new Color(245/255f, 147/255f, 118/255f),
		new Color(254/255f, 247/255f, 217/255f),
		new Color(157/255f, 142/255f, 218/255f),
		new Color(255/255f, 0.36f, 96/255f)
	};	
	

	void Awake()
	{
	}


	/// <summary>
	/// The model is placed before the camera; both read fixed dress-up room values from
	/// MainSetterController.
	/// </summary>
	void PodesiModelIKameru()
	{
		PodesiModel();
		PodesiKameruZaSobu();
	}

	/// <summary>
	/// Makes the model visible and applies scene-specific scale and rotation. Position is the same
	/// in all four branches. If the loaded scene matches none of the four indices, the transforms
	/// are left unchanged.
	/// </summary>
	void PodesiModel()
	{
		MainModelController.mainModelController.gameObject.SetActive (true);
		if (Application.loadedLevel == MainSetterController.babySanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position				= MainSetterController.PozmainModelDressUpSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale					= MainSetterController.ScaleBabyDressUpSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles				= MainSetterController.RotacijaMainModelDressUpBaby;
		}
		else if (Application.loadedLevel == MainSetterController.boySanta_MainScene_Index)
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position			  		= MainSetterController.PozmainModelDressUpSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale			   		= MainSetterController.ScaleBoyDressUpSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles			 	= MainSetterController.RotacijaMainModelDressUpBoy;
		}
		else if (Application.loadedLevel == MainSetterController.manSanta_MainScene_Index )
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position					= MainSetterController.PozmainModelDressUpSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale					= MainSetterController.ScaleManDressUpSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles				= MainSetterController.RotacijaMainModelDressUpMan;
		}
		else if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index )
		{
			Scene3dController.scene3dController.mainModelPositionGO.transform.position					= MainSetterController.PozmainModelDressUpSoba;
			Scene3dController.scene3dController.mainModelScaleGO.transform.localScale					= MainSetterController.ScaleGranpaDressUpSoba;
			Scene3dController.scene3dController.mainModelRotationGO.transform.eulerAngles				= MainSetterController.RotacijaMainModelDressUpGranpa;
		}
	}

	void PodesiKameruZaSobu()
	{
		// Sets the field of view outright. Update's zoom easing then starts from this value on the
		// first frame.
		Camera.main.transform.localPosition														= MainSetterController.PozKamereDressUpSoba;
		Camera.main.fieldOfView																	= MainSetterController.fieldOfViewKamereDressUpSoba;
		Camera.main.transform.eulerAngles														= MainSetterController.RotacijaKamereDressUpSoba;
	}

	/// <summary>
	/// Order matters here: the model and camera are placed first, and the opening category is
	/// selected next. Badges are refreshed last, so the counters and slider reflect the current
	/// unlock state.
	/// </summary>
	void OnEnable () 
	{	
		
		MainSetterController.PogasiEffectsPotionsParrent ();
		MaskForChristmasAndNewYearElements.SetActive (false);

		buyFullGameIzDressUp = false;

		PodesiModelIKameru();

		//environment boja svetla
		RenderSettings.ambientLight														= Color.white;

		AnimationController.animationControler.UgasiSlushanje();
		
		AnimationController.animationControler.ZaustaviCekanje(1);
		
		// Hat is the opening category unless a costume is saved.
		MainModelItemsModel.ElementSubCategory category = MainModelItemsModel.ElementSubCategory.hat;

		Debug.LogWarning ("Ulaz dressUp-a je ---> " + PlayerPrefs.GetString (MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY));

		// A missing key reads back as the default value, so a player with no stored costume also
		// opens on hats.
		if (PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE) != MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE)
		{
			category = MainModelItemsModel.ElementSubCategory.costumes;
		}

		// Selektuj may already run a badge refresh through SetujStanjeDugmeta. However, the
		// counters it uses to decide on auto-advance come from the previous refresh, which is zero
		// on the first visit.
		Selektuj(category);
		// Re-arming the flag makes the next call position the slider from fresh counts, whether or
		// not Selektuj's own refresh already consumed it.
		prviPutPodesavaNotif = true;
		PodesiNotifikacijeNovihStvari();
		SoundController.soundController.PustiLoop(77);

	}
	
	/// <summary>
	/// Leaving the room undoes preview effects. The model is moved back into view, because
	/// holiday-locked previews move it down. SetItemsToSelected then drops unsaved previews before
	/// mission checks read the saved selections.
	/// </summary>
	void OnDisable () 
	{
		ShowMainModel (true);
		StopCoroutine ("ZvukZaStajling");
		MainModelController.mainModelController.SetItemsToSelected();

		// Each check below reports mission progress when a specific combination of saved items is
		// worn. Each slot is null-checked before its identifier is read.
		if (MainModelController.selectedItem_Glasses != null && MainModelController.selectedItem_Glasses.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.SquareGlasses.ToString()) && MainModelController.selectedItem_Outfit != null && MainModelController.selectedItem_Outfit.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.sweet_outfit.ToString()))
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(36,1,36);
		}
		
		if (MainModelController.selectedItem_Costumes != null && MainModelController.selectedItem_Costumes.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.reindeer_costume.ToString()))
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(47,1,1);
		}
		if (MainModelController.selectedItem_Glasses != null && MainModelController.selectedItem_Glasses.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.visor_glasses.ToString()) && MainModelController.selectedItem_Outfit != null && MainModelController.selectedItem_Outfit.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.busyBug_outfit.ToString()))
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(68,1,68);	
		}
		
		if (MainModelController.selectedItem_Eyes != null && MainModelController.selectedItem_Eyes.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.starry_eyes.ToString()) && MainModelController.selectedItem_Outfit != null && MainModelController.selectedItem_Outfit.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.cheerfull_outfit.ToString())  && MainModelController.selectedItem_Mittens != null && MainModelController.selectedItem_Mittens.activeItem.elementIdentifier == (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.classic_mittens.ToString()) )
		{
			MisijeGlavnaKontrola.kontrolaMisija.IspunjenZadatak(86,1,86);	
		}

		// Stops every sound, including the loop started in OnEnable.
		SoundController.soundController.ZaustaviSveZvuke();
	}

	/// <summary>
	/// Picks the next item to preview in the given direction. With no current item it returns the
	/// first item, or null for an empty list. Otherwise it steps at most Length times with
	/// wrap-around, so the last step lands back on the current index. A newly unlocked item is
	/// returned as soon as it is reached. Otherwise the first item found in sale, owned or
	/// holiday-locked state is kept; items in any other state are skipped. If nothing qualifies,
	/// the current item is returned unchanged.
	/// </summary>
	public MainModelController.SelectedItem findNextActiveElementToShow(bool rightDirection)
	{
		MainModelController.SelectedItem outputElement = null;

		int currentIndex = -1;

		if (currentElemntInActiveList != null)
		{
			// Example: Length 3, current index 1, moving right: the walk visits 2, 0 and then 1.
			// If 2 is owned and 0 is newly unlocked, 0 wins over the nearer 2.
			currentIndex = currentElemntInActiveList.indexInList;
		}
		else
		{
			Debug.LogWarning("Prolazi ovdeeeeeeeeeeeeeee");
			if (SelectedCategoryItemList.Length > 0)
				return new MainModelController.SelectedItem(SelectedCategoryItemList[0], 0);
			else
				return null;
		}

		int testCounter = 0;

		int originalLength = SelectedCategoryItemList.Length;

		while (testCounter < originalLength) {
			testCounter++;
			if (rightDirection)
			{
				currentIndex ++;
			}
			else
			{
				currentIndex --;
			}
			// Only one step is taken per pass, so a single lower-bound and upper-bound check is
			// enough to wrap: 0 - 1 becomes Length - 1, and Length becomes 0.
			if (currentIndex < 0)
			{
				currentIndex = (originalLength - 1);
			}
			else if (currentIndex == originalLength)
			{
				currentIndex = 0;
			}



			ItemModel.ElementState currentState = SelectedCategoryItemList[currentIndex].GetElementCurrentState();
			if (SelectedCategoryItemList[currentIndex].isThisNewUnlockedElement())
			{
				return new MainModelController.SelectedItem(SelectedCategoryItemList[currentIndex], currentIndex);
			}

			if (currentState == ItemModel.ElementState.ElementInSale || currentState == ItemModel.ElementState.ElementOwned || currentState == ItemModel.ElementState.ElementUnlocksOnChristmas || currentState == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				// Only the first qualifying item is kept, but the loop keeps going so that a newly
				// unlocked item further on can still take priority.
				if(outputElement == null)
				{
					outputElement = new MainModelController.SelectedItem(SelectedCategoryItemList[currentIndex], currentIndex);
				}
			}
		}

		if (outputElement != null)
		{
			return outputElement;
		}
		else
		{
			return currentElemntInActiveList;
		}
	}
	
	/// <summary>
	/// Maps a category to its saved selection held in MainModelController. Categories not listed
	/// return null.
	/// </summary>
	MainModelController.SelectedItem returnSelectedItemInSubCattegory(MainModelItemsModel.ElementSubCategory subcategory)
	{
		switch (subcategory)
		{
		case MainModelItemsModel.ElementSubCategory.hat:
			return (MainModelController.selectedItem_Hat);
		case MainModelItemsModel.ElementSubCategory.eyes:
			return (MainModelController.selectedItem_Eyes);
		case MainModelItemsModel.ElementSubCategory.glasses:
			return (MainModelController.selectedItem_Glasses);
		case MainModelItemsModel.ElementSubCategory.costumes:
			return (MainModelController.selectedItem_Costumes);
		case MainModelItemsModel.ElementSubCategory.mittens:
			return (MainModelController.selectedItem_Mittens);
		case MainModelItemsModel.ElementSubCategory.outfit:
			return (MainModelController.selectedItem_Outfit);
		case MainModelItemsModel.ElementSubCategory.beard:
			return (MainModelController.selectedItem_Beards);
			default:
			break;
		}

		return null;
	}

	/// <summary>
	/// Switches to a category. It sets the zoom, plays the category animation, highlights the
	/// category button and restores the model from saved selections. It then loads the item list
	/// and starts the preview at the saved item. If the category has new items, it advances right
	/// once so the first new item is shown, since findNextActiveElementToShow prefers them.
	/// Otherwise it only refreshes the buttons, which PromeniDesno also does.
	/// </summary>
	public void Selektuj(MainModelItemsModel.ElementSubCategory subcategory)
	{
		selectedSubCategory = subcategory;

		// Only eyes and mittens zoom in; every other category zooms out.
		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.eyes || selectedSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
		{
			primiceKameru	= true;
			odmiceKameru 	= false;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
		}
		else
		{
			primiceKameru	= false;
			odmiceKameru 	= true;
		}
		
		// Stays 0 for categories not handled by the switch, which highlights the first button.
		int activeButtonsIndex = 0;
		
		switch (subcategory)
		{
		case MainModelItemsModel.ElementSubCategory.hat:
			activeButtonsIndex = 0;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.eyes:
			activeButtonsIndex = 1;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.glasses:
			activeButtonsIndex = 2;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.costumes:
			activeButtonsIndex = 3;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.mittens:
			activeButtonsIndex = 4;
			// Mittens is the one category with its own animation, and it is triggered after the
			// middle animation started above.
			AnimationController.animationControler.AnimRukaviceDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.outfit:
			activeButtonsIndex = 5;
			AnimationController.animationControler.PustiMiddleAnimDressUp();
			break;
			
		case MainModelItemsModel.ElementSubCategory.beard:
		AnimationController.animationControler.PustiMiddleAnimDressUp();
			activeButtonsIndex = 6;
			break;
			
			default:
			break;
		}
		
		for (int j = 0; j < PlaviDugmici.Length; j++)
		{
			if (j == activeButtonsIndex)
			{
				PlaviDugmici[j].SetActive(true);
			}
			else
			{
				PlaviDugmici[j].SetActive(false);
			}
		}
		
		// Must run before the list is loaded. It resets the model to the saved items and hides or
		// shows items that clash with the new category, such as hat and glasses while costumes are
		// open.
		VratiNaOdabrane();
		Debug.LogWarning ("Iz selektuj funkcije --> selectedSubCategory je:" + selectedSubCategory);
		SelectedCategoryItemList = MainModelController.mainModelController.ReturnItemListMainModelPart(selectedSubCategory);
		currentElemntInActiveList = returnSelectedItemInSubCattegory(selectedSubCategory);
		
		if (subcategory == MainModelItemsModel.ElementSubCategory.hat && brojNovihKapa > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.eyes && brojNovihOci > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.glasses && brojNovihNaocare > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.costumes && brojNovihOdela > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.mittens && brojNovihRukavica > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.outfit && brojNovihOutfita > 0)
		{
			PromeniDesno();
		}
		else if (subcategory == MainModelItemsModel.ElementSubCategory.beard && brojNovihBradeBrkovi > 0)
		{
			PromeniDesno();
		}
		else
		{
			SetujStanjeDugmeta();
		}
		
	}

	/// <summary>
	/// Hides the model by moving it 100 units down rather than deactivating it, so it stays active;
	/// true puts it back at the local origin.
	/// </summary>
	void ShowMainModel(bool show)
	{
		if (show)
		{
			MainModelController.mainModelController.transform.localPosition = new Vector3(0,0,0);
		}
		else
		{
			MainModelController.mainModelController.transform.localPosition = new Vector3(0,-100,0);
		}
	}

	/// <summary>
	/// Refreshes everything that depends on the previewed item. The branches choose the action
	/// button and name text by item state, the new badge is shown and consumed, and the colour
	/// slider and badges are updated. Clashing hat and glasses previews are resolved, and the
	/// costume/outfit patch is applied. Items in any state other than the four tested keep
	/// whichever button was shown before.
	/// </summary>
	public void SetujStanjeDugmeta()
	{
		ShowMainModel (true);
		MaskForChristmasAndNewYearElements.SetActive (false);

		NewStuff.SetActive(false);

		// With no preview or no saved item in this category, the "none" label and button 0 are
		// shown, and the rest of the refresh is skipped.
		if (currentElemntInActiveList == null || returnSelectedItemInSubCattegory(selectedSubCategory) == null)
		{
			PromeniDugme(0);
			imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey).stringValue;
			Debug.LogWarning("Stanje dugmeta---> currentElemntInActiveList == null");
			return;
		}
		else
		{
			// Holiday-locked items are not shown on the model: it is moved away and the mask is
			// shown instead.
			if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				PromeniDugme(5);
				imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
				ShowMainModel (false);
				MaskForChristmasAndNewYearElements.SetActive (true);
				Debug.LogWarning("Stanje dugmeta---> element se otkljucava za christmas");
			}
			else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				ShowMainModel (false);
				MaskForChristmasAndNewYearElements.SetActive (true);
				PromeniDugme(6);
				imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
				Debug.LogWarning("Stanje dugmeta---> element se otkljucava za new year");
			}
			else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementInSale)
			{
				PromeniDugme(2);
				imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;
				cenaItemaText.text = currentElemntInActiveList.activeItem.getElementPrice().ToString();
				Debug.LogWarning("Stanje dugmeta---> element se prodaje");
			}
			else if (currentElemntInActiveList.activeItem.GetElementCurrentState() == ItemModel.ElementState.ElementOwned)
			{
				// Default-exception outfits take their name from a per-scene text key. For
				// example, identifier X in the boy scene looks up "X_boy", and any scene other
				// than baby or boy uses "_adult".
				if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.outfit && ((MainModelItemsModel) currentElemntInActiveList.activeItem).DefaultOutfitException)
				{
					string	gradusnootausatoSantaSufix		= string.Empty;
					int trenutnaScena = Application.loadedLevel;
	
					if(trenutnaScena == MainSetterController.babySanta_MainScene_Index)
					{
						gradusnootausatoSantaSufix				= "_baby";
					}
					else if(trenutnaScena == MainSetterController.boySanta_MainScene_Index)
					{
						gradusnootausatoSantaSufix				= "_boy";
					}
					else
					{
						gradusnootausatoSantaSufix				= "_adult";
					}
					
					string textIdKey = currentElemntInActiveList.activeItem.elementIdentifier + gradusnootausatoSantaSufix;
					imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(textIdKey).stringValue;
					
				}
				else
				{
					imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(currentElemntInActiveList.activeItem.elementIdentifier.ToString()).stringValue;

				}

				// Comparing unique identifiers tells whether the preview is already the saved item
				// (button 0) or only owned (button 1, select).
				if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == returnSelectedItemInSubCattegory(selectedSubCategory).activeItem.GetUniqueElementIdentifier())
				{
					PromeniDugme(0);
					Debug.LogWarning("Stanje dugmeta---> element izabran");                    
				}

				else
				{
					PromeniDugme(1);
					Debug.LogWarning("Stanje dugmeta---> element owned moze da se izabere");
				}
				
			}
		}

		// The new flag is cleared the first time the item is previewed, so the badge appears only
		// once per item.
		if (currentElemntInActiveList.activeItem.isThisNewUnlockedElement())
		{
			currentElemntInActiveList.activeItem.SetAsNewUnlockedElement(false);
			NewStuff.SetActive(true);
			Debug.Log ("-----> Prolazi ovdeeeeeee i pali new stufff");
		}

		// An identifier equal to the category plus "NoneSelected" is the empty choice, and its
		// name text is replaced with the "none" label.
		if (currentElemntInActiveList.activeItem.GetUniqueElementIdentifier() == currentElemntInActiveList.activeItem.elementCategory + MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected.ToString())
		{
			imeDelaText.text = XmlParserController.xmlParserController.VratiMiTekst(ItemModel.selectedNoneKey.ToString()).stringValue;
		}

		ProveriDaLiDaPaliSliderBoja();
		PodesiNotifikacijeNovihStvari();

		//ovde se vrsi provera koji se glasses i kapa ukljuceni u aktivnoj listi pa da li oni ugrade previse u model ili ne
		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.hat)
		{
			// Previewing a hat hides saved glasses that deactivate hats; previewing glasses of
			// that kind hides the saved hat.
			PrivremenoGasiNaocareZbogKapa();
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.glasses)
		{
			PrivremenoGasiKapeZbogNaocara();
		}

		PatchZaDefaultOutfit();
	}

	/// <summary>
	/// Recounts newly unlocked items in all seven categories. It shows each badge with its count,
	/// or hides it at zero. On the first call after arming, it also scrolls the category slider.
	/// </summary>
	public void PodesiNotifikacijeNovihStvari()
	{
		brojNovihOci = 0;
		brojNovihKapa = 0;
		brojNovihBradeBrkovi = 0;
		brojNovihNaocare = 0;
		brojNovihOdela = 0;
		brojNovihRukavica = 0;
		brojNovihOutfita = 0;

		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Eyes.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihOci++;
			}
			
		}

		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Hats.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihKapa++;
			}
			
		}

		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Beards.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihBradeBrkovi++;
			}
			
		}


		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Glasses.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihNaocare++;
			}
			
		}

		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Costumes.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihOdela++;
			}
			
		}


		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Mittens.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihRukavica++;
			}
			
		}

		foreach (MainModelItemsModel itemModel in MainModelController.mainModelController.Outfits.Array)
		{
			if (itemModel.isThisNewUnlockedElement())
			{
				brojNovihOutfita++;
			}
			
		}

		if (brojNovihKapa > 0)
		{
			notifKape.SetActive(true);
			// Each badge's count text is the TextMesh on its second child, so badge hierarchies
			// must keep that child order.
			notifKape.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihKapa.ToString();
		}
		else
		{
			notifKape.SetActive(false);
		}
		
		if (brojNovihBradeBrkovi > 0)
		{
			notifBradeBrkovi.SetActive(true);
			notifBradeBrkovi.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihBradeBrkovi.ToString();
		}
		else
		{
			notifBradeBrkovi.SetActive(false);
		}

		if (brojNovihOci > 0)
		{
			notifOci.SetActive(true);
			notifOci.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOci.ToString();
		}
		else
		{
			notifOci.SetActive(false);
		}
		
		
		if (brojNovihNaocare > 0)
		{
			notifNaocare.SetActive(true);
			notifNaocare.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihNaocare.ToString();
		}
		else
		{
			notifNaocare.SetActive(false);
		}
		
		if (brojNovihOdela > 0)
		{
			notifOdela.SetActive(true);
			notifOdela.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOdela.ToString();
		}
		else
		{
			notifOdela.SetActive(false);
		}
		
		if (brojNovihRukavica > 0)
		{
			notifRukavice.SetActive(true);
			notifRukavice.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihRukavica.ToString();
		}
		else
		{
			notifRukavice.SetActive(false);
		}
		
		if (brojNovihOutfita > 0)
		{
			notifOutfit.SetActive(true);
			notifOutfit.transform.GetChild(1).GetComponent<TextMesh>().text = brojNovihOutfita.ToString();
		}
		else
		{
			notifOutfit.SetActive(false);
		}

		// Slider offset used for the last three categories: -0.5 normally and -1.5 in the granpa
		// scene.
		float patchZaGranpu = -0.5f;
		if (Application.loadedLevel == MainSetterController.granpaSanta_MainScene_Index)
		{
			patchZaGranpu = -1.5f;
		}


		// Slider priority is hats, eyes, glasses, costumes, mittens, outfits, beards; the first
		// with new items decides the position. Example: no new hats or eyes but two new glasses
		// gives 0.5. No new items at all gives 1.5.
		if (prviPutPodesavaNotif)
		{
			prviPutPodesavaNotif = false;
			// The slider component is disabled while its position is set and re-enabled
			// afterwards.
			slajder.GetComponent<Slajder_i_Kliker>().enabled = false;
			
			if (brojNovihKapa > 0)
			{
				//prva
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1.5f);
			}
			else if (brojNovihOci > 0)
			{
				//druga
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1.5f);
			}
			else if (brojNovihNaocare > 0)
			{
				//treca
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(0.5f);
			}
			else if (brojNovihOdela > 0)
			{
				//cetvrta
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(-0.5f);
			}
			else if (brojNovihRukavica > 0)
			{
				//peta
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(patchZaGranpu);
			}
			else if (brojNovihOutfita > 0)
			{
				//sesta
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(patchZaGranpu);
			}
			else if (brojNovihBradeBrkovi > 0)
			{
				//sedma
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(patchZaGranpu);
			}
			else
			{
				//prva
				slajder.GetComponent<Slajder_i_Kliker>().Zadnja_pozicija(1.5f);
			}		
			
			slajder.GetComponent<Slajder_i_Kliker>().enabled = true;
		}	
	}
	
	private bool IspitajSledeciElement(int arg)
	{
		Debug.Log("********* false *********** ");
		return false;
	}

	/// <summary>
	/// Applies only while costumes are open. A real costume keeps the saved mittens and removes the
	/// outfit. The empty costume, or no preview at all, removes mittens and shows the default
	/// exception outfit instead.
	/// </summary>
	void PatchZaDefaultOutfit()
	{
		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
		{
			if (currentElemntInActiveList != null && currentElemntInActiveList.activeItem.elementIdentifier != (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected.ToString()))
			{
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.mittens, MainModelController.selectedItem_Mittens);
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, null);
			}
			else
			{
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.mittens, null);
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, MainModelController.defaultExceptionOutfit);
			}
		}
	}
	
	/// <summary>
	/// Resets the model to the saved selections, snapshots them, then arranges clashing slots for
	/// the open category. Costumes hide hat and glasses. Eyes and mittens show the costume and show
	/// the outfit only if no costume is worn. Every other category shows the outfit and hides the
	/// costume. Unused assets are released after the swap.
	/// </summary>
	void VratiNaOdabrane()
	{		
		MainModelController.mainModelController.SetItemsToSelected();

		trenutnaKapa 							= MainModelController.selectedItem_Hat;
		trenutneNaocare					   		= MainModelController.selectedItem_Glasses;
		trenutneOci 							= MainModelController.selectedItem_Eyes;
		trenutniOutfit 							= MainModelController.selectedItem_Outfit;
		trenutniSkin 							= MainModelController.selectedItem_Mittens;
		trenutnoOdelo							= MainModelController.selectedItem_Costumes;
		trenutnaBrada 							= MainModelController.selectedItem_Beards;

		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
		{
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.hat, null);
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.glasses, null);

			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.beard, trenutnaBrada);
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.costumes, trenutnoOdelo);
		}
		else
		{
			if(selectedSubCategory == MainModelItemsModel.ElementSubCategory.eyes || selectedSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
			{
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.costumes, trenutnoOdelo);
				// Reads the saved costume's identifier, so a saved costume selection is expected
				// to exist here.
				if(trenutnoOdelo.activeItem.elementIdentifier != (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected.ToString()))
				{
					MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, null);
				}
				else
				{
					MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, trenutniOutfit);
				}
			}
			else
			{
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, trenutniOutfit);
				MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.costumes, null);
			}

			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.hat, trenutnaKapa);
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.glasses, trenutneNaocare);
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.beard, trenutnaBrada);
		}



		// Runs after all items are swapped, so meshes and textures no longer referenced can be
		// released.
		Resources.UnloadUnusedAssets ();		
	}

	void PrivremenoGasiNaocareZbogKapa()
	{
		// Glasses are hidden only when the saved glasses deactivate hats and the previewed hat is
		// not the empty choice; otherwise the saved glasses are shown again.
		if (((MainModelItemsModel)MainModelController.selectedItem_Glasses.activeItem).glassesThatDeactivateHat && currentElemntInActiveList.activeItem.elementIdentifier != (MainModelItemsModel.EnumOfIdentifiersForMainModelParts.NoneSelected.ToString()))
		{
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.glasses, null);

		}
		else
		{
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.glasses, MainModelController.selectedItem_Glasses);

		}
	}

	void PrivremenoGasiKapeZbogNaocara()
	{
		// Uses the previewed glasses, not the saved ones, to decide whether the saved hat is
		// shown.
		if (((MainModelItemsModel)currentElemntInActiveList.activeItem).glassesThatDeactivateHat)
		{
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.hat, null);
		}
		else
		{
			MainModelController.mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.hat, MainModelController.selectedItem_Hat);
		}
	}

	/// <summary>
	/// Eases the field of view by 10% of the remaining gap each frame, so the speed depends on
	/// frame rate. For example, going from 60 to 40 gives 58, then 56.2, and so on, until it snaps
	/// within 0.01. It also handles Escape and press/release taps on HUD buttons.
	/// </summary>
	void Update()
	{
		if(primiceKameru)
		{
			Camera.main.fieldOfView														= Mathf.Lerp(Camera.main.fieldOfView, fieldOfViewPrimaknuteKamere, 0.1f);
			
			if(Mathf.Abs(Camera.main.fieldOfView - fieldOfViewPrimaknuteKamere) < 0.01f)
			{
				Camera.main.fieldOfView													= fieldOfViewPrimaknuteKamere;
				primiceKameru = false;
			}
		}
		
		if(odmiceKameru)
		{
			Camera.main.fieldOfView														= Mathf.Lerp(Camera.main.fieldOfView, fieldOfViewOdmaknuteKamere, 0.1f);
			
			if(Mathf.Abs(Camera.main.fieldOfView - fieldOfViewOdmaknuteKamere) < 0.01f)
			{
				Camera.main.fieldOfView													= fieldOfViewOdmaknuteKamere;
				odmiceKameru = false;
			}
		}
		
		// Escape first dismisses the interstitial if one is flagged. Otherwise, when no dialog is
		// open, it returns to the room that opened dress-up and clears that room's flag, falling
		// back to the previous room.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			
			if(Komunikacija.Chartboost) {
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!Dialogs2DController.aktivanDijalog)
			{
				if(LivingRoom2DController.DressUpIzDnevne == true)
				{
					LivingRoom2DController.DressUpIzDnevne = false;
					ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
				}
				else if(KitchenRoom2DController.DressUpIzKuhinje == true)
				{
					KitchenRoom2DController.DressUpIzKuhinje = false;
					ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
				}
				else if(BathRoom2DController.DressUpIzKupatilo == true)
				{
					BathRoom2DController.DressUpIzKupatilo = false;
					ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
				}
				else if(BedRoom2DController.DressUpIzSpavace == true)
				{
					BedRoom2DController.DressUpIzSpavace = false;
					ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
				}
				else if(PranjeZubaSoba.DressUpIzPranjaZuba == true)
				{
					PranjeZubaSoba.DressUpIzPranjaZuba = false;
					ScreenFlowController.screenFlowController.PranjeZubaSoba();
				}
				else
				{
					ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
				}
				
			}
			
			
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			// Only the press is raycast and remembered here; the action waits for release.
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Duggme"))
			{
				AnimacijaDugmeta(rez, 0);
			}
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// A release counts only if the press hit an object whose name contains "Duggme" and
			// the release raycast hits the same name.
			if(rez.Contains("Duggme"))
			{
				string rez1 = RaycastFunct(Input.mousePosition);
				if(rez == rez1)
				{
					if(rez1 == "CloseDuggme")
					{
						
						SoundController.soundController.PustiZvuk(0);
						
						if(LivingRoom2DController.DressUpIzDnevne == true)
						{
							LivingRoom2DController.DressUpIzDnevne = false;
							ScreenFlowController.screenFlowController.UpaliSobuDnevnu();
						}
						else if(KitchenRoom2DController.DressUpIzKuhinje == true)
						{
							KitchenRoom2DController.DressUpIzKuhinje = false;
							ScreenFlowController.screenFlowController.UpaliSobuKuhinju();
						}
						else if(BathRoom2DController.DressUpIzKupatilo == true)
						{
							BathRoom2DController.DressUpIzKupatilo = false;
							ScreenFlowController.screenFlowController.UpaliSobuKupatilo();
						}
						else if(BedRoom2DController.DressUpIzSpavace == true)
						{
							BedRoom2DController.DressUpIzSpavace = false;
							ScreenFlowController.screenFlowController.UpaliSobuSpavacu();
						}
						else if(PranjeZubaSoba.DressUpIzPranjaZuba == true)
						{
							PranjeZubaSoba.DressUpIzPranjaZuba = false;
							ScreenFlowController.screenFlowController.PranjeZubaSoba();
						}
						else
						{
							ScreenFlowController.screenFlowController.UpaliPrethodnuSobu();
						}
					}
					else if(rez1 == "StrelicaLevoDuggme")
					{
						SoundController.soundController.PustiZvuk(74);
						PromeniLevo();
					}
					else if(rez1 == "StrelicaDesnoDuggme")
					{
						SoundController.soundController.PustiZvuk(74);
						PromeniDesno();
					}
					else if(rez1 == "ZakljucanoDuggme")
					{
						SoundController.soundController.PustiZvuk(75);
						Debug.Log("zakljucano je kupi ga skuplje");
					}
					else if(rez1 == "PremiumDuggme")
					{
						SoundController.soundController.PustiZvuk(6);
						Debug.Log("PremiumDugme");
						buyFullGameIzDressUp = true;
						if(!Komunikacija.prikaziSpecial)
						{
							ScreenFlowController.screenFlowController.UpaliBuyFullGame();
						}
						else
						{
							ScreenFlowController.screenFlowController.UpaliSpecialOffer();
						}

					}
					else if(rez1 == "OtkljucanoDuggme")
					{
						SoundController.soundController.PustiZvuk(1);
						Debug.Log("otkljucano je kupi ga");
						OtkljucanoJeKupi();
					}
					else if(rez1 == "UpaljenoDuggme")
					{
						SoundController.soundController.PustiZvuk(78);
						Debug.Log("otkljucano je i kupljeno podesi ovaj deo");
						IzaberiDeo();
					}
					else if(rez1 == "TimerDuggmeChristmas")
					{
						SoundController.soundController.PustiZvuk(0);
						Dialogs2DController.dialogs2DController.PrikaziDijalog(25);
					}
					else if(rez1 == "TimerDuggmeNewYear")
					{
						SoundController.soundController.PustiZvuk(0);
						Dialogs2DController.dialogs2DController.PrikaziDijalog(26);
					}
					else if(rez1 == "CoinsHolderDuggme")
					{
						SoundController.soundController.PustiZvuk(0);
						ScreenFlowController.screenFlowController.UpaliShopZaCoins();
					}


				}
				
				// Badges are refreshed after every button release, whether or not press and
				// release matched.
				PodesiNotifikacijeNovihStvari();
			}
			
			// The press animation is always reset on release, using the name saved at press time.
			AnimacijaDugmeta(rez, 1);
		}
	}

	/// <summary>
	/// Persists the previewed item as the saved choice for its category, clearing saved values that
	/// clash with it. Hats, glasses, outfits and beards clear the costume. A costume clears hat,
	/// outfit, glasses and beard. Mittens are reset only when the empty costume is chosen.
	/// Everything is saved at the end.
	/// </summary>
	void upisiUPlayerPrefsNoviIzabranElement()
	{
		string novIzabranIdKey = currentElemntInActiveList.activeItem.GetUniqueElementIdentifier();
		
		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.hat)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_PREFS_KEY, novIzabranIdKey);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE);

			// The hat branch checks the currently saved glasses.
			if (((MainModelItemsModel)MainModelController.selectedItem_Glasses.activeItem).glassesThatDeactivateHat)
			{
				PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_DEFAULT_VALUE);
			}
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.eyes)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_EYES_PREFS_KEY, novIzabranIdKey);
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.glasses)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY, novIzabranIdKey);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE);
			// The glasses branch refreshes the saved glasses first, so the deactivate-hat check
			// below tests the glasses just chosen.
			MainModelController.selectedItem_Glasses = MainModelController.mainModelController.ExternalReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.glasses);
			if (((MainModelItemsModel)MainModelController.selectedItem_Glasses.activeItem).glassesThatDeactivateHat)
			{
				PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_DEFAULT_VALUE);
			}
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, novIzabranIdKey);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_DEFAULT_VALUE);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_DEFAULT_VALUE);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_DEFAULT_VALUE);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_BEARD_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_BEARD_DEFAULT_VALUE);
			if (novIzabranIdKey == MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE)
			{
				PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_MITTENS_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_MITTENS_DEFAULT_VALUE);
			}

			
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_MITTENS_PREFS_KEY, novIzabranIdKey);
		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.outfit)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY, novIzabranIdKey);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE);

		}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.beard)
		{
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_BEARD_PREFS_KEY, novIzabranIdKey);
			PlayerPrefs.SetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE);
		}
		
		PlayerPrefs.Save();
	}

	
	/// <summary>
	/// Persists the choice, then restores the model from the selections. SetujStanjeDugmeta then
	/// sees the preview equal to the saved item and shows button 0. The outfit-changed flag is
	/// raised for the animation controller before anything else.
	/// </summary>
	public void IzaberiDeo()
	{	
		AnimationController.PromenioOutfit = true;

		upisiUPlayerPrefsNoviIzabranElement();
		VratiNaOdabrane();
		SetujStanjeDugmeta();

		PustiExtendedAnimMenjaStylingAkoJeMoguce();
	}

	/// <summary>
	/// Checks the coin balance against the item's price. If it is enough, the item is marked owned
	/// and selected at once; otherwise the not-enough-coins dialog opens.
	/// </summary>
	void OtkljucanoJeKupi()
	{
		if (CoinsDiamondsController.coinsDiamondsController.ProveriDaLiImaDovoljnoKoina(currentElemntInActiveList.activeItem.getElementPrice()))
		{
			currentElemntInActiveList.activeItem.SetElementState(ItemModel.ElementState.ElementOwned);
			IzaberiDeo();
		}
		else
		{
			ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
		}

	}
	
	void PrikaziNemaPare()
	{
		Debug.Log("nema novcice");
		ScreenFlowController.screenFlowController.UpaliNotEnoughCoinsDijalog();
	}
	
	/// <summary>
	/// Previews the previous item on the model without saving it; PromeniDesno does the same in the
	/// other direction.
	/// </summary>
	public void PromeniLevo()
	{
		currentElemntInActiveList = findNextActiveElementToShow(false);	
		MainModelController.mainModelController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
		SetujStanjeDugmeta();
	}
	
	public void PromeniDesno()
	{
		currentElemntInActiveList = findNextActiveElementToShow(true);
		MainModelController.mainModelController.ActivateSomeItem(selectedSubCategory, currentElemntInActiveList);
		SetujStanjeDugmeta();
	}
	
	/// <summary>
	/// Every button is reset to unit scale and only index koji is shown. An index outside the array
	/// hides all of them.
	/// </summary>
	public void PromeniDugme(int koji)
	{
		for (int j = 0; j < DugmiciSelect.Length; j++)
		{
			DugmiciSelect[j].transform.localScale = new Vector3(1f,1f,1f);
			
			if (j == koji)
			{
				DugmiciSelect[j].SetActive(true);
			}
			else
			{
				DugmiciSelect[j].SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// After a choice, mittens play no animation, eyes replay the middle animation, and every other
	/// category plays the styling-change animation.
	/// </summary>
	public void PustiExtendedAnimMenjaStylingAkoJeMoguce()
	{
		
		if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
		{}
		else if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.eyes)
		{
			AnimationController.animationControler.PustiMiddleAnimDressUp();
		}
		else 
		{
			PustiAnimMenjaStajling();
		}
	}
	
	void PustiAnimMenjaStajling()
	{
		AnimationController.animationControler.MenjaStajling();
		
		// Stopping by name before starting again keeps only one instance running. StopCoroutine
		// with a string affects only coroutines started with a string.
		StopCoroutine("ZvukZaStajling");
		StartCoroutine("ZvukZaStajling");
	}

	IEnumerator ZvukZaStajling()
	{
		yield return new WaitForSeconds(0.8f);
	}
 
	/// <summary>
	/// Raycasts from the HUD camera through the given screen point, up to 30 units, and returns the
	/// hit object's name. An empty string means nothing was hit.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{	
		RaycastHit collisionRayHit;																	
		Ray collisionRay = Scene2dController.scene2DController.HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);						
		
		if(Physics.Raycast (collisionRay,out collisionRayHit, 30))
		{
			return collisionRayHit.transform.name;
		}
		else
			return string.Empty;
	}
	
	/// <summary>
	/// on 0 remembers the button name and sets its pressed bool; any other value clears the bool on
	/// the remembered button. Objects without an Animator are ignored.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Passes the palette index to the previewed item, so a preview is expected to be present.
	/// </summary>
	public void ObojiElement(int indeksBoje)
	{

		currentElemntInActiveList.activeItem.ColourElement(indeksBoje);
	}

	void UpaliSliderZaBoje()
	{
		// The slider gets the shared palette and starts at the previewed item's current colour
		// index.
		MenjanjeBoja.transform.Find("MenjanjeBojaSlider").gameObject.GetComponent<SliderClickerRotational>().Setuj_Vrednosti(ItemModel.colourPaletteStatic, (currentElemntInActiveList.activeItem.GetElementColorIndex()));
		MenjanjeBoja.SetActive(true);
	}

	void UgasiSliderZaBoje()
	{
		MenjanjeBoja.SetActive(false);
	}

	public static bool DaLiSeBojiElement(int indeksKategorije, int indeksElementa)
	{
		return false;
	}
	
	/// <summary>
	/// The colour slider appears only when a preview exists and its item is marked colourable.
	/// </summary>
	void ProveriDaLiDaPaliSliderBoja()
	{
		if (currentElemntInActiveList == null)
		{
			UgasiSliderZaBoje();
		}
		else if (currentElemntInActiveList.activeItem.ColorableObject)
		{
			Debug.LogWarning("pali boje");
			UpaliSliderZaBoje();
		}
		else
		{
			Debug.LogWarning("Ne pali boje");
			UgasiSliderZaBoje();
		}
	}
	
	/// <summary>
	/// Category indices 0 to 6 map to hat, eyes, glasses, costumes, mittens, outfit and beard.
	/// Tapping the open category again advances to the next item instead of reselecting it.
	/// </summary>
	public void KliknutoKategorijaDugme(int indeksDugmete)
	{
		Debug.Log("Kliknuto dugme iz dressup sobe sa indeksom kategorije " + indeksDugmete);
		//ovde kliknuta kategorija i treba da se prikazu ostale
		if (indeksDugmete == 0)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.hat)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.hat);
			}
		}
		else if(indeksDugmete == 1)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.eyes)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.eyes);
			}
			
		}
		else if(indeksDugmete == 2)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.glasses)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.glasses);
			}

		}
		else if(indeksDugmete == 3)
		{
			SoundController.soundController.PustiZvuk(51);
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.costumes);
			}

		}
		else if(indeksDugmete == 4)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.mittens);
			}

		}
		else if(indeksDugmete == 5)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.outfit)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.outfit);
			}

		}
		else if(indeksDugmete == 6)
		{
			SoundController.soundController.PustiZvuk(51);
			if (selectedSubCategory == MainModelItemsModel.ElementSubCategory.beard)
			{
				PromeniDesno();
			}
			else
			{
				Selektuj(MainModelItemsModel.ElementSubCategory.beard);
			}
		}		
	}

	/// <summary>
	/// Sets the label on each action button whose TimerButtonScript has the given type; buttons
	/// without the script are skipped.
	/// </summary>
	public void PodesiTimerDugme(TimerButtonScript.TimerButtonType timerButtonType, string textForButton)
	{
		for (int j = 0; j < DugmiciSelect.Length; j++)
		{
			TimerButtonScript tbs = DugmiciSelect[j].GetComponent<TimerButtonScript>();
			if (tbs != null && tbs.timerButtonType == timerButtonType)
			{
				tbs.ButtonText.text = textForButton;
			}
		}

	}
	

}
