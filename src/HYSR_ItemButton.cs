using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forwards the aim button straight to the game manager, skipping base click handling.
/// </summary>
public class HYSR_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
    }
}
