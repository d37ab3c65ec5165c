/*
 * A showable piece of the making scene. ShowItemByType shows only the child Items whose ButtonType
 * matches and activates this piece; unless it is the Type4Button piece, it hides itself again
 * three seconds later. Reset hides it and resets every GuoDuanWu_ClickItem beneath it.
 */
using UnityEngine;

public class GuoDuanWu_Item : Item
{
    public GuoDuanWu_Item[] Items;
    GuoDuanWu_ClickItem[] GuoDuanWu_ClickItem;
    public bool StartHid = true;
    protected override void Awake()
    {
        base.Awake();
        // Passing true includes inactive children, so reset also reaches ingredients that are
        // hidden.
        GuoDuanWu_ClickItem = GetComponentsInChildren<GuoDuanWu_ClickItem>(true);
    }

    private void Start()
    {
        if (StartHid)
            Show(false);
    }

    public void ShowItemByType(ButtonType buttonType)
    {
        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].Show(Items[i].ButtonType == buttonType);
        }
        gameObject.SetActive(true);
        // The override ignores its argument; only ButtonType decides whether the timed hide is
        // scheduled.
        OnShow(false);
    }

    protected override void OnShow(bool show)
    {
        if(ButtonType!= ButtonType.Type4Button)
        Invoke("Hid",3);
    }
    public void Show(bool _show)
    {
        gameObject.SetActive(_show);
    }
    void Hid()
    {
        gameObject.SetActive(false);
    }
    public override void OnReset()
    {
        Hid();
        if (GuoDuanWu_ClickItem != null && GuoDuanWu_ClickItem.Length > 0)
        {
            foreach (var item in GuoDuanWu_ClickItem)
            {
                item.OnReset();
            }
        }
    }
}
