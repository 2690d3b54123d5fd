/*
 * Kitchen version of ItemModel: it fixes the category to KitchenItemCategory and takes its
 * identifier from an inspector enum. Each item can choose whether its textures come from the
 * shared wall folder. The class also holds the PlayerPrefs key names and default values for the
 * active wall, tablecloth, refrigerator, window and desk. Each default uses the
 * category-plus-identifier form of GetUniqueElementIdentifier. Its texturing override runs the
 * standard loading and then, for pattern items, sets the texture tiling.
 */
using UnityEngine;

[System.Serializable]
public class KitchenRoomItemsModel : ItemModel
{
	public enum ElementSubCategory{
		wall,
		tablecloth,
		refrigirator,
		window,
		kitchendesk
	}
	public static string KITCHEN_ROOM_ACTIVE_WALL_PREFS_KEY = "KITCHEN_ROOM_ACTIVE_WALL_PREFS_KEY";
	/// <summary>
	/// Equals KitchenItemCategorystripes_wall, the unique identifier of the stripes_wall item, so
	/// it can be compared directly with GetUniqueElementIdentifier.
	/// </summary>
	public static string KITCHEN_ROOM_ACTIVE_WALL_DEFAULT_VALUE = ItemModel.ElementCategory.KitchenItemCategory.ToString() + EnumOfIdentifiersForKitchenRoom.stripes_wall.ToString();
	
	public static string KITCHEN_ROOM_ACTIVE_TABLECLOTH_PREFS_KEY = "KITCHEN_ROOM_ACTIVE_TABLECLOTH_PREFS_KEY";
	public static string KITCHEN_ROOM_ACTIVE_TABLECLOTH_DEFAULT_VALUE = ItemModel.ElementCategory.KitchenItemCategory.ToString() + EnumOfIdentifiersForKitchenRoom.carols_tablecloth.ToString();
	
	public static string KITCHEN_ROOM_ACTIVE_REFRIGERATOR_PREFS_KEY = "KITCHEN_ROOM_ACTIVE_REFRIGERATOR_PREFS_KEY";
	public static string KITCHEN_ROOM_ACTIVE_REFRIGERATOR_DEFAULT_VALUE = ItemModel.ElementCategory.KitchenItemCategory.ToString() + EnumOfIdentifiersForKitchenRoom.christmas_jar.ToString();
	
	public static string KITCHEN_ROOM_ACTIVE_WINDOW_PREFS_KEY = "KITCHEN_ROOM_ACTIVE_WINDOW_PREFS_KEY";
	public static string KITCHEN_ROOM_ACTIVE_WINDOW_DEFAULT_VALUE = ItemModel.ElementCategory.KitchenItemCategory.ToString() + EnumOfIdentifiersForKitchenRoom.wooden_window.ToString();
	
	public static string KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_PREFS_KEY = "KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_PREFS_KEY";
	public static string KITCHEN_ROOM_ACTIVE_KITCHEN_DESK_DEFAULT_VALUE = ItemModel.ElementCategory.KitchenItemCategory.ToString() + EnumOfIdentifiersForKitchenRoom.christmas_desk.ToString();
	
	/// <summary>
	/// Member names are used as text in PlayerPrefs keys and texture file names, so renaming a
	/// member changes both. The inspector field is serialized as the member's integer value, so the
	/// not_used placeholders keep later members in place and new members belong at the end.
	/// NoneSelected is zero, which makes it the value of an unset field.
	/// </summary>
	public enum EnumOfIdentifiersForKitchenRoom{
		NoneSelected,
		stripes_wall,
		green_forest_wall,
		jolly_wall,
		snowman_wall,
		christmas_time_wall,
		carols_tablecloth,
		candy_tablecloth,
		santas_tablecloth,
		christmas_jar,
		reindeer_fridge,
		penguin_fridge,
		snowman_fridge,
		owl_fridge,
		gignergirl_fridge,
		wooden_window,
		holiday_window,
		candy_window,
		christmas_desk,
		winter_joy_desk,
		royal_desk,
		jolly_desk,
		cute_desk,
		winter_games_desk,
		santas_window,
		stokings_window,
		christmas_window,
		cheerful_window,
		xmastime_window,
		retro_window,
		royal_window,
		winterjoy_window,
		candycane_window,
		fun_factory_window,
		kitchen_window,
		not_used1,
		not_used2,
		reindeer_wall,
		starry_night_wall,
		cute_wall,
		let_it_snow_wall,
		winter_time_wall,
		space_shuttle_wall,
		winter_joy_wall,
		retro_wall,
		homey_wall,
		bricks_wall,
		gifting_time_wall,
		not_used3,
		zig_zag_wall,
		not_used4,
		royal_wall,
		checkered_tablecloth,
		dreaming_tablecloth,
		cozy_times_tablecloth,
		mcmuffin_tablecloth,
		cute_tablecloth,
		royal_tablecloth,
		polkadot_tablecloth,
		floral_tablecloth,
		gingerman_tablecloth,
		icecream_tablecloth,
		retro_tablecloth,
		holidays_tablecloth,
		homey_tablecloth,
		northpole_tablecloth,
		forest_tablecloth,
		winterjoy_tablecloth,
		christmas_tablecloth,
	}

	public EnumOfIdentifiersForKitchenRoom element_identifier;
	
	/// <summary>
	/// When set, SetElementTexture repeats the main texture TilingX by TilingY times across the
	/// surface, three by three unless changed.
	/// </summary>
	public bool itemTextureIsPattern;
	public bool SharedWallTextureElement;
	public float TilingX=3;
	public float TilingY=3;

	/// <summary>
	/// Kitchen items never use the carpet folder; only the per-item SharedWallTextureElement flag
	/// can redirect their textures to the shared wall folder.
	/// </summary>
	protected override bool elementUsesSharedCarpetTexture { get{ return false; } }
	public override string elementCategory {get{ return ItemModel.ElementCategory.KitchenItemCategory.ToString();}}
	public override string elementIdentifier {get{ return element_identifier.ToString();}}
	protected override bool elementUsesSharedWallTexture { get{ return SharedWallTextureElement; } }
	/// <summary>
	/// False, so ColourElement colours only the first referenced object.
	/// </summary>
	protected override bool doubleMaterialElement{ get{ return false; } }
	
	/// <summary>
	/// Runs after the standard loading so the tiling applies to the texture just loaded. It looks
	/// up the material again the same way and does nothing without a renderer. Non-pattern items
	/// keep whatever scale the material already has.
	/// </summary>
	protected override void SetElementTexture( GameObjectReferences gameObjectReference){
		SetElementTextureStandard(gameObjectReference);
		
		Material materialForTexturing = null;
		if(gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
			materialForTexturing = gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>().material;
		else if(gameObjectReference.gameObject.GetComponent<Renderer>()!=null)
			materialForTexturing = gameObjectReference.gameObject.GetComponent<Renderer>().material;
		
		if ( materialForTexturing != null)
		{
			if(itemTextureIsPattern){
				materialForTexturing.mainTextureScale = new Vector2(TilingX,TilingY);
			}
		}
		
	}
}
