/*
 * Lays one wheat stalk down. After the given delay, it tweens its local rotation to (0, -90, 0)
 * over one second with DOTween. The world rotation taken in Awake is kept so that OnReset can
 * restore it, cancel a pending delay and kill a running tween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MinNong_ShowItem_XiaoMai : ShowItem
{
    Quaternion Quaternion;
    DG.Tweening.Tweener tweener;
    private void Awake()
    {
        Quaternion = transform.rotation;
    }

    public void PlayXiaoMaiAnimator(float time)
    {
        StartCoroutine(PlayXiaoMai(time));
    }

    IEnumerator PlayXiaoMai(float time)
    {
        yield return new WaitForSeconds(time);

        tweener = transform.DOLocalRotate(new Vector3(0, -90, 0), 1f, RotateMode.Fast);
    }

    public override void OnReset()
    {
        transform.rotation = Quaternion;

        StopAllCoroutines();
        if(tweener!= null)
        {
            tweener.Kill();
        }
    }

}
