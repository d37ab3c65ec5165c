/*
 * Passes CreateItem calls on to the ZhongGuoYing_Item found on this object or one of its parents
 * at Awake.
 */
using UnityEngine;

public class ZhongGuoYing_AnimationEvent : MonoBehaviour
{
    ZhongGuoYing_Item ZhongGuoYing_Item;

    private void Awake()
    {
        ZhongGuoYing_Item = GetComponentInParent<ZhongGuoYing_Item>();
    }

    public void CreateItem()
    {
        ZhongGuoYing_Item.CreateItem();
    }
}
