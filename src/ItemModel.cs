/*
 * Describes one purchasable, colourable room item: its inspector settings, the GameObjects that
 * show it, and its saved progress. State, price, colour index and a new-unlock flag are kept in
 * PlayerPrefs under keys built from the category and identifier that subclasses supply. Each read
 * falls back to the inspector value when nothing has been stored. SetGameObjectActive drives
 * display: on activation it loads textures for each object, then applies the saved palette colour,
 * then shows the objects. Textures and colouring masks come from Resources.Load paths chosen by
 * the shared wall, shared carpet and sub category settings.
 */
using UnityEngine;
using System;

public abstract class ItemModel
{

	/// <summary>
	/// Subclasses use the ToString of one member as elementCategory, so the member name becomes
	/// part of every PlayerPrefs key and texture folder path.
	/// </summary>
	public enum ElementCategory{
		MainModelItemCategory,
		LivingRoomItemCategory,
		KitchenItemCategory,
		BathRoomItemCategory,
		BedRoomItemCategory
	}
	/// <summary>
	/// States are saved to PlayerPrefs as their integer value, so inserting or reordering members
	/// changes the meaning of states already saved.
	/// </summary>
	public enum ElementState{
		ElementOwned,
		ElementInSale,
		ElementUnlocksOnChristmas,
		ElementUnlocksOnNewYear,
		ElementUnlocksAtLevel,
		ElementUnlocksAtLevelInSet,
		ElementUnlocksWithDailyBonus_day5,
		ElementUnlocksWithChest1,
		ElementUnlocksWithChest2,
		ElementUnlocksWithDailyBonus_day10,
		ElementUnlocksWithDailyBonus_day15,
		ElementUnlocksWithDailyBonus_day20,
		ElementUnlocksWithDailyBonus_day25,
		ElementUnlocksWithDailyBonus_day30,
	}
	
	[HideInInspector]
	public string elementName;
	public bool ColorableObject;
	/// <summary>
	/// Shared by every item. ColourElement indexes it directly, so it must be assigned and hold an
	/// entry for every colour index used, or the lookup throws.
	/// </summary>
	public static UnityEngine.Color[] colourPaletteStatic;
	/// <summary>
	/// Colour index returned by GetElementColorIndex when no index has been saved for this item.
	/// </summary>
	public int defaultColourIndex;
	/// <summary>
	/// Inspector default, returned by GetElementCurrentState until SetElementState saves a state.
	/// </summary>
	public ElementState elementState;
	public int elementPriceInCoins=100;

	
		/// <summary>
		/// One displayed object of the item; textureChangable makes SetGameObjectActive load
		/// textures onto it on activation.
		/// </summary>
		[System.Serializable]
		public class GameObjectReferences
		{
			public GameObject gameObject;
			public bool textureChangable;
		}

	/// <summary>
	/// Index 0 is the object ColourElement always colours. Double-material items also colour index
	/// 1, and index 2 when there are exactly three entries.
	/// </summary>
	public GameObjectReferences[] goReferences;
	public int unlocksAtLevel;
	public int itemName_xmlNumber;
	
	/// <summary>
	/// Matches the name of the zero member of each subclass identifier enum.
	/// </summary>
	public static string selectedNoneKey = "NoneSelected";
	/// <summary>
	/// Folder between category and identifier in non-shared texture paths. It is null until
	/// setElementSubCategory runs, and a null value concatenates as empty, leaving an empty folder
	/// segment in the path.
	/// </summary>
	protected string elementSubCategory;
	public void setElementSubCategory(string subCategory){
		elementSubCategory = subCategory;
	}
	public string getElementSubCategory(){
		return elementSubCategory;
	}
	
	
	public abstract string elementIdentifier {get;}
	public abstract string elementCategory {get;}
	protected abstract bool elementUsesSharedWallTexture { get; }
	protected abstract bool elementUsesSharedCarpetTexture { get; }
	protected abstract bool doubleMaterialElement { get; }
	
	
	/// <summary>
	/// Keys join a prefix to GetUniqueElementIdentifier. For the kitchen item stripes_wall the
	/// colour key is color_indexKitchenItemCategorystripes_wall, so each category and identifier
	/// pair keeps its own values.
	/// </summary>
	private string returnColorIndexPrefsKey(){
		return "color_index"+ GetUniqueElementIdentifier();
	}
	
	private string returnElementStatePrefsKey(){
		return "element_state"+ GetUniqueElementIdentifier();
	}
	private string returnNewUnlockedItemPrefsKey(){
		return "element_new_unlocked"+ GetUniqueElementIdentifier();
	}
	/// <summary>
	/// Built from the identifier alone, without the category, so items with the same identifier in
	/// different categories read and write one stored price.
	/// </summary>
	private string returnElementPriceKey(){
		return elementIdentifier+"_item_price";
	}
	
	
	public void SetElementState(ElementState newState){
		PlayerPrefs.SetInt(returnElementStatePrefsKey(),(int)newState);
	}
	/// <summary>
	/// Returns the saved state, or the inspector elementState when nothing has been saved.
	/// </summary>
	public ElementState GetElementCurrentState(){
		return (ElementState)PlayerPrefs.GetInt(returnElementStatePrefsKey(),(int)elementState);
	}
	
	/// <summary>
	/// Category name followed directly by identifier, with no separator; the active-item default
	/// values in the subclasses use the same form.
	/// </summary>
	public string GetUniqueElementIdentifier(){
		return elementCategory+elementIdentifier;
	}
	
	/// <summary>
	/// True only when the key exists and holds a non-zero value; a missing key counts as not new.
	/// </summary>
	public bool isThisNewUnlockedElement(){
		if(PlayerPrefs.HasKey(returnNewUnlockedItemPrefsKey()) == false) return false;
		if(PlayerPrefs.GetInt(returnNewUnlockedItemPrefsKey())==0) return false;
		return true;
	}
	
	/// <summary>
	/// Stores the flag as 1 or 0, the form isThisNewUnlockedElement reads.
	/// </summary>
	public void SetAsNewUnlockedElement(bool newUnlocked){
		int newIntValue = 0;
		
		if(newUnlocked) newIntValue = 1;
		
		PlayerPrefs.SetInt(returnNewUnlockedItemPrefsKey(),newIntValue);
	}
	
	public void SetElementPrice(int numOfCoins){
		PlayerPrefs.SetInt(returnElementPriceKey(),numOfCoins);
	}
	
	/// <summary>
	/// A saved price wins; elementPriceInCoins is returned only when none has been stored.
	/// </summary>
	public int getElementPrice(){
		return PlayerPrefs.GetInt(returnElementPriceKey(),elementPriceInCoins);
	}
	
	
	public void SetElementColorIndex(int colorIndex){
		PlayerPrefs.SetInt(returnColorIndexPrefsKey(),colorIndex);
	}
	public int GetElementColorIndex(){
		return PlayerPrefs.GetInt(returnColorIndexPrefsKey(),defaultColourIndex);
	}
	
	/// <summary>
	/// Null entries are skipped. On activation, texturing runs before colouring because texturing
	/// resets the tint to white, and colouring must come afterwards to leave the saved palette
	/// colour. The object is shown last. On deactivation the objects are only hidden, and nothing
	/// is loaded or saved.
	/// </summary>
	public void SetGameObjectActive(bool active){
		for(int i=0;i<goReferences.Length;i++){
			if(goReferences[i].gameObject!=null){

				if(goReferences[i].textureChangable && active == true){
					SetElementTexture( goReferences[i] );
				}

				if(ColorableObject && active == true){
					ColourElement(GetElementColorIndex());
				}

				goReferences[i].gameObject.SetActive ( active ) ;
			}
		}
	}
	/// <summary>
	/// Takes the material from a SkinnedMeshRenderer if there is one, otherwise from any Renderer,
	/// and does nothing when neither exists.
	/// </summary>
	protected void SetElementTextureStandard( GameObjectReferences gameObjectReference){
		Material materialForTexturing = null;
		if(gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
			materialForTexturing = gameObjectReference.gameObject.GetComponent<SkinnedMeshRenderer>().material;
		else if(gameObjectReference.gameObject.GetComponent<Renderer>()!=null)
			materialForTexturing = gameObjectReference.gameObject.GetComponent<Renderer>().material;

		if(materialForTexturing!=null){
			// Legacy Diffuse materials are only tinted white and get no mask. Other shaders have
			// _NewColor reset to white and the colouring mask loaded.
			if(materialForTexturing.shader.name .Equals( "Legacy Shaders/Diffuse")){
				materialForTexturing.color = new Color(1,1,1);
			}else{
				materialForTexturing.SetColor("_NewColor",new Color(1,1,1));
				if(elementUsesSharedWallTexture){
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/WallSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
				}else if(elementUsesSharedCarpetTexture){
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/CarpetSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
				}else{
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/"+elementCategory+"/"+elementSubCategory+"/"+elementIdentifier+"_mask") as Texture2D);
				}
			}

			// The shared wall flag is checked before the shared carpet flag, so an item with both
			// set uses the wall folder. Otherwise the path is ItemTextures/category/sub
			// category/identifier, for example ItemTextures/KitchenItemCategory/wall/stripes_wall.
			// A missing asset loads as null and then clears the slot.
			if(elementUsesSharedWallTexture){
				materialForTexturing.SetTexture("_MainTex", Resources.Load("ItemTextures/WallSharedTextures/"+elementIdentifier) as Texture2D);
			}else if(elementUsesSharedCarpetTexture){
				materialForTexturing.SetTexture("_MainTex", Resources.Load("ItemTextures/CarpetSharedTextures/"+elementIdentifier) as Texture2D);
			}else{
				materialForTexturing.SetTexture("_MainTex", Resources.Load("ItemTextures/"+elementCategory+"/"+elementSubCategory+"/"+elementIdentifier) as Texture2D);
			}
		}
	}
	/// <summary>
	/// Public entry that always runs the base texturing. It skips any subclass override of
	/// SetElementTexture, and with it any tiling that override adds.
	/// </summary>
	public void SetElementTextureStandardExternal( GameObjectReferences gameObjectReference){
		SetElementTextureStandard(gameObjectReference);
	}

	/// <summary>
	/// Per-object texturing hook called by SetGameObjectActive; subclasses override it to add steps
	/// after the standard loading.
	/// </summary>
	protected virtual void SetElementTexture( GameObjectReferences gameObjectReference){
		SetElementTextureStandard(gameObjectReference);
	}
	/// <summary>
	/// Uses the same split as texturing: Diffuse materials get the palette colour directly, and
	/// other shaders get the mask plus _NewColor. colorIndex must be a valid palette index. The
	/// index is saved at the end even when no renderer was found.
	/// </summary>
	public void ColourElement(int colorIndex){
		Material materialForTexturing = null;
		if(goReferences[0].gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
			materialForTexturing = goReferences[0].gameObject.GetComponent<SkinnedMeshRenderer>().material;
		else if(goReferences[0].gameObject.GetComponent<Renderer>()!=null)
			materialForTexturing = goReferences[0].gameObject.GetComponent<Renderer>().material;

		if(materialForTexturing!=null){
			if(materialForTexturing.shader.name .Equals( "Legacy Shaders/Diffuse")){
				materialForTexturing.color = ItemModel.colourPaletteStatic[colorIndex];
			}else{
				// As in texturing, shared wall and carpet items take their mask from the shared
				// folders.
				if(elementUsesSharedWallTexture){
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/WallSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
				}else if(elementUsesSharedCarpetTexture){
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/CarpetSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
				}else{
					materialForTexturing.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/"+elementCategory+"/"+elementSubCategory+"/"+elementIdentifier+"_mask") as Texture2D);
				}
				materialForTexturing.SetColor("_NewColor",ItemModel.colourPaletteStatic[colorIndex]);
			}
		}
		if(doubleMaterialElement){
			Material materialForTexturingSecond = null;
			if(goReferences[1].gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
				materialForTexturingSecond = goReferences[1].gameObject.GetComponent<SkinnedMeshRenderer>().material;
			else if(goReferences[1].gameObject.GetComponent<Renderer>()!=null)
				materialForTexturingSecond = goReferences[1].gameObject.GetComponent<Renderer>().material;

			if(materialForTexturingSecond !=null){
				if(materialForTexturingSecond.shader.name .Equals( "Legacy Shaders/Diffuse")){
					materialForTexturingSecond.color = ItemModel.colourPaletteStatic[colorIndex];
				}else{
					if(elementUsesSharedWallTexture){
						materialForTexturingSecond.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/WallSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
					}else if(elementUsesSharedCarpetTexture){
						materialForTexturingSecond.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/CarpetSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
					}else{
						materialForTexturingSecond.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/"+elementCategory+"/"+elementSubCategory+"/"+elementIdentifier+"_mask") as Texture2D);
					}
					materialForTexturingSecond.SetColor("_NewColor",ItemModel.colourPaletteStatic[colorIndex]);
				}
			}
			
			// The third object is coloured only when the array has exactly three entries.
			if(goReferences.Length == 3){
				Material materialForTexturingThird = null;
				if(goReferences[2].gameObject.GetComponent<SkinnedMeshRenderer>()!=null)
					materialForTexturingThird = goReferences[2].gameObject.GetComponent<SkinnedMeshRenderer>().material;
				else if(goReferences[2].gameObject.GetComponent<Renderer>()!=null)
					materialForTexturingThird = goReferences[2].gameObject.GetComponent<Renderer>().material;

				if(materialForTexturingThird !=null){
					if(materialForTexturingThird.shader.name .Equals( "Legacy Shaders/Diffuse")){
						materialForTexturingThird.color = ItemModel.colourPaletteStatic[colorIndex];
					}else{
						if(elementUsesSharedWallTexture){
							materialForTexturingThird.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/WallSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
						}else if(elementUsesSharedCarpetTexture){
							materialForTexturingThird.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/CarpetSharedTextures/"+elementIdentifier+"_mask") as Texture2D);
						}else{
							materialForTexturingThird.SetTexture("_ColorifyMaskTex", Resources.Load("ItemTextures/"+elementCategory+"/"+elementSubCategory+"/"+elementIdentifier+"_mask") as Texture2D);
						}
						materialForTexturingThird.SetColor("_NewColor",ItemModel.colourPaletteStatic[colorIndex]);
					}
				}
			}
		}
		// Saved last, so the next activation through SetGameObjectActive reapplies this index.
		SetElementColorIndex(colorIndex);
	}
}
