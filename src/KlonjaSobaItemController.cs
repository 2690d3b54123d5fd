/*
 * Applies the bathroom's selected wall item and tiles item to three mesh renderers each time the
 * component is enabled. Each setter reads an active item from BathRoomItemController and resets
 * its material tint to white. It then loads a texture from Resources by a path built from that
 * item, sets the tiling, and tints from the shared palette only when the item is colourable. The
 * wall-tile and floor-tile renderers use the same tiles item with different tiling pairs.
 */
using UnityEngine;

public class KlonjaSobaItemController : MonoBehaviour {

	public static KlonjaSobaItemController klonjaSobaItemController;

	public GameObject hoklica;
	public MeshRenderer plociceZidMeshRenderrer;
	public MeshRenderer plocicePodMeshRenderre;
	public MeshRenderer zidoviMeshRenderre;
	public GameObject VrataWc;

	void OnEnable()
	{
		SetMaterials();
	}
	void SetMaterials()
	{
		SetWallMaterial();
		SetTilesWallMaterial();
		SetTilesFloorMaterial();
	}



	void SetWallMaterial()
	{
		BathRoomItemsModel model= (BathRoomItemsModel)BathRoomItemController.selectedItem_Wall.activeItem;
	    // Resetting to white first keeps a non-colourable item from inheriting the previous item's
	    // tint; reading .material gives this renderer its own material instance.
	    zidoviMeshRenderre.material.color = new Color(1,1,1);
		// If no texture exists at this path, Resources.Load returns null and the cast yields null.
		zidoviMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/WallSharedTextures/" + model.element_identifier) as Texture2D);
		zidoviMeshRenderre.material.mainTextureScale = new Vector2(model.TilingX, model.TilingY);
		if(model.ColorableObject){
			zidoviMeshRenderre.material.color = ItemModel.colourPaletteStatic[model.GetElementColorIndex()];
		}
	}

	void SetTilesWallMaterial()
	{
			BathRoomItemsModel model= (BathRoomItemsModel)BathRoomItemController.selectedItem_Tiles.activeItem;
		plociceZidMeshRenderrer.material.color = new Color(1,1,1);
		plociceZidMeshRenderrer.material.SetTexture("_MainTex", Resources.Load("ItemTextures/"+ model.elementCategory+"/"+ model.getElementSubCategory() + "/" + model.elementIdentifier) as Texture2D);
		plociceZidMeshRenderrer.material.mainTextureScale = new Vector2(model.TilingX, model.TilingY);
		if(model.ColorableObject){
			plociceZidMeshRenderrer.material.color = ItemModel.colourPaletteStatic[model.GetElementColorIndex()];
		}
	}


	void SetTilesFloorMaterial()
	{
		BathRoomItemsModel model= (BathRoomItemsModel)BathRoomItemController.selectedItem_Tiles.activeItem;
		
		plocicePodMeshRenderre.material.color = new Color(1,1,1);
		plocicePodMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/"+ model.elementCategory+"/"+ model.getElementSubCategory() + "/" + model.elementIdentifier) as Texture2D);
		// TilingX2/TilingY2 let the same tile texture repeat at a different density on the floor
		// than on the wall (TilingX/TilingY).
		plocicePodMeshRenderre.material.mainTextureScale = new Vector2(model.TilingX2, model.TilingY2);
		if(model.ColorableObject){
			plocicePodMeshRenderre.material.color = ItemModel.colourPaletteStatic[model.GetElementColorIndex()];
		}
	}

}
