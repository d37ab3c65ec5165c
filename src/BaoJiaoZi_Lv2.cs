/*
 * Animates the second BaoJiaoZi level. StartLv2 shows the bowl after StartTime seconds, and
 * ShowItem reveals MianFen or Shui for Type8Button or Type9Button. MakeMianTuan cancels the
 * pending bowl, hides both items, and after 1.5 s puts MianTuan at its recorded start pose and
 * hides the bowl. After another 0.5 s it moves MianTuan to pos. OnReset cancels pending steps and
 * hides all four objects.
 */
using UnityEngine;
using System.Collections;
using Common;
using DG.Tweening;

public class BaoJiaoZi_Lv2 : Item
{

    /// <summary>
    /// 面粉
    /// </summary>
    public GameObject MianFen;

    /// <summary>
    /// 水
    /// </summary>
    public GameObject Shui;


    /// <summary>
    /// 面团
    /// </summary>
    public GameObject MianTuan;

    /// <summary>
    /// 碗
    /// </summary>
    public GameObject Wan;

    /// <summary>
    /// 面团最终位置
    /// </summary>
    public Vector3 pos;


    /// <summary>
    /// Euler angles reached in 0.2 s, while the move to pos takes 1.5 s.
    /// </summary>
    public Vector3 rotate;

    /// <summary>
    /// 面团初始位置和旋转
    /// </summary>
    private Vector3 startPos;

    private Quaternion startRotate;

    /// <summary>
    /// Seconds after StartLv2 before the bowl appears.
    /// </summary>
    public float StartTime = 4;


    /// <summary>
    /// The start pose is read once, so MianTuan's transform must hold its start values when Start
    /// runs.
    /// </summary>
    void Start()
    {
        startPos = MianTuan.transform.localPosition;
        startRotate = MianTuan.transform.localRotation;
    }

    public void StartLv2()
    {
        StartCoroutine(start());
    }

    IEnumerator start()
    {
        yield return new WaitForSeconds(StartTime);
        Wan.SetActive(true);
    }

    public void ShowItem(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type8Button)
        {
            MianFen.SetActive(true);
        }
        else if (buttonType == ButtonType.Type9Button)
        {
            Shui.SetActive(true);
        }
    }

    /// <summary>
    /// 制作面团
    /// </summary>
    public void MakeMianTuan()
    {
        // The bowl still waiting to appear is not wanted once the dough is made.
        StopAllCoroutines();
        StartCoroutine(Miantuan());
    }


    IEnumerator Miantuan()
    {
        MianFen.SetActive(false);
        Shui.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        // The pose is restored before each run, so a run after a reset starts from the start pose
        // and not from pos.
        MianTuan.transform.localPosition = startPos;
        MianTuan.transform.localRotation = startRotate;
        MianTuan.SetActive(true);
        Wan.SetActive(false);
     
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_Put, AudioType.UI, false, 1);
        yield return new WaitForSeconds(0.5f);

        MianTuan.transform.DOLocalMove(pos, 1.5f);
        MianTuan.transform.DOLocalRotate(rotate, 0.2f);
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoJiaoZi_ItemMove, AudioType.UI, false, 1);
    }

    /// <summary>
    /// TweenPosition and TweenRotation must both be on MianTuan, or GetComponent returns null here.
    /// </summary>
    public override void OnReset()
    {
        StopAllCoroutines();
        MianTuan.GetComponent<TweenPosition>().enabled = false;
        MianTuan.GetComponent<TweenRotation>().enabled = false;

        MianFen.SetActive(false);
        Shui.SetActive(false);
        MianTuan.SetActive(false);
        Wan.SetActive(false);
    }

}
