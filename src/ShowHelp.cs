using UnityEngine;

/// <summary>
/// 交互提示图标
/// A helper icon (tap, spin, move hint) on a panel. It registers itself with GameManager, which
/// shows and hides the helpers by type. Showing and hiding switch its children, so the helper
/// itself stays active and registered.
/// </summary>
public class ShowHelp : MonoBehaviour
{
    public HelperType HelperType;

    private void Awake()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.AddHelper(this);
        }
    }

    /// <summary>
    /// GameManager keeps its helpers across scenes, so a helper destroyed with its scene can still
    /// be called; it then does nothing.
    /// </summary>
    public void ShowHelper(bool show)
    {
        if (this == null)
            return;
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(show);
        }
    }

    public void HidHelper()
    {
        ShowHelper(false);
    }

    /// <summary>
    /// Places the helper at a local position in its panel.
    /// </summary>
    public void SetPosition(Vector3 pos)
    {
        if (this == null)
            return;
        transform.localPosition = pos;
    }
}
