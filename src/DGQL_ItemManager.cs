/*
 * Handles clicks on the scene's items. A click reveals the Item on the first child of the hit
 * object, shows the picture named after that object and plays a matching sound; a non-click event
 * hides the picture. All clicks are ignored while that sound plays. Reset hides the picture and
 * every item.
 */
using UnityEngine;

public class DGQL_ItemManager : IteManager
{
    private AudioSource AudioSource;

    public DGQL_ItemManager(Transform lookat) : base(lookat)
    {
        Items = lookat.GetComponentsInChildren<Item>();
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if(AudioSource != null && AudioSource.isPlaying)
        {
            return;
        }
        if (isClick)
        {
            Item item = raycastHit.transform.GetChild(0).GetComponent<Item>();
            item.ShowItem(true);
            GameManager.Instance.ShowPicPlane("Texture/" + raycastHit.transform.name, true);
            // The sound is BGM_DGQL offset by the item's ButtonType as an int, so a ButtonType of
            // value 2 plays the member two after BGM_DGQL. The returned source feeds the guard
            // above.
            AudioSource = GameManager.Instance.PlaySound(SoundTypeEnum.BGM_DGQL + (int)item.ButtonType, AudioType.Common);
            
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty, false);
        }
    }

    public override void OnReSet()
    {
        GameManager.Instance.ShowPicPlane(string.Empty, false);
        foreach (Item item in Items)
        {
            item.ShowItem(false);
        }
    }
}
