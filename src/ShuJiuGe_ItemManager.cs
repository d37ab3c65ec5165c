/*
 * Finds the scene's single ShuJiuGe_Item by its path under the root and passes reset requests to
 * it, which replays its burst sequence.
 */
using UnityEngine;

public class ShuJiuGe_ItemManager : IteManager
{
    private ShuJiuGe_Item ShuJiuGe_Item;
    public ShuJiuGe_ItemManager(Transform lookat) : base(lookat)
    {
        ShuJiuGe_Item = lookat.Find("Scene/主枝干").GetComponent<ShuJiuGe_Item>();
    }

    public override void OnReSet()
    {
        ShuJiuGe_Item.OnReset();
    }
}
