/*
 * Prepares the tooth-brushing bathroom background each time it is enabled. It stretches the
 * mirror's middle piece to match the screen aspect ratio. It then copies the currently selected
 * wall and tile items onto two renderers: texture, tiling, and optional palette colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiPozadinePranjeZuba : MonoBehaviour
{

    public MeshRenderer zidoviMeshRenderre;
    public MeshRenderer plociceMeshRenderre;
    public GameObject sredinaOgledalo;

    public Sprite sprite;

    void OnEnable()
    {
        PodesiOgledalo();
        SetWallMaterial();
        SetTilesMaterial();
    }


    void PodesiOgledalo()
    {
        float rez = (((float)Screen.width) / ((float)Screen.height));

        // Linear in the aspect ratio: 16:9 gives 1.778*27.71-12.98 ≈ 36.28 and 4:3 gives about
        // 23.97 as the x scale.
        float ugao = rez * 27.712765f - 12.984574f;

        sredinaOgledalo.transform.localScale = new Vector3(ugao, 1.0f, 1.0f);
      
    }

    void SetWallMaterial()
    {
        // With no wall item selected, the material is left as it was.
        if (BathRoomItemController.selectedItem_Wall != null)
        {
            BathRoomItemsModel selectedItem = (BathRoomItemsModel)BathRoomItemController.selectedItem_Wall.activeItem;

            // Resets to white first, so a non-colourable item does not keep the tint of an earlier
            // colourable one.
            zidoviMeshRenderre.material.color = new Color(1, 1, 1);
            // Wall textures load by identifier from one shared folder, while tile textures below
            // use a category/subcategory/identifier path.
            zidoviMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/WallSharedTextures/" + selectedItem.element_identifier) as Texture2D);
            zidoviMeshRenderre.material.mainTextureScale = new Vector2(selectedItem.TilingX, selectedItem.TilingY);

            if (selectedItem.ColorableObject)
            {
                zidoviMeshRenderre.material.color = ItemModel.colourPaletteStatic[selectedItem.GetElementColorIndex()];
            }
        }
    }

    void SetTilesMaterial()
    {
        if (BathRoomItemController.selectedItem_Tiles != null)
        {
            BathRoomItemsModel selectedItem2 = (BathRoomItemsModel)BathRoomItemController.selectedItem_Tiles.activeItem;

            // Same white reset as for the walls, then a tint only when the tile item is
            // colourable.
            plociceMeshRenderre.material.color = new Color(1, 1, 1);
            plociceMeshRenderre.material.SetTexture("_MainTex", Resources.Load("ItemTextures/" + selectedItem2.elementCategory + "/" + selectedItem2.getElementSubCategory() + "/" + selectedItem2.elementIdentifier) as Texture2D);
            plociceMeshRenderre.material.mainTextureScale = new Vector2(selectedItem2.TilingX, selectedItem2.TilingY);

            if (selectedItem2.ColorableObject)
            {
                plociceMeshRenderre.material.color = ItemModel.colourPaletteStatic[selectedItem2.GetElementColorIndex()];
            }
        }
    }

  
}
