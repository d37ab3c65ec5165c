/*
 * ShowItem only turns the assigned Line object on or off.
 */
using UnityEngine;

public class DuiChengDeBeiJingCheng_Item : Item
{
    public GameObject Line;
    public override void ShowItem(bool show)
    {
        Line.SetActive(show);
    }
}
