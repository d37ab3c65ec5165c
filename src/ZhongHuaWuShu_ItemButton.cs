using UnityEngine;
using UnityEngine.UI;

public class ZhongHuaWuShu_ItemButton : ItemButton
{
    protected override void Awake()
    {
        base.Awake();
        // Only the first button starts usable; each click hands on to the next.
        SetInteractable(ButtonType == ButtonType.Type1Button);
    }
    protected override void OnClick()
    {
        SetInteractable(false);
        SetNextButton();
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
