/*
 * Describes one bathroom customization item set up in the inspector. The enum member chosen in
 * element_identifier becomes its identifier string, the category string is fixed, and inspector
 * flags drive the shared-texture and double-material properties that the ItemModel base reads.
 * Static key and default pairs name the saved choice for each of five slots, and each default is
 * the category name joined directly to an enum member name. SetElementTexture runs the base
 * texturing first. For patterned items it then sets the tiling scale on the first object's
 * material, and on the second and third for double-material items.
 */
using System;
using UnityEngine;

[Serializable]
public class BathRoomItemsModel : ItemModel
{
	/// <summary>
	/// elementIdentifier and the default values use member names through ToString, so renaming a
	/// member changes every identifier string built from it.
	/// </summary>
	public enum EnumOfIdentifiersForBathRoomRoom
	{
		NoneSelected =0,
		stripes_wall =1,
		green_forest_wall =2,
		jolly_wall =3,
		snowman_wall =4,
		christmas_time_wall =5,

		ambiental_bathroom_tiles=6,
		cartoon_bathroom_tiles=7,
		round_bathroom_tiles=8,

		cute_rug=9,
		gifting_time_rug=10,
		cool_rug=11,
		cheerfull_star_rug=12,

		wooden_set=13,
		basket_set=14,
		candy_set=15,
		xmas_barrel_tub=16,
		santas_tab=17,

		/// <summary>
		/// No explicit value from here on: reindeer_wall becomes 18, starry_night_wall 19, and so
		/// on. Inserting a member above any of these shifts every later number.
		/// </summary>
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

		holiday_bathroom_tiles,
		winter_bathroom_tiles,
		maze_bathroom_tiles,
		mosaic_bathroom_tiles,
		nature_bathroom_tiles,
		xmas_bathroom_tiles,
		winter_magic_bathroom_tiles,
		jolly_bathroom_tiles,
		santa_suprise_bathroom_tiles,
		target_bathroom_tiles,
		reindeer_bathroom_tiles,
		abstract_bathroom_tiles,
		marry_xmas_bathroom_tiles,
		notused10,
		candy_bathroom_tiles,
		notused11,
		oriental_bathroom_tiles,
		notused12,
		square_bathroom_tiles,
		notused13,
		lovely_bathroom_tiles,
		notused14,

		oriental_rug,
		retro_rug,
		waves_rug,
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
		not_used9,
		jolly_rug,
		eskimo_rug,
		not_used10,

		elvish_set,
		icy_cet,
		lego_set,
		santas_set,
		snowman_set,

		chimney_tab,
		candy_tab,
		elvish_tab,
		frozen_tab,
		icy_tab,
		winter_joy_tab,
		basket_tub,
		let_it_snow_tab,
		snowman_tab,
		sparkling_tab,
	}

	/// <summary>
	/// Set in the inspector; elementIdentifier returns this member's name, not its number.
	/// </summary>
	public EnumOfIdentifiersForBathRoomRoom element_identifier;

	public static string BATH_ROOM_ACTIVE_WALL_PREFS_KEY = "BATH_ROOM_ACTIVE_WALL_PREFS_KEY";
	/// <summary>
	/// Joined with no separator, e.g. "BathRoomItemCategory" + "stripes_wall" gives
	/// "BathRoomItemCategorystripes_wall"; the other defaults below follow the same pattern.
	/// </summary>
	public static string BATH_ROOM_ACTIVE_WALL_DEFAULT_VALUE = ItemModel.ElementCategory.BathRoomItemCategory.ToString() + EnumOfIdentifiersForBathRoomRoom.stripes_wall.ToString() ;
	
	public static string BATH_ROOM_ACTIVE_TILES_PREFS_KEY = "BATH_ROOM_ACTIVE_TILES_PREFS_KEY";
	public static string BATH_ROOM_ACTIVE_TILES_DEFAULT_VALUE = ItemModel.ElementCategory.BathRoomItemCategory.ToString()+ EnumOfIdentifiersForBathRoomRoom.ambiental_bathroom_tiles.ToString();
	
	public static string BATH_ROOM_ACTIVE_CARPET_PREFS_KEY = "BATH_ROOM_ACTIVE_CARPET_PREFS_KEY";
	public static string BATH_ROOM_ACTIVE_CARPET_DEFAULT_VALUE = ItemModel.ElementCategory.BathRoomItemCategory.ToString() + EnumOfIdentifiersForBathRoomRoom.cute_rug.ToString();
	
	public static string BATH_ROOM_ACTIVE_MIRROR_PREFS_KEY = "BATH_ROOM_ACTIVE_MIRROR_PREFS_KEY";
	public static string BATH_ROOM_ACTIVE_MIRROR_DEFAULT_VALUE = ItemModel.ElementCategory.BathRoomItemCategory.ToString()+ EnumOfIdentifiersForBathRoomRoom.basket_set.ToString();
	
	public static string BATH_ROOM_ACTIVE_BATH_TAB_PREFS_KEY = "BATH_ROOM_ACTIVE_BATH_TAB_PREFS_KEY";
	public static string BATH_ROOM_ACTIVE_BATH_TAB_DEFAULT_VALUE = ItemModel.ElementCategory.BathRoomItemCategory.ToString()+ EnumOfIdentifiersForBathRoomRoom.basket_tub.ToString();
	
	/// <summary>
	/// Inspector flags passed to the base class through the elementUsesSharedWallTexture and
	/// elementUsesSharedCarpetTexture overrides below.
	/// </summary>
	public bool SharedWallTextureElement;
	public bool SharedCarpetTexture;
	
	public override string elementCategory
	{
		get
		{
			return ItemModel.ElementCategory.BathRoomItemCategory.ToString();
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
	
	protected override bool elementUsesSharedCarpetTexture
	{
		get
		{
			return SharedCarpetTexture;
		}
	}

	/// <summary>
	/// When itemTextureIsPattern is set, TilingX/TilingY become the texture repeat on the first
	/// referenced object; the default 3 repeats the texture three times along each axis.
	/// </summary>
	public bool itemTextureIsPattern;
	public float TilingX = 3;
	public float TilingY = 3;

	/// <summary>
	/// TilingX2/TilingY2 are used only when DoubleMaterialElement is on, and then for the second
	/// and third referenced objects.
	/// </summary>
	public bool DoubleMaterialElement;
	public float TilingX2 = 3;
	public float TilingY2 = 3;
	protected override bool doubleMaterialElement
	{
		get
		{
			return DoubleMaterialElement;
		}
	}

	
	/// <summary>
	/// SetElementTextureStandard runs first so the base texture is in place; the rest of this
	/// method only adjusts tiling on top of it.
	/// </summary>
	protected override void SetElementTexture(GameObjectReferences gameObjectReference)
	{
		SetElementTextureStandard(gameObjectReference);
		
		// SkinnedMeshRenderer is checked before any Renderer, and an object with neither leaves
		// material null and gets no tiling change. Reading .material gives this renderer its own
		// material instance, so changing the scale here leaves the shared asset as it is.
		Material material = null;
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
			// Which tiling pair applies depends on which goReferences entry this call is for; a
			// reference matching none of the checked entries gets no tiling change here.
			if( gameObjectReference == goReferences[0] ) // gameObject ovog itema za prvi gameObject
			{
				material.mainTextureScale = new Vector2(TilingX, TilingY);
			}
			else if( doubleMaterialElement && gameObjectReference == goReferences[1])  // gameObject ovog itema za drugi gameObject
			{
				material.mainTextureScale = new Vector2(TilingX2, TilingY2);
			}
			else if( doubleMaterialElement && gameObjectReference == goReferences[2])
			{
				material.mainTextureScale = new Vector2(TilingX2, TilingY2);
			}
		}
		

	}
	
	/// <summary>
	/// Names of the bathroom slots, one for each prefs key pair above.
	/// </summary>
	public enum ElementSubCategory
	{
		wall,
		tiles,
		carpet,
		mirror,
		bath_tab,
	}
}
