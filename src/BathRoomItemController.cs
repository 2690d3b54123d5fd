/*
 * Keeps five Inspector-filled lists of bathroom variants (walls, tiles, carpets, mirror, bath tab)
 * and controls which variant of each is active in the scene. SetItemsToSelected reads each list's
 * saved identifier from PlayerPrefs and activates the matching variant, or the first variant when
 * none matches. It deactivates the rest and stores the results in the static selectedItem_ fields.
 * ActivateSomeItem repeats that hide-and-show pass for one list from a given SelectedItem. Both
 * paths find their list through ReturnItemListMainModelPart.
 */
using Malee;
using System;
using UnityEngine;

public class BathRoomItemController : MonoBehaviour {

	public GameObject musiceKupatilo;

	public GameObject AnimTusParrent;
	public GameObject AdditionalThings;
	public GameObject WcSign;

	/// <summary>
	/// Static reference, null until something outside this class assigns it.
	/// ChestItemUnlockerController reads the lists through it, so it must be set before chest items
	/// are unlocked.
	/// </summary>
	public static BathRoomItemController bathRoomItemController = null;

	/// <summary>
	/// Gives the generic ReorderableArray a concrete serializable type so the list fields below can
	/// be stored and edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class BathRoomItemModelReordable : ReorderableArray<BathRoomItemsModel> { }

	[Reorderable]
	public BathRoomItemModelReordable walls;
	[Reorderable]
	public BathRoomItemModelReordable tiles;
	[Reorderable]
	public BathRoomItemModelReordable carpets;
	[Reorderable]
	public BathRoomItemModelReordable mirror;
    [Reorderable]
    public BathRoomItemModelReordable bathTab;

    /// <summary>
    /// The current choice per list, written by SetItemsToSelected. Being static, these are shared
    /// by every instance and readable without a reference to the controller.
    /// </summary>
    public static SelectedItem selectedItem_Wall;
    public static SelectedItem selectedItem_Tiles;
    public static SelectedItem selectedItem_Carpet;
    public static SelectedItem selectedItem_Mirror;
    public static SelectedItem selectedItem_BathTab;

    /// <summary>
    /// Tags each item with the name of its enum subcategory, since ToString on an enum value
    /// returns its name; for example, every bathTab item receives "bath_tab".
    /// </summary>
    public void SetElementSubCategories()
    {
        for (int i = 0; i < walls.Length; i++)
        {
            walls[i].setElementSubCategory(BathRoomItemsModel.ElementSubCategory.wall.ToString());
        }

        for (int i = 0; i < tiles.Length; i++)
        {
            tiles[i].setElementSubCategory(BathRoomItemsModel.ElementSubCategory.tiles.ToString());
        }

        for (int i = 0; i < carpets.Length; i++)
        {
            carpets[i].setElementSubCategory(BathRoomItemsModel.ElementSubCategory.carpet.ToString());
        }

        for (int i = 0; i < mirror.Length; i++)
        {
            mirror[i].setElementSubCategory(BathRoomItemsModel.ElementSubCategory.mirror.ToString());
        }

        for (int i = 0; i < bathTab.Length; i++)
        {
            bathTab[i].setElementSubCategory(BathRoomItemsModel.ElementSubCategory.bath_tab.ToString());
        }
    }

    // Use this for initialization
    void Start () {
		
	}

	/// <summary>
	/// Returns the serialized list object itself, so callers that toggle its items change the scene
	/// objects. A subcategory without a case returns the freshly created empty list, and loops over
	/// it then do nothing.
	/// </summary>
	public BathRoomItemModelReordable ReturnItemListMainModelPart(BathRoomItemsModel.ElementSubCategory elementSubCategory)
	{
		BathRoomItemModelReordable itemList = new BathRoomItemModelReordable();

		switch (elementSubCategory)
		{
			case BathRoomItemsModel.ElementSubCategory.wall:
				itemList = walls;
				break;
			case BathRoomItemsModel.ElementSubCategory.tiles:
				itemList = tiles;
				break;
			case BathRoomItemsModel.ElementSubCategory.carpet:
				itemList = carpets;
				break;
			case BathRoomItemsModel.ElementSubCategory.mirror:
				itemList = mirror;
				break;
			case BathRoomItemsModel.ElementSubCategory.bath_tab:
				itemList = bathTab;
				break;
			default:
				break;
		}

		return itemList;
	}

	/// <summary>
	/// Run once the lists are filled; each call reads PlayerPrefs, changes which GameObjects are
	/// active, and caches the result. A list with no items leaves its static field null.
	/// </summary>
	public void SetItemsToSelected()
	{
        selectedItem_Wall = ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory.wall);
		selectedItem_Tiles = ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory.tiles);
		selectedItem_Carpet = ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory.carpet);
		selectedItem_Mirror = ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory.mirror);
		selectedItem_BathTab = ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory.bath_tab);
	}

    /// <summary>
    /// Resolves the saved identifier for one subcategory, using the default constant when no prefs
    /// key is stored, then makes a single pass over the list.
    /// </summary>
    SelectedItem ReturnAndActivateSelectedItem(BathRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        string activeIdentifier = string.Empty;
        BathRoomItemModelReordable listOfItems = ReturnItemListMainModelPart(elementSubCategory);

        switch (elementSubCategory)
        {
            case BathRoomItemsModel.ElementSubCategory.wall:
                activeIdentifier = PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_WALL_PREFS_KEY, BathRoomItemsModel.BATH_ROOM_ACTIVE_WALL_DEFAULT_VALUE);
                break;
            case BathRoomItemsModel.ElementSubCategory.tiles:
                activeIdentifier = PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_TILES_PREFS_KEY, BathRoomItemsModel.BATH_ROOM_ACTIVE_TILES_DEFAULT_VALUE);
                break;
            case BathRoomItemsModel.ElementSubCategory.carpet:
                activeIdentifier = PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_CARPET_PREFS_KEY, BathRoomItemsModel.BATH_ROOM_ACTIVE_CARPET_DEFAULT_VALUE);
                break;
            case BathRoomItemsModel.ElementSubCategory.mirror:
                activeIdentifier = PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_MIRROR_PREFS_KEY, BathRoomItemsModel.BATH_ROOM_ACTIVE_MIRROR_DEFAULT_VALUE);
                break;
            case BathRoomItemsModel.ElementSubCategory.bath_tab:
                activeIdentifier = PlayerPrefs.GetString(BathRoomItemsModel.BATH_ROOM_ACTIVE_BATH_TAB_PREFS_KEY, BathRoomItemsModel.BATH_ROOM_ACTIVE_BATH_TAB_DEFAULT_VALUE);
                break;
            default:
                break;
        }

        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> subcategory: " + elementSubCategory.ToString() + " activeIdentifier" + activeIdentifier);
        SelectedItem selectedItem = null;

        // Every non-matching item is deactivated while the match is only recorded. If several
        // items share the identifier, the one with the highest index is kept.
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

        // A match was found, so it is activated and returned together with its list index.
        if (selectedItem != null)
        {
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> "+selectedItem.activeItem.GetUniqueElementIdentifier());
            selectedItem.activeItem.SetGameObjectActive(true);

            return selectedItem;
        }
        else
        {
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> nije pronadjen element vraca nulti element ");

            // No item carries the saved identifier: for a three-item list, all three were
            // deactivated above, so item 0 is reactivated and returned with indexInList 0. The
            // stored preference is left unchanged.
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
    /// Shows the item named by the given SelectedItem in one list and hides the rest, matching by
    /// unique identifier rather than indexInList. Unlike ReturnAndActivateSelectedItem, it has no
    /// fallback to item 0 and does not touch PlayerPrefs or the static fields.
    /// </summary>
    public void ActivateSomeItem(BathRoomItemsModel.ElementSubCategory elementSubCategory, SelectedItem item)
    {
        string activeIdentifier = string.Empty;
        // A null item skips the lookup, so activeItem is never dereferenced.
        if (item != null)
        {
            activeIdentifier = item.activeItem.GetUniqueElementIdentifier();
        }
        BathRoomItemModelReordable listOfItems = ReturnItemListMainModelPart(elementSubCategory);
        BathRoomItemsModel activeItem = null;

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

        // Only a found item is switched on; otherwise every item in the list stays inactive.
        if (activeItem != null)
        {
            activeItem.SetGameObjectActive(true);
        }
    }

    /// <summary>
    /// Pairs an item with the index it had in its list when found. The index is not refreshed if
    /// the list changes later.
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
