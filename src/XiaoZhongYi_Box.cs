/*
 * A drop target: InitItem checks the dropped item's ItemType against its own, shows head picture 0
 * for a match or 1 otherwise for 2 s, plays the matching sound and returns the result.
 */
using System.Collections;
using UnityEngine;

public class XiaoZhongYi_Box : Item
{
    public ItemType ItemType;
    public GameObject[] HeadPic;
    private void Start()
    {
        foreach (var item in HeadPic)
        {
            item.SetActive(false);
        }
    }

    public bool InitItem(XiaozhongYi_Item xiaozhongYi_Item)
    {
        bool ok = ItemType == xiaozhongYi_Item.ItemType;
        // Stopping the previous ShowPic restarts the 2 s, so an earlier timer cannot hide the
        // picture just shown.
        StopAllCoroutines();
        foreach (var item in HeadPic)
        {
            item.SetActive(false);
        }
        StartCoroutine(ShowPic(ok));
        SoundTypeEnum soundTypeEnum = ok ? SoundTypeEnum.XiaoZhongYi_True : SoundTypeEnum.XiaoZhongYi_False;
        GameManager.Instance.PlaySound(soundTypeEnum,AudioType.UI,false);
        return ok;
    }

    IEnumerator ShowPic(bool ok)
    {
        int index = ok ? 0 : 1;
        
        HeadPic[index].SetActive(true);
        yield return new WaitForSeconds(2f);
        HeadPic[index].SetActive(false);
    }
}
