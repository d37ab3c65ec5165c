using UnityEngine;

public class QingMingJie_Item : Item
{
    // Use this for initialization
    void Start()
    {
        // Starts hidden; later showing goes through Item's show logic.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Rain loop plays when show is false and stops when true, the opposite of the flag; keep that
    /// pairing with ShowItem.
    /// </summary>
    protected override void OnShow(bool show)
    {
        if (!show)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.QingMingJie_Rain,AudioType.Loop);
        }
        else
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
        }
    }
}
