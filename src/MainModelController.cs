/*
 * Controls which dress-up parts the character shows, using seven inspector lists of items (hats,
 * eyes, glasses, costumes, mittens, outfits, beards). SetElementSubCategories tags each list's
 * items with their subcategory name. SetItemsToSelected then reads each subcategory's saved
 * identifier from PlayerPrefs, activates the matching item's GameObject, hides the rest, and
 * stores the result in the static selectedItem_ fields. ActivateSomeItem switches a list to a
 * given item without touching saved data, and the two unlock methods move timer-locked items to
 * owned across every list. List lookups go through the static mainModelController, which must be
 * assigned before these methods run.
 */
using UnityEngine;
using Malee;
using System;

public class MainModelController : MonoBehaviour 
{

	public GameObject Grudva;

	public GameObject GrudvaPrefab;
	
	public GameObject GrudvaPartikli1;
	
	public GameObject GrudvaPartikli2;


	public GameObject napitakUCasi;
	public GameObject AjncerZaNapitak;

	public SkinnedMeshRenderer mainSkin;

	[Reorderable]
	public MainModelPartsModelReordable Hats;
	
	[Reorderable]
	public MainModelPartsModelReordable Eyes;
	
	[Reorderable]
	public MainModelPartsModelReordable Glasses;
	
	[Reorderable]
	public MainModelPartsModelReordable Costumes;
	
	[Reorderable]
	public MainModelPartsModelReordable Mittens;
	
	[Reorderable]
	public MainModelPartsModelReordable Outfits;

	[Reorderable]
	public MainModelPartsModelReordable Beards;

	/// <summary>
	/// Last resolved selection per subcategory, held in static fields; SetItemsToSelected
	/// overwrites all seven.
	/// </summary>
	public static SelectedItem selectedItem_Hat;
	public static SelectedItem selectedItem_Eyes;
	public static SelectedItem selectedItem_Glasses;
	public static SelectedItem selectedItem_Costumes;
	public static SelectedItem selectedItem_Mittens;
	public static SelectedItem selectedItem_Outfit;
	public static SelectedItem selectedItem_Beards;

	/// <summary>
	/// First item with DefaultOutfitException seen while resolving selections. Start clears it, and
	/// once set it is not replaced until the next clear.
	/// </summary>
	public static SelectedItem defaultExceptionOutfit;


	/// <summary>
	/// Shared instance that ReturnItemListMainModelPart and SetItemsToSelected go through. It
	/// starts null and is not assigned in this class, so calls made while it is null throw a
	/// NullReferenceException.
	/// </summary>
	public static MainModelController mainModelController = null;

	public GameObject senkaPadaUdarac2;

	public GameObject senkaPadaUdarac3;



	public GameObject senkaNormalna;


	public GameObject GlavaKolajder;


	public GameObject AnimZvezdice;


	public GameObject Duvaljka;

	/// <summary>
	/// A concrete non-generic subclass gives each list field a single serializable type for Unity
	/// and the Reorderable attribute.
	/// </summary>
	[Serializable]
    public class MainModelPartsModelReordable : ReorderableArray<MainModelItemsModel>
    {}
		
	/// <summary>
	/// Stamps every item with its list's subcategory name, e.g. each Hats entry gets "hat". An item
	/// moved between lists in the inspector picks up the new name on the next call.
	/// </summary>
	public void SetElementSubCategories()
	{
		for(int i = 0 ; i < Hats.Length; i++)
		{
			Hats[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.hat.ToString());
		}
		for(int i = 0 ; i < Eyes.Length; i++)
		{
			Eyes[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.eyes.ToString());
		}
		for(int i = 0 ; i < Glasses.Length; i++)
		{
			Glasses[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.glasses.ToString());
		}
		for(int i = 0 ; i < Costumes.Length; i++)
		{
			Costumes[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.costumes.ToString());
		}
		for(int i = 0 ; i < Mittens.Length; i++)
		{
			Mittens[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.mittens.ToString());
		}
		for(int i = 0 ; i < Outfits.Length; i++)
		{
			Outfits[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.outfit.ToString());
		}
		for(int i = 0 ; i < Beards.Length; i++)
		{
			Beards[i].setElementSubCategory(MainModelItemsModel.ElementSubCategory.beard.ToString());
		}
	}

	/// <summary>
	/// Static fields keep their values across scene loads, so this is cleared here to let
	/// ReturnAndActivateSelectedItem capture it again.
	/// </summary>
	void Start ()
	{
		defaultExceptionOutfit = null;
	}


	/// <summary>
	/// Maps a subcategory to its list on the static instance. A subcategory matching none of the
	/// seven branches returns the newly created list instead of one of the fields.
	/// </summary>
	public MainModelPartsModelReordable ReturnItemListMainModelPart(MainModelItemsModel.ElementSubCategory elementSubCategory)
	{
		MainModelPartsModelReordable mainModelPartsModelReordable = new MainModelPartsModelReordable();
		if(elementSubCategory == MainModelItemsModel.ElementSubCategory.hat)
		{
			mainModelPartsModelReordable = mainModelController.Hats;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.eyes)
		{
			mainModelPartsModelReordable = mainModelController.Eyes;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.glasses)
		{
			mainModelPartsModelReordable = mainModelController.Glasses;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.outfit)
		{
			mainModelPartsModelReordable = mainModelController.Outfits;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
		{
			mainModelPartsModelReordable = mainModelController.Mittens;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.beard)
		{
			mainModelPartsModelReordable = mainModelController.Beards;
		}
		else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
		{
			mainModelPartsModelReordable = mainModelController.Costumes;
		}

		return mainModelPartsModelReordable;
	}

	/// <summary>
	/// Costumes are resolved first. At the end, a costume other than the costume default hides
	/// every outfit through ActivateSomeItem with null, though selectedItem_Outfit still holds the
	/// resolved outfit.
	/// </summary>
	public void SetItemsToSelected()
	{
		selectedItem_Costumes = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.costumes);
		selectedItem_Hat = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.hat);
		selectedItem_Eyes = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.eyes);
		selectedItem_Glasses = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.glasses);
		selectedItem_Costumes = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.costumes);
		selectedItem_Outfit = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.outfit);
		selectedItem_Mittens = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.mittens);
		selectedItem_Beards = ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory.beard);

		// Example: if the saved costume identifier differs from
		// MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE, the outfit list ends with every item inactive.
		if(selectedItem_Costumes != null)
		{
			if(selectedItem_Costumes.activeItem.GetUniqueElementIdentifier() != MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE)
			{
				mainModelController.ActivateSomeItem(MainModelItemsModel.ElementSubCategory.outfit, null);
			}
		}
	}


	/// <summary>
	/// Public entry to the same resolve-and-activate step, for callers outside this class.
	/// </summary>
	public SelectedItem ExternalReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory elementSubCategory)
	{
		return ReturnAndActivateSelectedItem(elementSubCategory);
	}

	/// <summary>
	/// Returns the saved item for one subcategory together with its list index, falling back to the
	/// first entry when nothing matches; every non-matching item in the list is hidden along the
	/// way.
	/// </summary>
	SelectedItem ReturnAndActivateSelectedItem(MainModelItemsModel.ElementSubCategory elementSubCategory)
	{
		// nadji aktivan element tog subkategorije
		string activeIdentifier = string.Empty;

		MainModelPartsModelReordable mainModelPartsModelReordable = ReturnItemListMainModelPart(elementSubCategory);
			// Each subcategory has its own PlayerPrefs key; when nothing is saved, the
			// subcategory's default identifier is used.
			if(elementSubCategory == MainModelItemsModel.ElementSubCategory.hat)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_HAT_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.eyes)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_EYES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_EYES_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.glasses)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_GLASSES_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.costumes)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.mittens)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_MITTENS_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_MITTENS_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.outfit)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_OUTFIT_DEFAULT_VALUE);
			}
			else if(elementSubCategory == MainModelItemsModel.ElementSubCategory.beard)
			{
				activeIdentifier = PlayerPrefs.GetString(MainModelItemsModel.MAIN_MODEL_ACTIVE_BEARD_PREFS_KEY, MainModelItemsModel.MAIN_MODEL_ACTIVE_BEARD_DEFAULT_VALUE);
			}

		Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> subcategory: " + elementSubCategory.ToString() + " activeIdentifier" +  activeIdentifier);

			SelectedItem selectedItem = null;
		// Each item that doesn't match is deactivated. If two items share the identifier, the
		// later one is returned and the earlier one keeps whatever active state it had.
		for(int i = 0; i < mainModelPartsModelReordable.Length; i++)
		{
			// Only the first flagged item across all lists scanned since the last clear is
			// captured, so the scan order in SetItemsToSelected decides which one it is.
			if(defaultExceptionOutfit == null && mainModelPartsModelReordable[i].DefaultOutfitException == true)
			{
				defaultExceptionOutfit = new SelectedItem(mainModelPartsModelReordable[i], i); 
			}

				if(mainModelPartsModelReordable[i].GetUniqueElementIdentifier() == activeIdentifier)
				{
				selectedItem = new SelectedItem( mainModelPartsModelReordable[i], i ) ;
				}
				else
				{
					mainModelPartsModelReordable[i].SetGameObjectActive(false);
				}
			}


			if(selectedItem != null)
			{
				Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> " + selectedItem.activeItem.GetUniqueElementIdentifier());
				selectedItem.activeItem.SetGameObjectActive(true);
				return selectedItem;
			}
			else
			{
				Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> nije pronadjen element vraca nulti element " );
				// No match, e.g. a saved identifier for an item no longer in the list: entry 0 is
				// activated and returned with index 0. An empty list gives null.
				if(mainModelPartsModelReordable.Length > 0)
				{
						selectedItem = new SelectedItem(mainModelPartsModelReordable[0], 0) ;
					selectedItem.activeItem.SetGameObjectActive(true);
					return selectedItem;
				}

				return null;
			}
	}

	/// <summary>
	/// Shows only the item whose identifier equals item's and hides the rest, without reading or
	/// writing PlayerPrefs. A null item leaves the identifier empty, so every item with a non-empty
	/// identifier is hidden and none is shown.
	/// </summary>
	public void ActivateSomeItem(MainModelItemsModel.ElementSubCategory elementSubCategory,  SelectedItem item)
	{
		string activeIdentifier = string.Empty;
		if(item != null)
		{
			activeIdentifier = item.activeItem.GetUniqueElementIdentifier();
		}

		MainModelPartsModelReordable mainModelPartsModelReordable = ReturnItemListMainModelPart(elementSubCategory);
			
				MainModelItemsModel mainModelItemSelected = null;

				// Unlike ReturnAndActivateSelectedItem there is no fallback: with no match the
				// whole list ends hidden.
				for(int i = 0; i < mainModelPartsModelReordable.Length; i++)
				{
					if(mainModelPartsModelReordable[i].GetUniqueElementIdentifier() == activeIdentifier)
					{
						mainModelItemSelected = mainModelPartsModelReordable[i] ;
					}
					else
					{
						mainModelPartsModelReordable[i].SetGameObjectActive(false);
					}
				}

				if(mainModelItemSelected != null)
				{
					mainModelItemSelected.SetGameObjectActive(true);
				}
	}

	/// <summary>
	/// In every list, items still in ElementUnlocksOnChristmas are flagged as newly unlocked and
	/// set to ElementOwned; items in other states are left alone.
	/// </summary>
	public void UnlockChristmasTimerElements()
	{
		for(int i = 0; i < Hats.Length; i++)
		{
			if(Hats[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Hats[i].SetAsNewUnlockedElement( true);
				Hats[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Eyes.Length; i++)
		{
			if(Eyes[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Eyes[i].SetAsNewUnlockedElement( true);
				Eyes[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Glasses.Length; i++)
		{
			if(Glasses[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Glasses[i].SetAsNewUnlockedElement( true);
				Glasses[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Costumes.Length; i++)
		{
			if(Costumes[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Costumes[i].SetAsNewUnlockedElement( true);
				Costumes[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Mittens.Length; i++)
		{
			if(Mittens[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Mittens[i].SetAsNewUnlockedElement( true);
				Mittens[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Outfits.Length; i++)
		{
			if(Outfits[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Outfits[i].SetAsNewUnlockedElement( true);
				Outfits[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Beards.Length; i++)
		{
			if(Beards[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnChristmas)
			{
				Beards[i].SetAsNewUnlockedElement( true);
				Beards[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}

		// Runs after all seven lists are updated and needs the static DressUpSoba.dressUpSoba
		// instance to be set.
		DressUpSoba.dressUpSoba.SetujStanjeDugmeta();
	}

	/// <summary>
	/// Same pass as UnlockChristmasTimerElements, but for items in ElementUnlocksOnNewYear.
	/// </summary>
	public void UnlockNewYearTimerElements()
	{
		for(int i = 0; i < Hats.Length; i++)
		{
			if(Hats[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Hats[i].SetAsNewUnlockedElement( true);
				Hats[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Eyes.Length; i++)
		{
			if(Eyes[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Eyes[i].SetAsNewUnlockedElement( true);
				Eyes[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Glasses.Length; i++)
		{
			if(Glasses[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Glasses[i].SetAsNewUnlockedElement( true);
				Glasses[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Costumes.Length; i++)
		{
			if(Costumes[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Costumes[i].SetAsNewUnlockedElement( true);
				Costumes[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Mittens.Length; i++)
		{
			if(Mittens[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Mittens[i].SetAsNewUnlockedElement( true);
				Mittens[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Outfits.Length; i++)
		{
			if(Outfits[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Outfits[i].SetAsNewUnlockedElement( true);
				Outfits[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}
		for(int i = 0; i < Beards.Length; i++)
		{
			if(Beards[i].GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksOnNewYear)
			{
				Beards[i].SetAsNewUnlockedElement( true);
				Beards[i].SetElementState(ItemModel.ElementState.ElementOwned);
			}
		}

		DressUpSoba.dressUpSoba.SetujStanjeDugmeta();
	}

	/// <summary>
	/// Pairs a resolved item with its index in the list it came from; the fallback case records
	/// index 0.
	/// </summary>
	public class SelectedItem
	{
		public ItemModel activeItem;
		public int indexInList;

		public SelectedItem(ItemModel activeItem, int indexInList)
	{
		this.activeItem = activeItem;
			this.indexInList = indexInList;
		}
	}
}
