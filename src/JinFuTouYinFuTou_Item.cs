/*
 * Plays the boy's states. The first tap fires Reset and a cry; after StartTalkTime comes the help
 * line, and three seconds later the GameManager callback that enables the buttons. ChangeType
 * shows the extra model only for Type3, with Type2 waiting one second before its line. ShowItem is
 * a no-op, so show calls leave this object as it is.
 */
using System.Collections;
using UnityEngine;

public class JinFuTouYinFuTou_Item : Item
{
    public GameObject TieFuTou;
    public float StartTalkTime = 2f;
    private bool click;

    public override void ShowItem(bool show)
    {

    }

    public override void ChangeType(AnimatorType type)
    {
        TieFuTou.SetActive(type == AnimatorType.Type3);
        StartCoroutine(ChangeAnimatoin(type));
    }

    IEnumerator ChangeAnimatoin(AnimatorType type)
    {
        switch (type)
        {
            case AnimatorType.None:
                break;
            case AnimatorType.Type1:
                Animator.SetTrigger("Reset");
                break;
            case AnimatorType.Type2:
                Animator.SetTrigger("Talk");
                yield return new WaitForSeconds(1f);
                GameManager.Instance.PlaySound(SoundTypeEnum.JinFuTou_IsNotMy);
                break;
            case AnimatorType.Type3:
                Animator.SetTrigger("End");
                GameManager.Instance.PlaySound(SoundTypeEnum.JinFuTou_Show, AudioType.UI);
                GameManager.Instance.PlaySound(SoundTypeEnum.JinFuTou_IsMy);
                break;
        }
    }

    public void OnClick()
    {
        if (click)
        {
            return;
        }
        // Set before anything else and never cleared here, so the tap sequence runs once per
        // lifetime.
        click = true;
        ChangeType(AnimatorType.Type1);
        GameManager.Instance.PlaySound(SoundTypeEnum.JinFuTou_Cry);
        StartCoroutine(PlayTalkLose());
    }

    IEnumerator PlayTalkLose()
    {
        yield return new WaitForSeconds(StartTalkTime);
        GameManager.Instance.PlaySound(SoundTypeEnum.JinFuTou_Help);
        yield return new WaitForSeconds(3);
        GameManager.Instance.Callback();
    }
}
