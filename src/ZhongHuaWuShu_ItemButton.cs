using UnityEngine;
using UnityEngine.UI;

public class ZhongHuaWuShu_ItemButton : ItemButton
{
    protected override void Awake()
    {
        // Only the first button starts usable; each click hands on to the next. Set before
        // base.Awake records it as StartEnable, the state a reset returns to.
        SetInteractable(ButtonType == ButtonType.Type1Button);
        base.Awake();
    }
    protected override void OnClick()
    {
        SetInteractable(false);
        SetNextButton();
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
