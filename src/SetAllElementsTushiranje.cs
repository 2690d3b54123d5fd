/*
 * Each time the object is enabled, applies the bathroom choices held in BathRoomItemController's
 * static selected items: the wall texture and tint, the floor tile texture and tint, and which
 * bathtub object is visible. Each step reads its item as a BathRoomItemsModel. When a selection is
 * null, that step does nothing and the scene keeps its previous look for it.
 */
using UnityEngine;

public class SetAllElementsTushiranje : MonoBehaviour
{
    [System.Serializable]
    public class TushiranjeKade
    {
        public string ime;
        public GameObject objekatKada;
        public BathRoomItemsModel.EnumOfIdentifiersForBathRoomRoom Element_Identifier;
    }

    public MeshRenderer plocicePodMeshRenderre;
    public MeshRenderer zidoviMeshRenderre;

    /// <summary>
    /// One entry per bathtub object in the scene. SetBathTubes shows the entries whose
    /// Element_Identifier matches the selected bathtub.
    /// </summary>
    public TushiranjeKade[] kade;

    void OnEnable()
    {
        SetMaterials();
    }
    void SetMaterials()
    {
        SetWallMaterial();
        SetTilesFloorMaterial();
        SetBathTubes();
    }
    void SetBathTubes()
    {
        // Every entry is set: matching ones are shown and all others are hidden. If none match,
        // all bathtubs are hidden.
        if(BathRoomItemController.selectedItem_BathTab != null)
        {
            var model = (BathRoomItemsModel)BathRoomItemController.selectedItem_BathTab.activeItem;
            for (int i = 0; i < kade.Length; i++)
            {
                if(kade[i].Element_Identifier == model.element_identifier)
                {
                    kade[i].objekatKada.SetActive(true);
                }
                else
                {
                    kade[i].objekatKada.SetActive(false);
                }
            }
        }
    }
    void SetWallMaterial()
    {
        if (BathRoomItemController.selectedItem_Wall != null)
        {
            var model = (BathRoomItemsModel)BathRoomItemController.selectedItem_Wall.activeItem;
            

            // Reset to white first, so a non-colourable item shows its texture untinted instead of
            // keeping the previous item's colour.
            zidoviMeshRenderre.material.color = new Color(1.0f, 1.0f, 1.0f);

            // Wall textures come from one shared Resources folder and are looked up by the
            // identifier alone.
            zidoviMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/WallSharedTextures/" + model.element_identifier) as Texture2D);
            zidoviMeshRenderre.material.mainTextureScale = new Vector2(model.TilingX, model.TilingY);

            if(model.ColorableObject)
            {
                zidoviMeshRenderre.material.color = ItemModel.colourPaletteStatic[model.GetElementColorIndex()];
            }

        }
    }

    void SetTilesFloorMaterial()
    {
        if (BathRoomItemController.selectedItem_Tiles != null)
        {
            var model = (BathRoomItemsModel)BathRoomItemController.selectedItem_Tiles.activeItem;

            plocicePodMeshRenderre.material.color = new Color(1.0f, 1.0f, 1.0f);
            // Floor textures are looked up by category, subcategory and identifier, one folder
            // level each.
            plocicePodMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/" + model.elementCategory + "/" + model.getElementSubCategory() + "/" + model.elementIdentifier) as Texture2D);
            plocicePodMeshRenderre.material.mainTextureScale = new Vector2(model.TilingX, model.TilingY);
            if (model.ColorableObject)
            {
                plocicePodMeshRenderre.material.color = ItemModel.colourPaletteStatic[model.GetElementColorIndex()];
            }
        }
    }
}
