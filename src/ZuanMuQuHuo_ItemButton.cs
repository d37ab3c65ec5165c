using UnityEngine;
using UnityEngine.UI;

public class ZuanMuQuHuo_ItemButton : ItemButton
{
    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ItemTooltipPlane.SetAllItemButtonDisableAndEnable(ResetTime);
        // The sound id is the button value plus BGM_ZuanMuQuHuo, so the enums must stay aligned.
        GameManager.Instance.PlaySound((SoundTypeEnum)((int)ButtonType + (int)SoundTypeEnum.BGM_ZuanMuQuHuo), AudioType.UI);
    }

}
