/*
 * Plays a voice line and the talk animation when a character in the scene is clicked. The
 * Type1Button character gets one line and every other character gets the other. Clicks are ignored
 * while the last line is still playing. The constructor passes this manager to one scene
 * character's SetScreenHelperPos.
 */
using UnityEngine;

public class GuoGuoQuQu_ItemManager : IteManager
{
    AudioSource AudioSource;
    public GuoGuoQuQu_ItemManager(Transform lookat) : base(lookat)
    {
        lookat.Find("Scene/guoguo_待机").GetComponent<GuoGuoQuQu_Item>().SetScreenHelperPos(this);
    }
    
    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        // A null AudioSource means nothing has played yet, so the first click always goes through.
        if (AudioSource == null || !AudioSource.isPlaying)
        {
            if (isClick)
            {
                var item = raycastHit.transform.GetComponent<GuoGuoQuQu_Item>();
                if (item)
                {
                    if (item.ButtonType == ButtonType.Type1Button)
                    {
                        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.GuoGuoQuQu_GuoGuo);
                    }
                    else
                    {
                        AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.GuoGuoQuQu_QuQu);
                    }
                    item.ChangeType(AnimatorType.None);
                }
            }
        }
    }
}
