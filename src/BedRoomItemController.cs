/*
 * Manages five Inspector-filled bedroom lists (walls, sheets, lamps, beds, closets) so that a
 * chosen variant of each is active and the others are hidden. SetItemsToSelected reads a stored
 * identifier per list from PlayerPrefs, activates the match or falls back to the first item, and
 * caches each result in a static selectedItem_ field. ActivateSomeItem reapplies the hide-and-show
 * pass to one list from a supplied SelectedItem. ReturnItemListMainModelPart maps each subcategory
 * to its list for both paths.
 */
using Malee;
using System;
using UnityEngine;

public class BedRoomItemController : MonoBehaviour {

	public GameObject musiceSpavaca;

    public GameObject AdditionalThings;

    /// <summary>
    /// Null until assigned outside this class; ChestItemUnlockerController dereferences it to reach
    /// the bedroom lists, so it must be set first.
    /// </summary>
    public static BedRoomItemController bedRoomItemController = null;

	/// <summary>
	/// Concrete subclass of the generic ReorderableArray so the list fields can be serialized and
	/// edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class BedRoomItemModelReordable : ReorderableArray<BedRoomItemsModel> { }

	[Reorderable]
	public BedRoomItemModelReordable walls;
	[Reorderable]
	public BedRoomItemModelReordable sheets;
	[Reorderable]
	public BedRoomItemModelReordable lamps;
	[Reorderable]
	public BedRoomItemModelReordable beds;
	[Reorderable]
	public BedRoomItemModelReordable closets;
    /// <summary>
    /// Static per-list selections filled by SetItemsToSelected, shared across all instances.
    /// </summary>
    public static SelectedItem selectedItem_Wall;
    public static SelectedItem selectedItem_Sheets;
    public static SelectedItem selectedItem_Lamp;
    public static SelectedItem selectedItem_Bed;
    public static SelectedItem selectedItem_Closet;

    /// <summary>
    /// Writes each enum value's name into its items, e.g. lamps get "lamp" and closets get
    /// "closet", because enum ToString yields the member name.
    /// </summary>
    public void SetElementSubCategories()
    {
        for (int i = 0; i < walls.Length; i++)
        {
            walls[i].setElementSubCategory(BedRoomItemsModel.ElementSubCategory.wall.ToString());
        }

        for (int i = 0; i < sheets.Length; i++)
        {
            sheets[i].setElementSubCategory(BedRoomItemsModel.ElementSubCategory.sheets.ToString());
        }

        for (int i = 0; i < lamps.Length; i++)
        {
            lamps[i].setElementSubCategory(BedRoomItemsModel.ElementSubCategory.lamp.ToString());
        }

        for (int i = 0; i < beds.Length; i++)
        {
            beds[i].setElementSubCategory(BedRoomItemsModel.ElementSubCategory.bed.ToString());
        }

        for (int i = 0; i < closets.Length; i++)
        {
            closets[i].setElementSubCategory(BedRoomItemsModel.ElementSubCategory.closet.ToString());
        }
    }

    // Use this for initialization
    void Start () {
		
	}

	/// <summary>
	/// Hands back the actual serialized list, not a copy, so activating or deactivating its items
	/// affects the scene. An unhandled subcategory yields the new empty list created at the top.
	/// </summary>
	public BedRoomItemModelReordable ReturnItemListMainModelPart(BedRoomItemsModel.ElementSubCategory elementSubCategory)
	{
		BedRoomItemModelReordable itemList = new BedRoomItemModelReordable();

		switch (elementSubCategory)
		{
			case BedRoomItemsModel.ElementSubCategory.wall:
				itemList = walls;
				break;
			case BedRoomItemsModel.ElementSubCategory.sheets:
				itemList = sheets;
				break;
			case BedRoomItemsModel.ElementSubCategory.lamp:
				itemList = lamps;
				break;
			case BedRoomItemsModel.ElementSubCategory.bed:
				itemList = beds;
				break;
			case BedRoomItemsModel.ElementSubCategory.closet:
				itemList = closets;
				break;
			default:
				break;
		}

		return itemList;
	}

	/// <summary>
	/// Order of the five calls does not matter since each touches only its own list; a list with no
	/// items stores null.
	/// </summary>
	public void SetItemsToSelected()
	{
        selectedItem_Wall = ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory.wall);
		selectedItem_Sheets = ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory.sheets);
		selectedItem_Lamp = ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory.lamp);
		selectedItem_Bed = ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory.bed);
		selectedItem_Closet = ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory.closet);
	}

    /// <summary>
    /// Reads the saved identifier for the subcategory, or its default constant when no key exists,
    /// then scans the list once.
    /// </summary>
    SelectedItem ReturnAndActivateSelectedItem(BedRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        string activeIdentifier = string.Empty;
        BedRoomItemModelReordable listOfItems = ReturnItemListMainModelPart(elementSubCategory);

        switch (elementSubCategory)
        {
            case BedRoomItemsModel.ElementSubCategory.wall:
                activeIdentifier = PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_WALL_PREFS_KEY, BedRoomItemsModel.BED_ROOM_ACTIVE_WALL_DEFAULT_VALUE);
                break;
            case BedRoomItemsModel.ElementSubCategory.sheets:
                activeIdentifier = PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_SHEETS_PREFS_KEY, BedRoomItemsModel.BED_ROOM_ACTIVE_SHEETS_DEFAULT_VALUE);
                break;
            case BedRoomItemsModel.ElementSubCategory.lamp:
                activeIdentifier = PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_LAMP_PREFS_KEY, BedRoomItemsModel.BED_ROOM_ACTIVE_LAMP_DEFAULT_VALUE);
                break;
            case BedRoomItemsModel.ElementSubCategory.bed:
                activeIdentifier = PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_BED_PREFS_KEY, BedRoomItemsModel.BED_ROOM_ACTIVE_BED_DEFAULT_VALUE);
                break;
            case BedRoomItemsModel.ElementSubCategory.closet:
                activeIdentifier = PlayerPrefs.GetString(BedRoomItemsModel.BED_ROOM_ACTIVE_CLOSET_PREFS_KEY, BedRoomItemsModel.BED_ROOM_ACTIVE_CLOSET_DEFAULT_VALUE);
                break;
            default:
                break;
        }

        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> subcategory: " + elementSubCategory.ToString() + " activeIdentifier" + activeIdentifier);
        SelectedItem selectedItem = null;

        // The scan deactivates everything except matches. With duplicate identifiers, the last
        // matching index is the one returned.
        for (int i = 0; i < listOfItems.Length; i++)
        {
            if (listOfItems[i].GetUniqueElementIdentifier() == activeIdentifier)
            {
                selectedItem = new SelectedItem(listOfItems[i], i);
            }
            else
            {
                listOfItems[i].SetGameObjectActive(false);
            }
        }

        // Matched: turn the item on and report its index.
        if (selectedItem != null)
        {
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> "+selectedItem.activeItem.GetUniqueElementIdentifier());
            selectedItem.activeItem.SetGameObjectActive(true);

            return selectedItem;
        }
        else
        {
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> nije pronadjen element vraca nulti element ");

            // Fallback case: item 0 was switched off during the scan and is switched back on here,
            // returned with index 0. PlayerPrefs is not updated with its identifier.
            if (listOfItems.Length > 0)
            {
                selectedItem = new SelectedItem(listOfItems[0], 0);
                selectedItem.activeItem.SetGameObjectActive(true);

                return selectedItem;
            }
            else
            {
                Debug.LogError("Lista iz subcategory-ije mora imati bar jedan element u sebi ");
                return null;
            }
        }
    }

    /// <summary>
    /// Activates the item whose identifier equals that of the given SelectedItem and deactivates
    /// the others in the list. No fallback applies, and neither PlayerPrefs nor the static
    /// selections change.
    /// </summary>
    public void ActivateSomeItem(BedRoomItemsModel.ElementSubCategory elementSubCategory, SelectedItem item)
    {
        string activeIdentifier = string.Empty;
        // Guards against a null item so activeItem is not read from it.
        if (item != null)
        {
            activeIdentifier = item.activeItem.GetUniqueElementIdentifier();
        }
        BedRoomItemModelReordable listOfItems = ReturnItemListMainModelPart(elementSubCategory);
        BedRoomItemsModel activeItem = null;

        for (int i = 0; i < listOfItems.Length; i++)
        {
            if (listOfItems[i].GetUniqueElementIdentifier() == activeIdentifier)
            {
                activeItem = listOfItems[i];
            }
            else
            {
                listOfItems[i].SetGameObjectActive(false);
            }
        }

        // If no identifier matched, the whole list is left deactivated.
        if (activeItem != null)
        {
            activeItem.SetGameObjectActive(true);
        }
    }

    /// <summary>
    /// An item plus the index it had when selected; the index is fixed at construction.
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
