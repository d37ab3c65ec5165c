/*
 * Item that hides itself at start, plays its SoundId clip when shown (0 means none), and stops
 * that clip when hidden.
 */
using UnityEngine;

public class CaoChongChengXiang_Item : Item {

    public int SoundId;

    private AudioSource AudioSource;

    void Start()
    {
        gameObject.SetActive(false);
    }

    protected override void OnShow(bool show)
    {
        if (show && SoundId!=0)
        {
            AudioSource=GameManager.Instance.PlaySound((SoundTypeEnum)SoundId, AudioType.UI);
        }
        else if (!show && AudioSource)
        {
            AudioSource.Stop();
        }
    }
}
