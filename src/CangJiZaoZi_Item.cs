/*
 * One character card. When shown, it plays its looping sound and offers ItemGO for clicking. When
 * clicked, it swaps to Word, disables its collider so further clicks miss, and stops the sound.
 */
using UnityEngine;

public class CangJiZaoZi_Item : Item {

    /// <summary>
    /// 文字
    /// </summary>
    public GameObject Word;

    /// <summary>
    /// 仓颉造字展示动画，汉字展示动画，卡片，砂子
    /// </summary>
    public GameObject ItemGO;

    private BoxCollider BoxCollider;

    /// <summary>
    /// 音频
    /// </summary>
    public int SoundId;

    void Start()
    {
        BoxCollider = GetComponent<BoxCollider>();
    }


    public override void ShowItem(bool show)
    {
        gameObject.SetActive(show);
        if (show)
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
            // A SoundId of 0 means no sound; any earlier loop has already been stopped above.
            if (SoundId != 0)
            {
                GameManager.Instance.PlaySound((SoundTypeEnum)SoundId, AudioType.Loop, false,0.3f);
            }
            BoxCollider.enabled = true;
            ItemGO.SetActive(true);
            Word.SetActive(false);
        }
    }

    /// <summary>
    /// 显示文字
    /// </summary>
    public void OnClick()
    {
        Word.SetActive(true);
        ItemGO.SetActive(false);
        BoxCollider.enabled = false;
        GameManager.Instance.StopAudio(AudioType.Loop);
    }
}
