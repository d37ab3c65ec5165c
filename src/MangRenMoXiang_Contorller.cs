/*
 * Swaps between two scene roots by button and forwards look and walk requests to the figure and
 * its mover. The button's integer value decides the scene: 2 shows Scene[1] and loops the river
 * sound, and any other value shows Scene[0] and stops the loop channel.
 */
using UnityEngine;

/// <summary>
/// 场景控制器
/// </summary>
public class MangRenMoXiang_Contorller : MonoBehaviour
{

    /// <summary>
    /// Needs at least two entries, because index 0 and index 1 are toggled as a pair.
    /// </summary>
    public GameObject[] Scene;


    [Tooltip("点击查看")]
    public MangRenMoXiang_Item ClickItem;

    public MangRenMoXiang_Move MoveItem;

    public void OnButtonClick(ButtonType buttonType)
    {
        int index = (int)buttonType;

        bool outScene = index != 2;

        Scene[0].SetActive(outScene);

        Scene[1].SetActive(!outScene);

       

        if (!outScene)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.MangRenMoXiang_River, AudioType.Loop, false, 0.5f);
        }
        else
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
        }
    }

    /// <summary>
    /// 点击查看盲人状态
    /// </summary>
    public void LookTypeClick()
    {
        ClickItem.PlayAnimation();
    }

    public void Walk(Vector3 Pos)
    {
        // The mover may refuse the target while it is eating or drinking.
        MoveItem.Initpos(Pos);
    }

    public void PlayAnimation(string _name)
    {
    }
}
