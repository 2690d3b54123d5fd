/*
 * Unlocks daily-bonus reward items across the character wardrobe and the four room catalogs for a
 * reached milestone day. UnlockDailyBonusElements reads item arrays from the singleton controllers
 * for the character, living room, kitchen, bathroom and bedroom, and passes each one with the day
 * to checkList. checkList looks at every element's current state. Only an item whose state is the
 * daily-bonus state for that exact day is flagged as newly unlocked and switched to owned. Items
 * tied to another day, or in any other state, are left unchanged.
 */
using UnityEngine;

public class DailyItemUnlockerController : MonoBehaviour
{
    /// <summary>
    /// Each value pairs one-to-one with an ElementUnlocksWithDailyBonus_dayN state tested in
    /// checkList.
    /// </summary>
    public enum DayType
    {
        Day5,
        Day10,
        Day15,
        Day20,
        Day25,
        Day30
    }

    /// <summary>
    /// Reads the static instances of all five item controllers, so each must be assigned before
    /// this runs or the call throws a NullReferenceException. The arrays are processed in the order
    /// written, though no step depends on another.
    /// </summary>
    public static void UnlockDailyBonusElements(DayType dayType)
    {


        checkList<MainModelItemsModel>(MainModelController.mainModelController.Hats, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Eyes, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Glasses, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Costumes, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Mittens, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Outfits, dayType);
        checkList<MainModelItemsModel>(MainModelController.mainModelController.Beards, dayType);


        // Room catalogs follow the same pattern; each controller supplies its own item model type
        // as T.
        checkList<LivingRoomItemsModel>(LivingRoomItemController.livingRoomItemController.backgrounds, dayType);
        checkList<LivingRoomItemsModel>(LivingRoomItemController.livingRoomItemController.gameConsoles, dayType);
        checkList<LivingRoomItemsModel>(LivingRoomItemController.livingRoomItemController.Easels, dayType);
        checkList<LivingRoomItemsModel>(LivingRoomItemController.livingRoomItemController.carpets, dayType);
        checkList<LivingRoomItemsModel>(LivingRoomItemController.livingRoomItemController.floors, dayType);

        checkList<KitchenRoomItemsModel>(KitchenRoomItemController.kitchenRoomItemController.walls, dayType);
        checkList<KitchenRoomItemsModel>(KitchenRoomItemController.kitchenRoomItemController.tableCloths, dayType);
        checkList<KitchenRoomItemsModel>(KitchenRoomItemController.kitchenRoomItemController.refrigirators, dayType);
        checkList<KitchenRoomItemsModel>(KitchenRoomItemController.kitchenRoomItemController.windows, dayType);
        checkList<KitchenRoomItemsModel>(KitchenRoomItemController.kitchenRoomItemController.kitchenDesks, dayType);


        checkList<BathRoomItemsModel>(BathRoomItemController.bathRoomItemController.walls, dayType);
        checkList<BathRoomItemsModel>(BathRoomItemController.bathRoomItemController.tiles, dayType);
        checkList<BathRoomItemsModel>(BathRoomItemController.bathRoomItemController.carpets, dayType);
        checkList<BathRoomItemsModel>(BathRoomItemController.bathRoomItemController.bathTab, dayType);
        checkList<BathRoomItemsModel>(BathRoomItemController.bathRoomItemController.mirror, dayType);


        checkList<BedRoomItemsModel>(BedRoomItemController.bedRoomItemController.walls, dayType);
        checkList<BedRoomItemsModel>(BedRoomItemController.bedRoomItemController.lamps, dayType);
        checkList<BedRoomItemsModel>(BedRoomItemController.bedRoomItemController.beds, dayType);
        checkList<BedRoomItemsModel>(BedRoomItemController.bedRoomItemController.sheets, dayType);
        checkList<BedRoomItemsModel>(BedRoomItemController.bedRoomItemController.closets, dayType);
    }


    /// <summary>
    /// For example, with Day10 an element in state ElementUnlocksWithDailyBonus_day10 becomes owned
    /// and flagged new, while one in state _day5 is skipped. Only one branch can match per element,
    /// because each branch needs both the matching state and the matching day. An empty array does
    /// nothing.
    /// </summary>
    public static void checkList<T>(Malee.ReorderableArray<T> listOfItems, DayType dayType)
    {
        for (int i = 0; i < listOfItems.Length; i++)
        {
            // The detour through object is needed because an unconstrained T cannot be cast to a
            // class directly. An element that is not an ItemModel throws InvalidCastException, and
            // a null element throws on the next call.
            ItemModel current = (ItemModel)(object)listOfItems[i];
            if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day5 && dayType == DayType.Day5)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }
            else if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day10 && dayType == DayType.Day10)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }
            else if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day15 && dayType == DayType.Day15)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }

            else if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day20 && dayType == DayType.Day20)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }

            else if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day25 && dayType == DayType.Day25)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }
            else if (current.GetElementCurrentState() == ItemModel.ElementState.ElementUnlocksWithDailyBonus_day30 && dayType == DayType.Day30)
            {
                current.SetAsNewUnlockedElement(true);
                current.SetElementState(ItemModel.ElementState.ElementOwned);
            }

        }
    }
}
