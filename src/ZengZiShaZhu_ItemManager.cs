/*
 * Every item under Item gets PlaySong(true) for Type1Button and PlaySong(false) for any other
 * type, so the Type2Button sent at the song's end restarts each item's audio.
 */
using UnityEngine;

public class ZengZiShaZhu_ItemManager : IteManager
{
    private ZengZiShaZhu_Item[] ZengZiShaZhu_Item;

    public ZengZiShaZhu_ItemManager(Transform lookat) : base(lookat)
    {
      

        ZengZiShaZhu_Item = lookat.Find("Item").GetComponentsInChildren<ZengZiShaZhu_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {

        for (int i = 0; i < ZengZiShaZhu_Item.Length; i++)
        {
            ZengZiShaZhu_Item[i].PlaySong(buttonType == ButtonType.Type1Button);
        }
    }


}
