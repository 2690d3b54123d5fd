using Malee;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Controller for managing the kitchen room items.
/// </summary>
public class KitchenRoomItemController : MonoBehaviour
{
    /// <summary>
    /// GameObject representing the music for the kitchen.
    /// </summary>
    [SerializeField] public GameObject musiceKuhinja;
    /// <summary>
    /// GameObject representing the kitchen room table.
    /// </summary>
    [SerializeField] public GameObject kitchenRoomTableObject;
      /// <summary>
    /// GameObject containing all the additional background items.
    /// </summary>
    [SerializeField] public GameObject AdditionalThings;

    /// <summary>
    /// Reorderable list of kitchen room item models.
    /// </summary>
    [System.Serializable]
    public class KitchenRoomItemModelReordable : ReorderableArray<KitchenRoomItemsModel> { }

    /// <summary>
    /// Reorderable arrays for managing different types of kitchen room items.
    /// </summary>
    [Reorderable] public KitchenRoomItemModelReordable walls;
    /// <summary>
    /// Each list is walked in order, and its index is what SelectedItem.indexInList records, so
    /// reordering a list in the Inspector changes which item is index 0 and becomes the fallback.
    /// </summary>
    [Reorderable] public KitchenRoomItemModelReordable tableCloths;
    [Reorderable] public KitchenRoomItemModelReordable refrigirators;
    [Reorderable] public KitchenRoomItemModelReordable windows;
    [Reorderable] public KitchenRoomItemModelReordable kitchenDesks;

    /// <summary>
    /// Static fields to hold data about the currently selected items.
    /// </summary>
    public static SelectedItem selectedItem_Wall;
    /// <summary>
    /// These statics are shared by every instance and persist across scene loads, so a second
    /// controller overwrites the first one's selections.
    /// </summary>
    public static SelectedItem selectedItem_TableCloth;
    public static SelectedItem selectedItem_Refrigirator;
    public static SelectedItem selectedItem_Window;
    public static SelectedItem selectedItem_KitchenDesk;

    /// <summary>
    /// Helper class to bind an object with its corresponding index.
    /// </summary>
    public class SelectedItem
    {
        public ItemModel activeItem;
        /// <summary>
        /// The position of activeItem in its own subcategory list when it was chosen; it is not
        /// updated if the list is reordered later.
        /// </summary>
        public int indexInList;
        public SelectedItem(ItemModel activeItem, int indexInList)
        {
            this.activeItem = activeItem;
            this.indexInList = indexInList;
        }
    }

    /// <summary>
    /// Never assigned in this class, so it stays null until other code sets it.
    /// </summary>
    public static KitchenRoomItemController kitchenRoomItemController = null;
    
    /// <summary>
    /// Sets the element subcategories for each list of item models.
    /// </summary>
    public void SetElementSubCategories()
    {
        // Each item gets its subcategory from the list it sits in, as the enum name's string (for
        // example "wall"). This must run before any lookup that depends on that string.
        for (int i = 0; i < this.walls.Length; i++)
        {
            this.walls[i].setElementSubCategory((KitchenRoomItemsModel.ElementSubCategory.wall).ToString());
        }
        for (int i = 0; i < this.tableCloths.Length; i++)
        {
            this.tableCloths[i].setElementSubCategory((KitchenRoomItemsModel.ElementSubCategory.tablecloth).ToString());
        }
        for (int i = 0; i < this.refrigirators.Length; i++)
        {
            this.refrigirators[i].setElementSubCategory((KitchenRoomItemsModel.ElementSubCategory.refrigirator).ToString());
        }
        for (int i = 0; i < this.windows.Length; i++)
        {
            this.windows[i].setElementSubCategory((KitchenRoomItemsModel.ElementSubCategory.window).ToString());
        }
        for (int i = 0; i < this.kitchenDesks.Length; i++)
        {
            this.kitchenDesks[i].setElementSubCategory((KitchenRoomItemsModel.ElementSubCategory.kitchendesk).ToString());
        }
    
    }
    /// <summary>
    /// Start is called before the first frame update.
    /// </summary>
    void Start()
    {

    }
    /// <summary>
    /// Retrieves the item list associated with a specific subcategory.
    /// </summary>
    /// <param name="elementSubCategory">The subcategory of the items.</param>
    /// <returns>A KitchenRoomItemModelReordable instance representing the requested item list.</returns>
    public KitchenRoomItemModelReordable ReturnItemListMainModelPart(KitchenRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        //inicijalizujemo da ne bi bilo errora u test case-u ispod
        KitchenRoomItemModelReordable returnValue = new KitchenRoomItemModelReordable();
        // An unmatched subcategory returns the fresh empty list, so callers loop zero times
        // instead of failing on null.
        if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.wall)
        {
            returnValue = this.walls;
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth)
        {
            returnValue = this.tableCloths;
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator)
        {
            returnValue = this.refrigirators;
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.window)
        {
            returnValue = this.windows;
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk)
        {
            returnValue = this.kitchenDesks;
        }
        return returnValue;
    }
    /// <summary>
    /// Sets the items to the selected state.
    /// </summary>
    public void SetItemsToSelected()
    {
        // Each subcategory is restored on its own, so a missing saved identifier in one does not
        // affect the others. A null result means that list is empty.
        selectedItem_Wall = ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory.wall);
        selectedItem_TableCloth = ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory.tablecloth);
        selectedItem_Refrigirator = ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory.refrigirator);
       
        selectedItem_Window = ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory.window);
        selectedItem_KitchenDesk = ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory.kitchendesk);
    }
   /// <summary>
    /// Returns and activates the selected item based on the element subcategory.
    /// </summary>
    /// <param name="elementSubCategory">The element subcategory of the item.</param>
    /// <returns>A SelectedItem instance representing the activated item.</returns>
    private SelectedItem ReturnAndActivateSelectedItem(KitchenRoomItemsModel.ElementSubCategory elementSubCategory)
    {
        //najpre preuzmemo to koji je active item
        string activeIdentifier = string.Empty;
        KitchenRoomItemModelReordable itemListMainModelPart = this.ReturnItemListMainModelPart(elementSubCategory);

        // Each subcategory reads its own saved key. If nothing is saved, the default value is
        // used, and if the default matches no item, the index-0 fallback below applies.
        if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.wall)
        {
            activeIdentifier = PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WALL_PREFS_KEY, KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WALL_DEFAULT_VALUE);
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.tablecloth)
        {
            activeIdentifier = PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_TABLECLOTH_PREFS_KEY, KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_TABLECLOTH_DEFAULT_VALUE);
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.refrigirator)
        {
            activeIdentifier = PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_REFRIGERATOR_PREFS_KEY, KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_REFRIGERATOR_DEFAULT_VALUE);
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.window)
        {
            activeIdentifier = PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WINDOW_PREFS_KEY, KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_WINDOW_DEFAULT_VALUE);
        }
        else if (elementSubCategory == KitchenRoomItemsModel.ElementSubCategory.kitchendesk)
        {
            activeIdentifier = PlayerPrefs.GetString(KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_PREFS_KEY, KitchenRoomItemsModel.KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_DEFAULT_VALUE);
        }
        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> subcategory: " + elementSubCategory.ToString() + " activeIdentifier" + activeIdentifier);
        SelectedItem toReturnSelectedItem = null;

        // The loop does not stop at the first match. With duplicate identifiers the last match
        // wins, and the earlier matches stay in whatever active state they had before.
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
        // Activation happens only after the loop, so exactly one item of the matched identifier
        // ends up shown and every other item is hidden.
        if (toReturnSelectedItem != null)
        {
            //aktiviramo pronadjeni objekat
            Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> " + toReturnSelectedItem.activeItem.GetUniqueElementIdentifier());
            toReturnSelectedItem.activeItem.SetGameObjectActive(true);
            return toReturnSelectedItem;
        }

        //ako je dosao dovde nije pronadjen element nema potrebe da se deaktivira jer je vec deaktiviran u for-loop-u

        //na kraju odradimo failba da se ne bi sruslo
        //u slucaju da nismo pronasli vracamo nulti element i aktiviarmo ga
        Debug.LogWarning("iz ReturnAndActivateSelectedItem ----> nije pronadjen element vraca nulti element ");
        // No item matched, so all items are already hidden by the loop. The first item is shown so
        // the room never has a blank slot. The saved key is not rewritten here.
        if (itemListMainModelPart.Length > 0)
        {
            toReturnSelectedItem = new SelectedItem(itemListMainModelPart[0], 0);
            //aktiviramo pronadjeni objekat
            toReturnSelectedItem.activeItem.SetGameObjectActive(true);
            return toReturnSelectedItem;
        }
        // Only an empty list reaches this line. The null return then goes into the static
        // selection, so readers of those statics must handle null.
        Debug.LogError("Lista iz subcategory-ije mora imati bar jedan element u sebi ");
        return null;
    }
   /// <summary>
    /// Activates a specific item from a given element subcategory.
    /// </summary>
    /// <param name="elementSubCategory">The element subcategory of the item.</param>
    /// <param name="item">The item to activate.</param>
    public void ActivateSomeItem(KitchenRoomItemsModel.ElementSubCategory elementSubCategory, SelectedItem item)
    {
        //preuzme item identifier ---> ukoliko je null onda ne bi trebalo da radi, jer se zove iz OnValueChanged onog toggle-a
        //na kojem je svaki od prefaba
        string activeIdentifier = string.Empty;
        // A null item leaves the identifier empty, so the loop below hides every item unless some
        // item's identifier is also empty.
        if (item != null)
        {
            activeIdentifier = item.activeItem.GetUniqueElementIdentifier();
        }

        KitchenRoomItemModelReordable itemListMainModelPart = this.ReturnItemListMainModelPart(elementSubCategory);

        KitchenRoomItemsModel toReturnElement = null;
        for (int i = 0; i < itemListMainModelPart.Length; i++)
        {
            // Matching is by identifier, not by indexInList, so a SelectedItem built from a stale
            // index still activates the right item.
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
        // If the identifier matched nothing, every item stays hidden. There is no index-0 fallback
        // here, unlike in ReturnAndActivateSelectedItem.
        if (toReturnElement != null)
        {
            //aktiviramo pronadjeni objekat
            toReturnElement.SetGameObjectActive(true);
        }
    }   
}
