/*
 * Connects the ChengMenLiXue scene to GameManager. A button starts the people. Each click adds
 * snow to every boy, shows the item and counts toward ClickItem, whose Max-th click raises
 * CallbackBool(true). GameManager.Callback, raised by the Type2Button boy after talking, shows the
 * touch helper and re-enables ClickItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChengMenLiXue_ItemManager : IteManager
{
    private ChengMenLiXue_ClickItem ClickItem;
    private ChengMenLiXue_PoepleControl people;
    private ChengMenLiXue_Item item;

    public ChengMenLiXue_ItemManager(Transform lookat) : base(lookat)
    {
        people = lookat.Find("Scene/People").GetComponent<ChengMenLiXue_PoepleControl>();
        ClickItem = lookat.Find("ClickItem").GetComponent<ChengMenLiXue_ClickItem>();
        item = lookat.Find("Scene/Item").GetComponent<ChengMenLiXue_Item>();
        GameManager.Instance.Callback += CallBack;
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        people.OnStart();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            // The constructor already sets ClickItem, so this lookup runs only when it found no
            // ClickItem component.
            if (ClickItem == null)
            {
                ClickItem = raycastHit.transform.GetComponent<ChengMenLiXue_ClickItem>();
            }

            // Counting uses ClickItem whichever collider was hit, and OnClick stays true on every
            // click after the Max-th.
            if (ClickItem && ClickItem.OnClick())
            {
                GameManager.Instance.CallbackBool(true);
            }
            item.ShowItem();
            people.OnClick();
        }
    }

    private void CallBack()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, true);
        if (ClickItem != null)
        {
            ClickItem.OnReset();
        }  
    }


    public override void OnReSet()
    {
        GameManager.Instance.ShowHelper(HelperType.Touch, false);
        people.OnReset();
        item.OnReset();
    }


    public override void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.Callback -= CallBack;
        }
    }
}
