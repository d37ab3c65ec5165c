/*
 * Turns every button click into an animation start on the CanBaoBao item under the Scene child,
 * ignoring the button type, and forwards reset to its OnReset.
 */
using UnityEngine;

/*
 * 蚕宝宝  方法类
 * 
 * 
 * Type1负责蚕动画
 * 
 */

public class CanBaoBao_ItemManager : IteManager
{
    private CanBaoBao_Item CanBaoBao;
    public CanBaoBao_ItemManager(Transform lookat) : base(lookat)
    {
        CanBaoBao = lookat.Find("Scene").GetComponent<CanBaoBao_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        CanBaoBao.ChangeType(AnimatorType.None);
    }

    public override void OnReSet()
    {
        CanBaoBao.OnReset();
    }
}
