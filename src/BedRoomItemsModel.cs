/*
 * Describes one bedroom customization item set up in the inspector. The chosen enum member
 * supplies the identifier string and the category string is fixed. Carpet sharing is always off,
 * while wall sharing and double-material come from inspector flags. Static key and default pairs
 * name the saved choice for each of six slots, and each default is the category name joined
 * directly to an enum member name. SetElementTexture applies the base texturing, then for
 * patterned items sets TilingX/TilingY on the first referenced object's material, and on the
 * second as well for double-material items.
 */
using System;
using UnityEngine;

[Serializable]
public class BedRoomItemsModel : ItemModel
{
	/// <summary>
	/// Members after window_2 take implicit values counting up from 21 (reindeer_wall is 21), so
	/// adding a member in the middle renumbers everything after it. Identifier strings come from
	/// member names, so renaming a member changes them.
	/// </summary>
	public enum EnumOfIdentifiersForBedRoom
	{
		NoneSelected =0,
		stripes_wall =1,
		green_forest_wall =2,
		jolly_wall =3,
		snowman_wall =4,
		christmas_time_wall =5,

		royal_bedding =6,
		adventurous_bedding =7,
		astronaut_bedding =8,

		christmas_lights_lamp =9,
		winter_magic_lamp =10,
		sleigh_lamp =11,
		bowl_lamp =12,

		frozen_bed =13,
		wooden_bed =14,
		candy_bed =15,

		holiday_branch_decoration_bedroom =16,
		christmas_time_decoration_bedroom =17,
		xmas_decorations_decoration_bedroom =18,

		window_1 =19,
		window_2 =20,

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

		party_bedding,
		pilot_bedding,
		mistletoe_bedding,
		owl_bedding,
		magic_night_bedding,
		cute_bedding,
		polka_dot_bedding,
		rainbow_bedding,
		superstar_bedding,
		winter_games_bedding,
		let_it_snow_bedding,
		marine_bedding,
		christmas_bedding,
		teddy_bear_bedding,
		circus_bedding,
		universe_bedding,
		cool_bedding,

		xmas_tree_decoration_bedroom,
		merry_christmas_decoration_bedroom,
		winter_time_decoration_bedroom,
		santa_is_here_decoration_bedroom,
		let_it_snow_decoration_bedroom,
		jolly_reindeer_decoration_bedroom,
		north_pole_decoration_bedroom,

		royal_bed,
		winter_joy_bed,
		christmas_bed,
		holiday_bed,

		snowman_dream_lamp,
		xmas_jar_lamp,
		tiffany_lamp,

	}

	/// <summary>
	/// elementIdentifier returns this member's name, not its number.
	/// </summary>
	public EnumOfIdentifiersForBedRoom element_identifier;

	public static string BED_ROOM_ACTIVE_WALL_PREFS_KEY = "BED_ROOM_ACTIVE_WALL_PREFS_KEY";
	/// <summary>
	/// Joined with no separator, e.g. "BedRoomItemCategory" + "stripes_wall" gives
	/// "BedRoomItemCategorystripes_wall"; the defaults below are built the same way.
	/// </summary>
	public static string BED_ROOM_ACTIVE_WALL_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.stripes_wall.ToString();
	
	public static string BED_ROOM_ACTIVE_SHEETS_PREFS_KEY = "BED_ROOM_ACTIVE_SHEETS_PREFS_KEY";
	public static string BED_ROOM_ACTIVE_SHEETS_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.royal_bedding.ToString();
	
	public static string BED_ROOM_ACTIVE_LAMP_PREFS_KEY = "BED_ROOM_ACTIVE_LAMP_PREFS_KEY";
	public static string BED_ROOM_ACTIVE_LAMP_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.christmas_lights_lamp.ToString();
	
	public static string BED_ROOM_ACTIVE_BED_PREFS_KEY = "BED_ROOM_ACTIVE_BED_PREFS_KEY";
	public static string BED_ROOM_ACTIVE_BED_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.frozen_bed.ToString();
	
	public static string BED_ROOM_ACTIVE_CLOSET_PREFS_KEY = "BED_ROOM_ACTIVE_CLOSET_PREFS_KEY";
	public static string BED_ROOM_ACTIVE_CLOSET_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.holiday_branch_decoration_bedroom.ToString();

	public static string BED_ROOM_ACTIVE_WINDOW_PREFS_KEY = "BED_ROOM_ACTIVE_WINDOW_PREFS_KEY";
	public static string BED_ROOM_ACTIVE_WINDOW_DEFAULT_VALUE = ItemModel.ElementCategory.BedRoomItemCategory.ToString()+ EnumOfIdentifiersForBedRoom.window_1.ToString();

	public bool SharedWallTextureElement;
	
	public override string elementCategory
	{
		get
		{
			return ItemModel.ElementCategory.BedRoomItemCategory.ToString();
		}
	}

	/// <summary>
	/// Bedroom items never report a shared carpet texture, whatever else is set in the inspector.
	/// </summary>
	protected override bool elementUsesSharedCarpetTexture
	{
		get
		{
			return false;
		}
	}
	
	public override string elementIdentifier
	{
		get
		{
			return element_identifier.ToString();
		}
	}
	
	protected override bool elementUsesSharedWallTexture
	{
		get
		{
			return SharedWallTextureElement;
		}
	}

	/// <summary>
	/// Bedroom items have a single tiling pair. With itemTextureIsPattern on, TilingX/TilingY set
	/// the repeat count per axis, default 3.
	/// </summary>
	public bool itemTextureIsPattern;
	public float TilingX = 3;
	public float TilingY = 3;

	public bool DoubleMaterialElement;
	protected override bool doubleMaterialElement
	{
		get
		{
			return DoubleMaterialElement;
		}
	}
	
	/// <summary>
	/// Base texturing runs first; this override then changes only the texture scale.
	/// </summary>
	protected override void SetElementTexture(GameObjectReferences gameObjectReference)
	{
		SetElementTextureStandard(gameObjectReference);

		Material material = null;
		// SkinnedMeshRenderer is tried before any Renderer; with neither present, material stays
		// null and tiling is skipped. Using .material gives the renderer its own instance, so
		// other objects sharing the asset keep their scale.
		if (gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>() != null)
		{
			material = gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>().material;
		}
		else if (gameObjectReference.gameObject.GetComponent<Renderer>() != null)
		{
			material = gameObjectReference.gameObject.GetComponent<Renderer>().material;
		}

		if (material != null && itemTextureIsPattern)
		{
			// Within the pattern case, the first referenced object gets TilingX/TilingY. The
			// second gets the same pair, but only when DoubleMaterialElement is on.
			if( gameObjectReference == goReferences[0] ) // gameObject ovog itema za prvi gameObject
			{
				material.mainTextureScale = new Vector2(TilingX, TilingY);
			}
			else if( doubleMaterialElement && gameObjectReference == goReferences[1])  // gameObject ovog itema za drugi gameObject
			{
				material.mainTextureScale = new Vector2(TilingX, TilingY);
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Six bedroom slots, matching the six prefs key pairs above.
	/// </summary>
	public enum ElementSubCategory
	{
		wall,
		sheets,
		lamp,
		bed,
		closet,
		window,
	}

}
