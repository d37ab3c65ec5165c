/*
 * Marks one clickable circle in the field. The seeding tool opens its collider and any later click
 * closes it. Its material colour is set from the Colors array by index.
 */
using UnityEngine;

public class BaMiaoZhuZhang_ClickItem : MonoBehaviour
{
    public ButtonType ButtonType;
    public Color[] Colors;

    private BoxCollider BoxCollider;
    private bool IsSeeding = false;

    private MeshRenderer MeshRenderer;

    void Awake()
    {
        MeshRenderer = GetComponentInChildren<MeshRenderer>();
        BoxCollider = GetComponentInChildren<BoxCollider>();
        // The collider starts disabled, so a circle cannot be hit before a tool is chosen.
        BoxCollider.enabled = false;
    }

    /// <summary>
    /// 点击 诱导圈 方法
    /// </summary>
    /// <param name="curType">当前工具</param>
    public void OnClick(ButtonType curType)
    {
        if(curType == ButtonType.Type1Button)
        {
            IsSeeding = true;
        }
        BoxCollider.enabled = false;
    }

    /// <summary>
    /// 为尚未播种的诱导圈 启用触发器
    /// </summary>
    public void ChangeType()
    {
        // A sown circle stays closed, so each circle can be seeded once per round.
        if (IsSeeding) return;
        BoxCollider.enabled = true;
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void OnReset()
    {
        BoxCollider.enabled = false;
        IsSeeding = false;
        // Colors needs at least three entries. Index 2 is the reset colour, and it is the same
        // colour sent after the long growth wait.
        MeshRenderer.material.color = Colors[2];
    }

    /// <summary>
    /// 改变材质
    /// </summary>
    /// <param name="colorIndex"></param>
    public void ChangeType(int colorIndex)
    {
        MeshRenderer.material.color = Colors[colorIndex];
    }
}
