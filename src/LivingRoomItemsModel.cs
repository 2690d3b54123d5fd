/*
 * Living room version of ItemModel: it fixes the category to LivingRoomItemCategory and takes its
 * identifier from an inspector enum. Each item can choose whether its textures come from the
 * shared carpet folder. The class also holds the PlayerPrefs key names and default values for the
 * active background, floor, carpet, game console and easel, each in the category-plus-identifier
 * form of GetUniqueElementIdentifier. Texturing runs the standard loading and then tiles pattern
 * textures.
 */
using UnityEngine;

[System.Serializable]
public class LivingRoomItemsModel : ItemModel
{
	public enum ElementSubCategory{
		background,
		floor,
		carpet,
		gameconsole,
		easel
	}
	public static string LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY = "LIVING_ROOM_ACTIVE_BACKGROUND_PREFS_KEY";
	/// <summary>
	/// Equals LivingRoomItemCategorysantas_home_wall_lr, the unique identifier of that item, so it
	/// compares directly with GetUniqueElementIdentifier.
	/// </summary>
	public static string LIVING_ROOM_ACTIVE_BACKGROUND_DEFAULT_VALUE = ItemModel.ElementCategory.LivingRoomItemCategory.ToString() + EnumOfIdentifiersForLivingRoom.santas_home_wall_lr.ToString();
	
	public static string LIVING_ROOM_ACTIVE_FLOOR_PREFS_KEY = "LIVING_ROOM_ACTIVE_FLOOR_PREFS_KEY";
	public static string LIVING_ROOM_ACTIVE_FLOOR_DEFAULT_VALUE = ItemModel.ElementCategory.LivingRoomItemCategory.ToString() + EnumOfIdentifiersForLivingRoom.wooden_floor.ToString();
	
	public static string LIVING_ROOM_ACTIVE_CARPET_PREFS_KEY = "LIVING_ROOM_ACTIVE_CARPET_PREFS_KEY";
	public static string LIVING_ROOM_ACTIVE_CARPET_DEFAULT_VALUE = ItemModel.ElementCategory.LivingRoomItemCategory.ToString() + EnumOfIdentifiersForLivingRoom.cute_rug.ToString();
	
	public static string LIVING_ROOM_ACTIVE_GAME_CONSOLE_PREFS_KEY = "LIVING_ROOM_ACTIVE_GAME_CONSOLE_PREFS_KEY";
	public static string LIVING_ROOM_ACTIVE_GAME_CONSOLE_DEFAULT_VALUE = ItemModel.ElementCategory.LivingRoomItemCategory.ToString() + EnumOfIdentifiersForLivingRoom.gameconsole_christmas_surprise.ToString();
	
	public static string LIVING_ROOM_ACTIVE_EASEL_PREFS_KEY = "LIVING_ROOM_ACTIVE_EASEL_PREFS_KEY";
	public static string LIVING_ROOM_ACTIVE_EASEL_DEFAULT_VALUE = ItemModel.ElementCategory.LivingRoomItemCategory.ToString() + EnumOfIdentifiersForLivingRoom.easel_wooden.ToString();

	/// <summary>
	/// Names feed PlayerPrefs keys and texture file names, so renaming a member changes both. The
	/// field is serialized as an integer, so the not_used placeholders hold later members in place
	/// and additions go at the end. NoneSelected is zero, the value of an unset field.
	/// </summary>
	public enum EnumOfIdentifiersForLivingRoom{
		NoneSelected,
		santas_home_wall_lr,
		candy_factory_wall_lr,
		icy_mountains_wall_lr,
		laponia_wall_lr,
		north_pole_wall_lr,
		snowy_hills_wall_lrs,
		xmas_garden_wall_lr,
		wooden_floor,
		classic_floor,
		lovely_floor,
		chocolate_floor,
		green_monster_floor,
		popcorn_floor,
		maze_floor,
		cute_rug,
		gifting_time_rug,
		cool_rug,
		cheerfull_star_rug,
		oriental_rug,
		retro_rug,
		waves_rug,
		gameconsole_christmas_surprise,
		gameconsole_sleigh_all_the_way,
		gameconsole_snow_ball,
		gameconsole_reindeer,
		gameconsole_relaxing_time,
		gameconsole_snow_games,
		easel_candy_cane,
		easel_cupcake,
		easel_christmas_easel,
		easel_gingerman,
		easel_down_the_chimney,
		easel_wooden,
		gameconsole_snow_man,
		oriental_floor,
		grandmas_floor,
		love_floor,
		stones_floor,
		stone_age_floor,
		bubbles_floor,
		royal_floor,
		vintage_floor,
		blue_lagoon_floor,
		retro_floor,
		cool_floor,
		grass_floor,
		holiday_floor,
		christmas_rug,
		urban_rug,
		grandmas_rug,
		travelers_rug,
		holiday_rug,
		squares_rug,
		butterfly_rug,
		paws_rug,
		candy_rug,
		laponia_rug,
		not_used,
		not_used1,
		checkered_rug,
		not_used2,
		xmas_rush_rug,
		not_used3,
		jolly_rug,
		eskimo_rug,
		not_used4,
	}
	
	public EnumOfIdentifiersForLivingRoom element_identifier;
	
	public bool SharedCarpetTexture;
	/// <summary>
	/// When set, SetElementTexture repeats the main texture TilingX by TilingY times, three by
	/// three unless changed.
	/// </summary>
	public bool itemTextureIsPattern;
	public float TilingX=3;
	public float TilingY=3;
	/// <summary>
	/// Living room items never use the wall folder, so SharedCarpetTexture alone decides whether a
	/// shared folder is used.
	/// </summary>
	protected override bool elementUsesSharedWallTexture { get{ return false; } }
	/// <summary>
	/// With a shared carpet texture, textures and the colouring mask come from CarpetSharedTextures.
	/// </summary>
	protected override bool elementUsesSharedCarpetTexture { get{ return SharedCarpetTexture; } }
	/// <summary>
	/// False, so ColourElement colours only the first referenced object.
	/// </summary>
	protected override bool doubleMaterialElement { get{ return false; } }
	
	public override string elementCategory {get{ return ItemModel.ElementCategory.LivingRoomItemCategory.ToString();}}
	public override string elementIdentifier {get{ return element_identifier.ToString();}}

	/// <summary>
	/// Tiling is set after the standard loading so it applies to the newly loaded texture. The
	/// method does nothing without a renderer, and non-pattern items keep the material's existing
	/// scale.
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
