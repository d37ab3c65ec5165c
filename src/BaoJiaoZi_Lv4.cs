/*
 * Animates the fourth level. StartLv4 shows Zao after startTime seconds, and ShowItem shows only
 * the items whose ButtonType matches the pick. OnReset cancels a pending show and hides Zao and
 * all items.
 */
using UnityEngine;
using System.Collections;
using Common;
public class BaoJiaoZi_Lv4 : Item
{
    public BaoJiaoZi_Item[] baoJiaoZi_Items;

    /// <summary>
    /// 灶
    /// </summary>
    public GameObject Zao;

    public float startTime = 2;

    public override void OnReset()
    {
        StopAllCoroutines();

        foreach (var item in baoJiaoZi_Items)
        {
            item.ShowItem(false);
        }

        Zao.SetActive(false);
    }

    public void StartLv4()
    {
        StartCoroutine(start());
    }

    IEnumerator start()
    {
        yield return new WaitForSeconds(startTime);
        Zao.SetActive(true);
    }

    /// <summary>
    /// A new pick hides the earlier one, because every item's visibility is set.
    /// </summary>
    public void ShowItem(ButtonType buttonType)
    {
        foreach (var item in baoJiaoZi_Items)
        {
            item.ShowItem(item.ButtonType == buttonType);
        }
    }

}
