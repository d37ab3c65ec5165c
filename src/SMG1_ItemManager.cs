/*
 * Drives one scene's items from tool-button presses. The constructor finds every Item under the
 * given root, keeps one reference per button type and hides them all. It also hooks the vat's
 * swipe component, so a swipe hides the spin helper. Each press first hides every item, then shows
 * the set that belongs to the pressed type. ButtonType.None shows no item, and it is the only
 * value that enables swiping and shows the spin helper.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;

public class SMG1_ItemManager : IteManager
{
    private SMG1_Item Bucket;
    private SMG1_Item Rain;
    private SMG1_Item Flower;
    private SMG1_Item Fish;
    private SMG1_Item WaterPlane;
    private QuickSwipe QuickSwipe;
    public SMG1_ItemManager(Transform lookat) : base(lookat)
    {
        // The as casts give null for an item that is not an SMG1_Item. If two items share a type,
        // the last one found is kept.
        Items = lookat.GetComponentsInChildren<Item>();
        foreach (var item in Items)
        {
            if (item.ButtonType == ButtonType.Type1Button)
            {
                Bucket = item as SMG1_Item;
            }
            else if (item.ButtonType == ButtonType.Type2Button)
            {
                Rain = item as SMG1_Item;
            }
            else if (item.ButtonType == ButtonType.Type3Button)
            {
                Flower = item as SMG1_Item;
            }
            else if (item.ButtonType == ButtonType.Type4Button)
            {
                Fish = item as SMG1_Item;
            }
            else if (item.ButtonType == ButtonType.Type5Button)
            {
                WaterPlane = item as SMG1_Item;
            }
            item.ShowItem(false);
        }
        QuickSwipe = lookat.Find("Scene/Vat/Vat").GetComponent<QuickSwipe>();
        QuickSwipe.onSwipeAction.AddListener(OnSpinAction);
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        foreach (var item in Items)
        {
            item.ShowItem(false);
        }
        // Swiping is allowed only in the free look state (None); any tool button turns off both
        // the spin helper and swiping.
        GameManager.Instance.ShowHelper(HelperType.Spin, buttonType == ButtonType.None);
        QuickSwipe.enabled = buttonType == ButtonType.None;
        // Type5Button has no case here, so the water plane only appears together with another
        // item; an unlisted type leaves everything hidden.
        switch (buttonType)
        {
            case ButtonType.Type1Button:
                Bucket.ShowBucket();
                WaterPlane.ShowItem(true);
                WaterPlane.PlayAnimator("Move");
                break;
            case ButtonType.Type2Button:
                Rain.ShowItem(true);
                WaterPlane.ShowItem(true);
                WaterPlane.PlayAnimator("Move");
                break;
            case ButtonType.Type3Button:
                WaterPlane.ShowItem(true);
                WaterPlane.PlayAnimator("Idle");
                Flower.ShowItem(true);
                break;
            case ButtonType.Type4Button:
                WaterPlane.ShowItem(true);
                WaterPlane.PlayAnimator("Idle");
                Fish.ShowItem(true);
                break;
        }
    }
    private void OnSpinAction(Gesture gesture)
    {
        GameManager.Instance.HidHelper(HelperType.Spin);
    }
}
