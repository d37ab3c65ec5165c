/*
 * Finds the items under Item. A button click shows only the matching item. A raycast click on an
 * item opens the picture panel with a texture path chosen by that item's ButtonType, Type1Button
 * to Type5Button. A non-click event closes the panel.
 */
using UnityEngine;
using Common;
public class BingQi_ItemManager : IteManager
{
    private BingQi_Item[] items;
    /// <summary>
    /// The Item child must exist, or the constructor fails.
    /// </summary>
    public BingQi_ItemManager(Transform lookat) : base(lookat)
    {
        items = lookat.Find("Item").GetComponentsInChildren<BingQi_Item>();
    }

    /// <summary>
    /// Visibility is set for every item, so exactly the matching items are shown.
    /// </summary>
    public override void OnButtonClick(ButtonType buttonType)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].ShowItem(buttonType == items[i].ButtonType);
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            BingQi_Item item = raycastHit.transform.GetComponentInParent<BingQi_Item>();
            // A hit without a BingQi_Item parent leaves the panel as it is.
            if (item)
            {
                string texturepath = string.Empty;
                switch (item.ButtonType)
                {
                    case ButtonType.Type1Button:
                        texturepath = "Texture/BingQi_Dao";
                        break;
                    case ButtonType.Type2Button:
                        texturepath = "Texture/BingQi_Qiang";
                        break;
                    case ButtonType.Type3Button:
                        texturepath = "Texture/BingQi_Jian";
                        break;

                    case ButtonType.Type4Button:
                        texturepath = "Texture/BingQi_Chui";
                        break;

                    case ButtonType.Type5Button:
                        texturepath = "Texture/BingQi_Yue";
                        break;
                    // Any other type leaves the path empty, but the panel is still asked to show.
                    default:
                        break;
                }

                GameManager.Instance.ShowPicPlane(texturepath, true);
            }
        }
        else
        {
            // A non-click event closes the picture panel.
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }


    }
}
