/*
 * Scene item that reveals its child items one by one. Awake collects the direct children's
 * ZhengChengGong_Item components and hides them. ShowItem() runs OneByOneShowItem, which activates
 * each child and waits that child's WaitTime before moving to the next. Activating an item also
 * plays its narration. OnReset stops the sequence and hides the children again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZhengChengGong_Item : Item
{
    public float WaitTime = 3;

    /// <summary>
    /// Entries are null for children without the component, hence the null checks.
    /// </summary>
    private ZhengChengGong_Item[] items;

    protected override void Awake()
    {
        base.Awake();
        int childCount = transform.childCount;

        items = new ZhengChengGong_Item[childCount];

        for (int i = 0; i < childCount; i++)
        {
            items[i] = transform.GetChild(i).GetComponent<ZhengChengGong_Item>();
            if (items[i])
            {
                items[i].ShowItem(false);
            }
        }

    }

    public override bool ShowItem()
    {
        StartCoroutine(OneByOneShowItem());
        return false;
    }

    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);

        OnShow(show);
    }

    protected override void OnShow(bool show)
    {
        if (show)
        {
            // Narration id is BGM_ZhengChengGong plus the ButtonType value, so these sound entries
            // must follow the ButtonType order.
            GameManager.Instance.PlaySongSound(true, SoundTypeEnum.ZhengChengGong_Show, (SoundTypeEnum)((int)ButtonType + (int)SoundTypeEnum.BGM_ZhengChengGong));
        }
    }


    IEnumerator OneByOneShowItem()
    {
        yield return null;
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i])
            {
                items[i].ShowItem(true);
                // Example: three children with WaitTime 3 appear about 0, 3 and 6 seconds after
                // the first frame.
                yield return new WaitForSeconds(items[i].WaitTime);
            }
        }
    }

    public override void OnReset()
    {
        // Stopping first keeps a running sequence from showing a child after the reset.
        StopAllCoroutines();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i])
            {
                items[i].ShowItem(false);
            }

        }
    }


}
