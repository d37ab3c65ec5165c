using UnityEngine;

/// <summary>
/// 提示点
/// A tip point in a lesson scene. It registers itself with GameManager, which shows or hides all
/// tip points together. Showing and hiding switch its children, so the point itself stays active
/// and registered.
/// </summary>
public class TipPiont : MonoBehaviour
{
    private void Awake()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.AddTipPiont(this);
        }
    }

    /// <summary>
    /// GameManager keeps its tip points across scenes, so a point destroyed with its scene can
    /// still be called; it then does nothing.
    /// </summary>
    public void Show(bool show)
    {
        if (this == null)
            return;
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(show);
        }
    }
}
