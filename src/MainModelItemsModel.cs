using System;
using UnityEngine;

/// <summary>
/// A part the pet wears: an identifier from the dress-up lists, plus the flags the dress-up room
/// reads to keep hats, glasses, costumes and outfits apart.
/// </summary>
[Serializable]
public class MainModelItemsModel : ItemModel
{
	public enum ElementSubCategory
	{
		eyes,
		hat,
		beard,
		glasses,
		costumes,
		mittens,
		outfit,
	}

	/// <summary>
	/// The identifier name is used in texture paths, text keys and prefs keys, and entries
	/// serialize by position, so new ones go at the end.
	/// </summary>
	public enum EnumOfIdentifiersForMainModelParts
	{
		NoneSelected,
		classic_eyes,
		starry_eyes,
		SquareGlasses,
		visor_glasses,
		reindeer_costume,
		classic_mittens,
		default_outfit,
		sweet_outfit,
		busyBug_outfit,
		cheerfull_outfit,
	}

	public EnumOfIdentifiersForMainModelParts element_identifier;

	/// <summary>
	/// Glasses that cannot be worn with a hat: choosing them resets the hat, and choosing a hat
	/// resets them.
	/// </summary>
	public bool glassesThatDeactivateHat;
	/// <summary>
	/// The outfit worn when no costume is on; its name text has a key per pet size.
	/// </summary>
	public bool DefaultOutfitException;

	/// <summary>
	/// Each default has the form of GetUniqueElementIdentifier, category name plus identifier
	/// name; the parts that can be left off default to NoneSelected.
	/// </summary>
	public static string MAIN_MODEL_ACTIVE_EYES_PREFS_KEY = "MAIN_MODEL_ACTIVE_EYES_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_EYES_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.classic_eyes.ToString();
	public static string MAIN_MODEL_ACTIVE_HAT_PREFS_KEY = "MAIN_MODEL_ACTIVE_HAT_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_HAT_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.NoneSelected.ToString();
	public static string MAIN_MODEL_ACTIVE_BEARD_PREFS_KEY = "MAIN_MODEL_ACTIVE_BEARD_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_BEARD_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.NoneSelected.ToString();
	public static string MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY = "MAIN_MODEL_ACTIVE_GLASSES_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_GLASSES_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.NoneSelected.ToString();
	public static string MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY = "MAIN_MODEL_ACTIVE_COSTUMES_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_COSTUMES_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.NoneSelected.ToString();
	public static string MAIN_MODEL_ACTIVE_MITTENS_PREFS_KEY = "MAIN_MODEL_ACTIVE_MITTENS_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_MITTENS_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.NoneSelected.ToString();
	public static string MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY = "MAIN_MODEL_ACTIVE_OUTFIT_PREFS_KEY";
	public static string MAIN_MODEL_ACTIVE_OUTFIT_DEFAULT_VALUE = ItemModel.ElementCategory.MainModelItemCategory.ToString() + EnumOfIdentifiersForMainModelParts.default_outfit.ToString();

	/// <summary>
	/// Worn parts take their textures from their own folder and colour a single material.
	/// </summary>
	public override string elementCategory {get{ return ItemModel.ElementCategory.MainModelItemCategory.ToString();}}
	public override string elementIdentifier {get{ return element_identifier.ToString();}}
	protected override bool elementUsesSharedWallTexture { get{ return false; } }
	protected override bool elementUsesSharedCarpetTexture { get{ return false; } }
	protected override bool doubleMaterialElement { get{ return false; } }
}
