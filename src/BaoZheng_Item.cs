/*
 * An Item that shows or hides a group of objects. The group is hidden at Start, and Show reveals
 * it with a sound. A null array or null entries are skipped.
 */
using UnityEngine;
using  Common;
public class BaoZheng_Item : Item
{
    /// <summary>
    /// 控制物体
    /// </summary>
    public GameObject[] item;

    

    void Start()
    {
        OnReset();
    }

    public void Show()
    {
        showitem();
    }


    /// <summary>
    /// The show sound plays even when the array is null or empty.
    /// </summary>
    void showitem()
    {
        if (item != null)
        {
            for (int i = 0; i < item.Length; i++)
            {
                if (item[i])
                {
                    item[i].SetActive(true);
                }
            }
        }
        GameManager.Instance.PlaySound(SoundTypeEnum.BaoZheng_Show);
    }

    public override void OnReset()
    {
        if (item != null)
        {
            for (int i = 0; i < item.Length; i++)
            {
                if (item[i])
                {
                    item[i].SetActive(false);
                }
            }
        }
    }
}
