/*
 * A bag slot button that stays hidden until its item arrives, then plays the pickup sound and
 * appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class SQDZCY_ItemButton : ItemButton {

    public void ShowItem()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.SQDZCY_GetItem, AudioType.UI);
        gameObject.SetActive(true);
    }

    public override void OnReset()
    {
        gameObject.SetActive(false);
    }
}
