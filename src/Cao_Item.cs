/*
 * Showing plays the stone sound after a one-second delay; hiding within that second cancels it.
 */
using UnityEngine;

public class Cao_Item : Item {

    protected override void OnShow(bool show)
    {
        if (show)
        {
            Invoke("PlaySound", 1);
        }
        else
        {
            CancelInvoke("PlaySound");
        }   
    }

    private void PlaySound()
    {
        GameManager.Instance.PlaySound(SoundTypeEnum.Cao_Stone,AudioType.UI,false,1);
    }
}
