using UnityEngine;
using System.Collections;
using Common;
using DG.Tweening;

/// <summary>
/// Step one: vegetable picks and the filling animation that replaces the bowl.
/// </summary>
public class BaoJiaoZi_Lv1 : Item
{

    /// <summary>
    /// 蔬菜
    /// </summary>
    public BaoJiaoZi_Item[] BaoJiaoZi_Item;


    /// <summary>
    /// 肉馅
    /// </summary>
    public GameObject RouXian;

    /// <summary>
    /// 碗
    /// </summary>
    public GameObject Wan;


    /// <summary>
    /// 肉馅最终位置和旋转
    /// </summary>
    public Vector3 rouxianPos;

    public Vector3 rouxianRotate;

    /// <summary>
    /// 肉馅初始位置和旋转
    /// </summary>
    private Vector3 startPos;

    private Quaternion startRotate;

    void Start()
    {
        startPos = RouXian.transform.localPosition;
        startRotate = RouXian.transform.localRotation;
    }



    /// <summary>
    /// 展示项
    /// </summary>
    /// <param name="buttonType"></param>
    public void ShowItem(ButtonType buttonType)
    {
        // Every item whose ButtonType matches is shown, so several items may share one button.
        foreach (var item in BaoJiaoZi_Item)
        {
            if (item.ButtonType == buttonType)
            {
                item.ShowVegetable(buttonType);
            }
        }
    }

    /// <summary>
    /// 制作肉馅的动画
    /// </summary>
    public void MakeRouXian()
    {
        StartCoroutine(Ro());
    }


    /// <summary>
    /// Hides the chosen vegetables, waits 1.5 s, swaps the bowl for the filling at its start pose,
    /// then after 0.5 s slides it into place over 1.5 s.
    /// </summary>
    IEnumerator Ro()
    {

        foreach (var item in BaoJiaoZi_Item)
        {
            item.OnReset();
        }

        yield return new WaitForSeconds(1.5f);
        RouXian.transform.localPosition = startPos;
        RouXian.transform.localRotation = startRotate;
        RouXian.SetActive(true);
        Wan.SetActive(false);
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_Put, AudioType.UI, false, 1);
        yield return new WaitForSeconds(0.5f);
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_ItemMove, AudioType.UI, false, 1);
        RouXian.transform.DOLocalMove(rouxianPos, 1.5f);
        // Rotation finishes in 0.1 s while the move takes 1.5 s, so the filling turns first and
        // then glides.
        RouXian.transform.DOLocalRotate(rouxianRotate, 0.1f);
    }


    /// <summary>
    /// Left empty; resets go through the overload below so the bowl's visibility can be chosen.
    /// </summary>
    public override void OnReset()
    {


    }

    public void OnReset(bool showBowl = true)
    {
        StopAllCoroutines();

        foreach (var item in BaoJiaoZi_Item)
        {
            item.OnReset();
        }

        RouXian.SetActive(false);
        // The bowl shows only on a full restart; between steps it stays hidden.
        Wan.SetActive(showBowl);
    }

}
