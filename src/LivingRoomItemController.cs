using Malee;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Controller for managing the items in the living room.
/// </summary>
public class LivingRoomItemController : MonoBehaviour
{    /// <summary>
    /// GameObject containing all the additional background items.
    /// </summary>
    [SerializeField] public GameObject AdditionalThings;
    /// <summary>
    /// GameObject containing all the additional game consoles.
    /// </summary>
    [SerializeField] public GameObject ConsolesParent;
    /// <summary>
    /// GameObject containing all easels.
    /// </summary>
     [SerializeField] public GameObject EaselsParrent;
    /// <summary>
    /// GameObject containing all additional background elements.
    /// </summary>
    [SerializeField] public GameObject AdditionalBackgroundElementsParrent;
    /// <summary>
    /// GameObject representing the background music of the living room.
    /// </summary>
    [SerializeField] public GameObject musiceDnevna;

    /// <summary>
    /// Reorderable list for managing the living room item models.
    /// </summary>
    [System.Serializable]
    public class LivingRoomItemsModelReordable : ReorderableArray<LivingRoomItemsModel> { }
    /// <summary>
    /// Reorderable lists for different sub-categories of living room items.
    /// </summary>
    [Reorderable] public LivingRoomItemsModelReordable backgrounds;
    /// <summary>
    /// The Inspector order of each list matters: index 0 is the fallback item, and indexInList
    /// records positions in this order.
    /// </summary>
    [Reorderable] public LivingRoomItemsModelReordable floors;
    [Reorderable] public LivingRoomItemsModelReordable carpets;
    [Reorderable] public LivingRoomItemsModelReordable gameConsoles;
    [Reorderable] public LivingRoomItemsModelReordable Easels;

    /// <summary>
    /// Static variables for holding the currently selected items.
    /// </summary>
    public static SelectedItem selectedItem_Background ;
    /// <summary>
    /// These are static, so the selections are shared by all instances and survive scene changes
    /// until SetItemsToSelected runs again.
    /// </summary>
    public static SelectedItem selectedItem_Floor ;
    public static SelectedItem selectedItem_Carpet;
    public static SelectedItem selectedItem_GameConsole;
    public static SelectedItem selectedItem_Easel;

    /// <summary>
    /// Helper class for storing the selected item and its index.
    /// </summary>
    public class SelectedItem
    {
        public ItemModel activeItem;
        /// <summary>
        /// Index into the subcategory list that held activeItem, taken when the selection was made.
        /// A later reorder makes it stale.
        /// </summary>
        public int indexInList;
        public SelectedItem(ItemModel activeItem, int indexInList)
        {
            this.activeItem = activeItem;
            this.indexInList = indexInList;
        }
    }

    /// <summary>
    /// Not assigned anywhere in this class, so it is null unless outside code sets it.
    /// </summary>
    public static LivingRoomItemController livingRoomItemController = null;
    /// <summary>
    /// Sets the element sub-categories for each living room item list.
    /// </summary>
    public void SetElementSubCategories()
    {
        // Tags each item with its list's subcategory as the enum name string (for example
        // "carpet"). This has to happen before anything reads the subcategory back from an item.
        for(int i=0; i<this.backgrounds.Length; i++)
        {
            this.backgrounds[i].setElementSubCategory((LivingRoomItemsModel.ElementSubCategory.background).ToString());
        }
        for (int i = 0; i < this.floors.Length; i++)
        {
            this.floors[i].setElementSubCategory((LivingRoomItemsModel.ElementSubCategory.floor).ToString());
        }
        for (int i = 0; i < this.carpets.Length; i++)
        {
            this.carpets[i].setElementSubCategory((LivingRoomItemsModel.ElementSubCategory.carpet).ToString());
        }
        for (int i = 0; i < this.gameConsoles.Length; i++)
        {
            this.gameConsoles[i].setElementSubCategory((LivingRoomItemsModel.ElementSubCategory.gameconsole).ToString());
        }
        for (int i = 0; i < this.Easels.Length; i++)
        {
            this.Easels[i].setElementSubCategory((LivingRoomItemsModel.ElementSubCategory.easel).ToString());
        }
    }
    /// <summary>
    /// Initializes the LivingRoomItemController.
    /// </summary>
    void Start()
    {

    }
    /// <summary>
    /// Returns the living room item list based on the element sub-category.
    /// </summary>
    /// <param name="elementSubCategory">The element sub-category.</param>
    /// <returns>The LivingRoomItemsModelReordable object.</returns>
    public LivingRoomItemsModelReordable ReturnItemListMainModelPart(LivingRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        //inicijalizujemo da ne bi bilo errora u test case-u ispod
        LivingRoomItemsModelReordable returnValue = new LivingRoomItemsModelReordable();
        // A subcategory with no branch gets an empty new list instead of null, so loops over the
        // result simply run zero times.
        if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            returnValue = this.backgrounds;
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            returnValue = this.floors;
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            returnValue = this.carpets;
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            returnValue = this.gameConsoles;
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            returnValue = this.Easels;
        }
        return returnValue;
    }
    /// <summary>
    /// Sets the selected items for each category.
    /// </summary>
    public void SetItemsToSelected()
    {
        // Each subcategory is resolved on its own. A null entry here means that list was empty in
        // the Inspector.
        selectedItem_Background = ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory.background);
        selectedItem_Floor = ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory.floor);
        selectedItem_Carpet = ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory.carpet);
        selectedItem_GameConsole = ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory.gameconsole);
        selectedItem_Easel=ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory.easel);
    }
    /// <summary>
    /// Returns and activates the selected item based on the element sub-category.
    /// </summary>
    /// <param name="elementSubCategory">The element sub-category.</param>
    /// <returns>The SelectedItem object.</returns>
    private SelectedItem ReturnAndActivateSelectedItem(LivingRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        //najpre preuzmemo to koji je active item
        string activeIdentifier = string.Empty;
        LivingRoomItemsModelReordable itemListMainModelPart = this.ReturnItemListMainModelPart(elementSubCategory);

        // Reads the saved identifier for this subcategory, falling back to the default when no
        // save exists. If neither matches an item, the index-0 fallback below is used.
        if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.background)
        {
            activeIdentifier= PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY, LivingRoomItemsModel.LIVING_ROOM_ACTIVE_BACKGROUND_DEFAULT_VALUE);
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.floor)
        {
            activeIdentifier = PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_FLOOR_PREFS_KEY, LivingRoomItemsModel.LIVING_ROOM_ACTIVE_FLOOR_DEFAULT_VALUE);
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.carpet)
        {
            activeIdentifier = PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_CARPET_PREFS_KEY, LivingRoomItemsModel.LIVING_ROOM_ACTIVE_CARPET_DEFAULT_VALUE);
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.gameconsole)
        {
            activeIdentifier = PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_GAME_CONSOLE_PREFS_KEY, LivingRoomItemsModel.LIVING_ROOM_ACTIVE_GAME_CONSOLE_DEFAULT_VALUE);
        }
        else if (elementSubCategory == LivingRoomItemsModel.ElementSubCategory.easel)
        {
            activeIdentifier = PlayerPrefs.GetString(LivingRoomItemsModel.LIVING_ROOM_ACTIVE_EASEL_PREFS_KEY, LivingRoomItemsModel.LIVING_ROOM_ACTIVE_EASEL_DEFAULT_VALUE);
        }
        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> subcategory: "+ elementSubCategory.ToString()+ " activeIdentifier"+ activeIdentifier);
        SelectedItem toReturnSelectedItem = null;

        // The loop runs to the end rather than breaking. With duplicate identifiers the last match
        // is returned, and earlier duplicates keep their previous active state.
        for (int i = 0; i < itemListMainModelPart.Length; i++)
        {
            if (itemListMainModelPart[i].GetUniqueElementIdentifier() == activeIdentifier)
            {
                toReturnSelectedItem = new SelectedItem(itemListMainModelPart[i], i);
            }
            else
            {
                //diretktno deaktiviramo sve
                itemListMainModelPart[i].SetGameObjectActive(false);
            }
        }
        // The match is activated only after every other item has been hidden, which leaves one
        // visible item per subcategory.
        if (toReturnSelectedItem != null)
        {
            //aktiviramo pronadjeni objekat
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> "+ toReturnSelectedItem.activeItem.GetUniqueElementIdentifier());
            toReturnSelectedItem.activeItem.SetGameObjectActive(true);
            return toReturnSelectedItem;
        }

        //ako je dosao dovde nije pronadjen element nema potrebe da se deaktivira jer je vec deaktiviran u for-loop-u

        //na kraju odradimo failba da se ne bi sruslo
        //u slucaju da nismo pronasli vracamo nulti element i aktiviarmo ga
        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> nije pronadjen element vraca nulti element ");
        // Reaching here means no identifier matched, and the loop has already hidden everything.
        // The first item is shown so the slot is not empty, but the saved value is left unchanged.
        if (itemListMainModelPart.Length > 0)
        {
            toReturnSelectedItem= new SelectedItem(itemListMainModelPart[0], 0);
            //aktiviramo pronadjeni objekat
            toReturnSelectedItem.activeItem.SetGameObjectActive(true);
            return toReturnSelectedItem;
        }
        // Reached only for an empty list. The resulting null is stored in the static selection.
        Debug.LogError("Lista iz subcategory-ije mora imati bar jedan element u sebi ");
        return null;
    }
    /// <summary>
    /// Activates a specific item from a given element sub-category.
    /// </summary>
    /// <param name="elementSubCategory">The element sub-category.</param>
    /// <param name="item">The item to activate.</param>
    public void ActivateSomeItem(LivingRoomItemsModel.ElementSubCategory elementSubCategory, SelectedItem item)
    {
        //preuzme item identifier ---> ukoliko je null onda ne bi trebalo da radi, jer se zove iz OnValueChanged onog toggle-a
        //na kojem je svaki od prefaba
        string activeIdentifier = string.Empty;
        // A null item gives an empty identifier, which hides every item unless one has an empty
        // identifier itself.
        if(item!=null)
        {
            activeIdentifier = item.activeItem.GetUniqueElementIdentifier();
        }

        LivingRoomItemsModelReordable itemListMainModelPart = this.ReturnItemListMainModelPart(elementSubCategory);

        LivingRoomItemsModel toReturnElement = null;
        for (int i = 0; i < itemListMainModelPart.Length; i++)
        {
            // The item is found by identifier, so an outdated indexInList in the argument has no
            // effect on which item is shown.
            if (itemListMainModelPart[i].GetUniqueElementIdentifier() == activeIdentifier)
            {
                toReturnElement = itemListMainModelPart[i];
            }
            else
            {
                //diretktno deaktiviramo sve
                itemListMainModelPart[i].SetGameObjectActive(false);
            }
        }
        // If nothing matched, all items in the subcategory remain hidden. This method has no
        // fallback to the first item.
        if (toReturnElement != null)
        {
            //aktiviramo pronadjeni objekat
            toReturnElement.SetGameObjectActive(true);
        }
    }
}
