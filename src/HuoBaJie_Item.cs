/*
 * Runs a timed bus visit when its object is tapped. A horn sounds, the bus animates, then a figure
 * and a picture panel appear with a voice line picked by the item's ButtonType. After TalkTime
 * everything is hidden, the horn sounds again and the bus drives back. Once the return time has
 * passed, the item calls OnReSet on the manager that started it, which clears the manager's
 * one-at-a-time flag. OnReset stops the sequence at any step.
 */
using System.Collections;
using UnityEngine;

public class HuoBaJie_Item : Item
{
    public GameObject People;

    public float StartDuDUTime;
    public string BusAnimationName;
    public string BusBackAnimationName;
    public float BusMoveTime;
    public float BusBackTime;
    public float TalkTime;
    public string PicPath;
    public Animator BusAnimator;

    private AudioSource AudioSource;

    private SoundTypeEnum Talk;

    private void Start()
    {
        // The voice line is chosen once from ButtonType; types other than the first three keep the
        // enum's default value.
        if (ButtonType == ButtonType.Type1Button)
        {
            Talk = SoundTypeEnum.HuoBaJie_DaiZhu;
        }
        else if (ButtonType == ButtonType.Type2Button)
        {
            Talk = SoundTypeEnum.HuoBaJie_MiaoZhu;
        }
        else if (ButtonType == ButtonType.Type3Button)
        {
            Talk = SoundTypeEnum.HuoBaJie_ZhangZhu;
        }
        // Starts hidden; OnReset relies on this object's active state to tell whether the picture
        // panel is open.
        People.SetActive(false);
    }

    public void OnClick(IteManager iteManager)
    {
        StartCoroutine(Move(iteManager));
    }

    /// <summary>
    /// Stops the bus sequence and takes away the talking person and the picture.
    /// </summary>
    public override void OnReset()
    {
        base.OnReset();
        StopAllCoroutines();
        // The picture panel is closed only while the figure is showing, that is, between its
        // appearance and the end of TalkTime.
        if (People.activeSelf)
        {
            People.SetActive(false);
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
    }

    IEnumerator Move(IteManager iteManager)
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.HuoBaJie_DuDu);
        yield return new WaitForSeconds(StartDuDUTime);
        BusAnimator.SetTrigger(BusAnimationName);
        yield return new WaitForSeconds(BusMoveTime);

        People.SetActive(true);
        GameManager.Instance.ShowPicPlane("Texture/" + PicPath, true);
        GameManager.Instance.PlaySound(Talk);

        yield return new WaitForSeconds(TalkTime);
        People.SetActive(false);

        GameManager.Instance.ShowPicPlane(string.Empty, false);

        GameManager.Instance.PlaySound(SoundTypeEnum.HuoBaJie_DuDu);
        // The horn lead-in before the return is half the first one; for example, a StartDuDUTime
        // of 2 gives a 1 second wait.
        yield return new WaitForSeconds(StartDuDUTime / 2f);
        BusAnimator.SetTrigger(BusBackAnimationName);
        yield return new WaitForSeconds(BusBackTime);
        // Handing back through the manager clears its flag, so the next tap can start a new visit.
        iteManager.OnReSet();
    }
}
