/*
 * Routes the figure lesson's button and click input. A button press swaps scenes through the
 * controller, turns on the Hit objects and tip points only for Type3Button and the LookType object
 * only for Type1Button, and stores the mode in CurType. Later clicks are handled by that stored
 * mode: crying, walking to the hit point, or showing a picture.
 */
using UnityEngine;

public class MangRenMoXiang_ItemManager : IteManager
{
    private MangRenMoXiang_Contorller Contorller;

    private GameObject ClickItem;

    private GameObject LookTypeClickItem;

    private ButtonType CurType;
    public MangRenMoXiang_ItemManager(Transform lookat) : base(lookat)
    {
        Contorller = lookat.Find("Scene").GetComponent<MangRenMoXiang_Contorller>();

        ClickItem = lookat.Find("Scene/DX/Hit").gameObject;
        LookTypeClickItem = lookat.Find("Scene/DX/LookType").gameObject;

    }

    public override void OnButtonClick(ButtonType buttonType)
    {

        Contorller.OnButtonClick(buttonType);
        bool active = buttonType == ButtonType.Type3Button;
        ClickItem.SetActive(active);

        GameManager.Instance.ShowTipPoint(active);

        // OnItemClick reads this mode, so clicks are interpreted by the last button pressed.
        CurType = buttonType;
        LookTypeClickItem.SetActive(buttonType == ButtonType.Type1Button);
        

    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        switch (CurType)
        {
            case ButtonType.Type1Button:
                GameManager.Instance.ShowPicPlane(string.Empty, false);
                if(isClick)
                    Contorller.LookTypeClick();
                break;
            case ButtonType.Type2Button:
                GameManager.Instance.ShowPicPlane(string.Empty, false);
                if (isClick)
                {
                    // The hit point is passed unchanged; the mover keeps its own height and uses
                    // only x and z.
                    Contorller.Walk(raycastHit.point);
                }

                break;
            case ButtonType.Type3Button:
                if (isClick)
                {
                    // Only hit transforms that carry MangRenMoXiang_ClickItem show a picture. For
                    // example, a path "Flower" loads "Texture/Flower".
                    MangRenMoXiang_ClickItem picItem = raycastHit.transform.GetComponent<MangRenMoXiang_ClickItem>();
                    if (picItem)
                    {
                        GameManager.Instance.ShowPicPlane("Texture/" + picItem.ClickItemPicPath, true);
                    }

                  
                }
                else
                {
                    // When isClick is false in this mode, the picture is hidden again.
                    GameManager.Instance.ShowPicPlane(string.Empty, false);
                }

                break;
        }
    }
}
