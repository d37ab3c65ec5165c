/*
 * A link in the controller's chain. Showing it starts a loop sound with id SoundId, and hiding it
 * stops the loop audio. This happens only when SoundId is nonzero.
 */
using UnityEngine;
using Common;
public class BingMaYong_Item : Item
{
    /// <summary>
    /// 点击下一个物体
    /// </summary>
    public BingMaYong_Item NextType { get;private set; }

    public int SoundId;

    /// <summary>
    /// The empty override means the base Awake does not run for this item.
    /// </summary>
    protected override void Awake()
    {

    }


    protected override void OnShow(bool show)
    {
        if (SoundId != 0)
        {
            if (show)
            {
                GameManager.Instance.PlaySound((SoundTypeEnum)SoundId, AudioType.Loop);
            }
            else
            {
                GameManager.Instance.StopAudio(AudioType.Loop);
            }
        }
    }

    public void InitNextType(BingMaYong_Item nextType)
    {
        NextType = nextType;
    }
}
