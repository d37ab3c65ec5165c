/*
 * Showing or hiding simply activates or deactivates the game object.
 */
using UnityEngine;

/// <summary>
/// 元神初判
/// </summary>
public class PanGu_ShowItem : ShowItem
{
    public override void Show(bool show)
    {
        gameObject.SetActive(show);
    }
}
