/*
 * A click shows a picture named after the clicked object with the Texture/PG_ prefix, and a
 * non-click hides it. Button clicks play a strong effect and show the touch-point item only for
 * Type1Button; any other type also hides the picture.
 */
using UnityEngine;

/// <summary>
/// 元神初判
/// </summary>
public class PanGu_ItemManager : IteManager
{
    private ShowItem showItem;

    public PanGu_ItemManager(Transform lookat) : base(lookat)
    {
        showItem = lookat.Find("Scene/touchPos/pos").GetComponent<ShowItem>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            GameManager.Instance.ShowPicPlane("Texture/PG_" + raycastHit.transform.name,true);
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty,false);
        }
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        GameManager.Instance.ShowEffectPlane(EffectType.Strong,true);

        bool show = buttonType == ButtonType.Type1Button;
        if(!show)
            GameManager.Instance.ShowPicPlane(string.Empty,show);

        showItem.Show(show);
    }
}
