/*
 * A click highlights the button and sends its type; on Start and on each reset, only the Type1
 * button does the same, which reselects the first choice.
 */
using UnityEngine;

public class JianChuangHua_Itembutton : ItemButton
{
    protected override void Start()
    {
        base.Start();
        OnReset();
    }

    protected override void OnClick()
    {
        GameManager.Instance.OnButtonClick(ButtonType);
        ShowButtonEffect(this.gameObject);
    }

    public override void OnReset()
    {
        if (ButtonType == ButtonType.Type1Button)
        {
            ShowButtonEffect(this.gameObject);
            GameManager.Instance.OnButtonClick(ButtonType);
        }
    }
}
