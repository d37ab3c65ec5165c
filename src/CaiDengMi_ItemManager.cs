/*
 * Runs the two-step riddle flow: a button shows only its lantern, a first click on it asks the
 * question, and a later click reveals the answer. Every button event clears CanClick, and only a
 * None button sets it; the riddle panel sends that None click after the question audio ends.
 */
using UnityEngine;

/*
 * 猜灯谜  方法类
 *
 */

public class CaiDengMi_ItemManager : IteManager
{
    private CaiDengMi_Item[] showItems;

    private bool CanClick;
    public CaiDengMi_ItemManager(Transform lookat) : base(lookat)
    {
        showItems = lookat.GetComponentsInChildren<CaiDengMi_Item>();
        GameManager.Instance.HidHelperCallBack += HidHelperCallBack;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        CanClick = false;
        if (buttonType != ButtonType.None)
        {
            foreach (CaiDengMi_Item item in showItems)
            {
                if (item.ItemType == buttonType)
                {
                    item.Show(true);
                    InitTarget(item.helperPos);
                }
                else
                {
                    item.Show(false);
                }
            }
            // When a new lantern is shown, the picture panel is switched off with an empty path.
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
        else
        {
            CanClick = true;
        }
    }

    /// <summary>
    /// 点击显示谜面，然后点击才能查看谜底
    /// </summary>
    /// <param name="isClick"></param>
    /// <param name="raycastHit"></param>
    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            CaiDengMi_Item caiDengMi_item = raycastHit.transform.GetComponentInParent<CaiDengMi_Item>();
            // Before the answer is allowed, a click raises ButtonCallback with the lantern's type,
            // which the riddle panel handles by playing the question, and then opens the lantern's
            // picture.
            if (!CanClick)
            {
                GameManager.Instance.ButtonCallback(caiDengMi_item.ItemType);
                GameManager.Instance.ShowPicPlane(caiDengMi_item.PicPath, true);
            }
            else
            {
                // Revealing clears CanClick, so the next click goes back to the question path.
                caiDengMi_item.ShowAnswer();
                CanClick = false;
                GameManager.Instance.HidHelper(HelperType.Touch);
            }
        }
    }

    private void HidHelperCallBack()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
    }

    public override void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.HidHelperCallBack -= HidHelperCallBack;
        }
    }
}
