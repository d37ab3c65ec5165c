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
    /// The rain loop plays while the rain is shown and stops when it is hidden.
    /// </summary>
    protected override void OnShow(bool show)
    {
        if (show)
        {
            GameManager.Instance.PlaySound(SoundTypeEnum.QingMingJie_Rain,AudioType.Loop);
        }
        else
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
        }
    }
}
