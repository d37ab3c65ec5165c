/*
 * Toggles one filling object when its matching button is clicked, and snaps it back to its start
 * pose each time it is enabled.
 */
using UnityEngine;

/// <summary>
/// 饺子   饺子物体脚本
/// </summary>
public class BaoJiaoZi_Item : Item
{
    private Vector3 pos;
    private Quaternion rotate;
    private bool VegetablesShow;

    protected override void Awake()
    {
        pos = transform.position;
        rotate = transform.rotation;
    }

    /// <summary>
    /// 显示肉馅
    /// </summary>
    /// <param name="buttonType"></param>
    public bool ShowVegetable(ButtonType buttonType)
    {
        // Returns whether the button was this object's own; other buttons leave it unchanged.
        if (buttonType == ButtonType)
        {
            VegetablesShow = !VegetablesShow;
            gameObject.SetActive(VegetablesShow);

            return true;
        }
        return false;
    }

    public override void OnReset()
    {
        VegetablesShow = false;
        gameObject.SetActive(false);      
    }

    private void OnEnable()
    {
        // Awake runs before the first OnEnable, so the saved pose is already set here.
        transform.position = pos;
        transform.rotation = rotate;
    }
}
