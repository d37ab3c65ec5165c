/*
 * Hides itself at Start. Show ignores its argument and toggles visibility, playing the show sound
 * only when the item appears. Reset hides it.
 */
using UnityEngine;

public class LaoShuJiaNv_ShowItem : ShowItem
{
    private void Start()
    {
        gameObject.SetActive(false);
    }


    public override void Show(bool show)
    {
        show = !gameObject.activeSelf;
        gameObject.SetActive(show);

        if (show)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.LaoShuJiaNv_Show);
        }
    }

    public override void OnReset()
    {
        gameObject.SetActive(false);
    }

}
