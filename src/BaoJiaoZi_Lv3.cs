/*
 * Animates the third level. StartLv3 shows CaiBan after StartItem seconds. One second later it
 * places MianPi and Xian at their recorded start positions and moves both to their targets over
 * one second. ShowItem shows only the BaoJiaoZi_Item matching the pick and hides MianPi and Xian.
 * OnReset cancels the sequence and hides everything.
 */
using UnityEngine;
using System.Collections;
using Common;
using DG.Tweening;

public class BaoJiaoZi_Lv3 : Item
{
    /// <summary>
    /// 菜板
    /// </summary>
    public GameObject CaiBan;

    /// <summary>
    /// 面皮
    /// </summary>
    public GameObject MianPi;

    public GameObject Xian;

    public BaoJiaoZi_Item[] BaoJiaoZi_Item;


    /// <summary>
    /// 面皮最终位置
    /// </summary>
    public Vector3 mianpiPos;



    /// <summary>
    /// 线的最终位置
    /// </summary>
    public Vector3 xianPos;

    /// <summary>
    /// 面皮和线的初始位置
    /// </summary>
    private Vector3 mianpiStart;

    private Vector3 xianStart;


    /// <summary>
    /// Seconds after StartLv3 before CaiBan appears.
    /// </summary>
    public float StartItem = 3;

    void Start()
    {
        mianpiStart = MianPi.transform.localPosition;
        xianStart = Xian.transform.localPosition;
    }

    public override void OnReset()
    {
        StopAllCoroutines();

        CaiBan.SetActive(false);
        MianPi.SetActive(false);
        Xian.SetActive(false);

        foreach (var item in BaoJiaoZi_Item)
        {
            item.OnReset();
        }
    }

    public void StartLv3()
    {
        StartCoroutine(start());
    }

    IEnumerator start()
    {
        yield return new WaitForSeconds(StartItem);
        CaiBan.SetActive(true);
        yield return new WaitForSeconds(1);
        // Restoring the start positions lets the slide replay after a reset.
        MianPi.transform.localPosition = mianpiStart;
        Xian.transform.localPosition = xianStart;
        MianPi.SetActive(true);
        Xian.SetActive(true);

        MianPi.transform.DOLocalMove(mianpiPos, 1);
        Xian.transform.DOLocalMove(xianPos, 1);

    }

    /// <summary>
    /// Every item is set each time: the match is shown and all others hidden, so a new pick
    /// replaces the old one.
    /// </summary>
    public void ShowItem(ButtonType buttonType)
    {
        foreach (var item in BaoJiaoZi_Item)
        {
            item.ShowItem(item.ButtonType == buttonType);

        }

        MianPi.SetActive(false);
        Xian.SetActive(false);

    }
}
