/*
 * Connects scene clicks to the player walker: each click moves it one waypoint, and reset restores
 * both the player and the follow camera.
 */
using UnityEngine;

public class PaChangCheng_ItemManager : IteManager
{
    private PaChangCheng_Item item;

    public PaChangCheng_ItemManager(Transform lookat) : base(lookat)
    {
        item = lookat.Find("Scene/Player").GetComponent<PaChangCheng_Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            item.MoveNextPos();
        }
    }

    public override void OnReSet()
    {
        item.OnReset();
        Object.FindObjectOfType<PaChangCheng_Camera>().OnReset();
    }
}
