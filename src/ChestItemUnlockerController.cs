/*
 * Marks items across all room and character lists as owned when the opened chest type matches
 * their locked state. UnlockChestElements passes seven MainModelController lists and five lists
 * from each of the four room controllers to checkList. checkList changes only items waiting on
 * that chest; other states stay untouched. Every controller's static instance must be non-null
 * before the call.
 */
using Malee;
using UnityEngine;

public class ChestItemUnlockerController : MonoBehaviour {

    public enum ChestType
    {
        Chest1,
        Chest2
    }

    /// <summary>
    /// Any of the five static controller references being null makes this throw at that line,
    /// leaving earlier lists already unlocked.
    /// </summary>
    public static void UnlockChestElements(ChestType chestType)
    {
        checkList(MainModelController.mainModelController.Hats, chestType);
        checkList(MainModelController.mainModelController.Eyes, chestType);
        checkList(MainModelController.mainModelController.Glasses, chestType);
        checkList(MainModelController.mainModelController.Costumes, chestType);
        checkList(MainModelController.mainModelController.Mittens, chestType);
        checkList(MainModelController.mainModelController.Outfits, chestType);
        checkList(MainModelController.mainModelController.Beards, chestType);

        checkList(LivingRoomItemController.livingRoomItemController.backgrounds, chestType);
        checkList(LivingRoomItemController.livingRoomItemController.gameConsoles, chestType);
        checkList(LivingRoomItemController.livingRoomItemController.Easels, chestType);
        checkList(LivingRoomItemController.livingRoomItemController.carpets, chestType); 
        checkList(LivingRoomItemController.livingRoomItemController.floors, chestType); 

        checkList(KitchenRoomItemController.kitchenRoomItemController.walls, chestType);
        checkList(KitchenRoomItemController.kitchenRoomItemController.tableCloths, chestType);
        checkList(KitchenRoomItemController.kitchenRoomItemController.refrigirators, chestType);
        checkList(KitchenRoomItemController.kitchenRoomItemController.windows, chestType);
        checkList(KitchenRoomItemController.kitchenRoomItemController.kitchenDesks, chestType);

        checkList(BathRoomItemController.bathRoomItemController.walls, chestType);
        checkList(BathRoomItemController.bathRoomItemController.tiles, chestType);
        checkList(BathRoomItemController.bathRoomItemController.carpets, chestType);
        checkList(BathRoomItemController.bathRoomItemController.bathTab, chestType);
        checkList(BathRoomItemController.bathRoomItemController.mirror, chestType);

        checkList(BedRoomItemController.bedRoomItemController.walls, chestType);
        checkList(BedRoomItemController.bedRoomItemController.lamps, chestType);
        checkList(BedRoomItemController.bedRoomItemController.beds, chestType);
        checkList(BedRoomItemController.bedRoomItemController.sheets, chestType);
        checkList(BedRoomItemController.bedRoomItemController.closets, chestType);
    }

    /// <summary>
    /// Generic so one method serves every list type; each element must be an ItemModel or derived
    /// from it, or the cast below throws.
    /// </summary>
    public static void checkList<T>(ReorderableArray<T> listOfItems, ChestType chestType)
    {
        for (int i = 0; i < listOfItems.Length; i++)
        {
            // Casting through object lets the unconstrained T be converted to ItemModel.
            ItemModel item = (ItemModel)(object)listOfItems[i];

            // Items waiting on the chest that was opened become owned and are flagged as newly
            // unlocked. Items already owned, or waiting on the other chest, are not re-flagged.
            if (item.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithChest1 && chestType == ChestType.Chest1)
            {
                item.SetAsNewUnlockedElement(true);
                item.SetElementState(ItemModel.ElementState.ElementOwned);
            }
            else if (item.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithChest2 && chestType == ChestType.Chest2)
            {
                item.SetAsNewUnlockedElement(true);
                item.SetElementState(ItemModel.ElementState.ElementOwned);
            }
        }
    }
}
