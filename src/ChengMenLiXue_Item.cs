/*
 * Acts as a group when item has entries and as a leaf otherwise. A group reset forwards to each
 * child; a leaf reset hides the object if ResetHid is set and restores its rotation. ShowItem
 * activates the first child marked ResetHid, the same child on every call, and returns false.
 */
using UnityEngine;
using UnityEngine.Playables;

public class ChengMenLiXue_Item : Item
{
    /// <summary>
    /// 重置时开启
    /// </summary>
    public bool ResetHid;
    private Vector3 startRotate;

    public ChengMenLiXue_Item[] item;

    void Start()
    {
        startRotate = transform.eulerAngles;
        OnReset();
    }

    public override void OnReset()
    {
        if (item!=null &&  item.Length  >0)
        {
            for (int i =0; i < item.Length; i++)
            {
                item[i].OnReset();
            }
        }
        else
        {
            if (ResetHid)
            {
                gameObject.SetActive(false);
            }

            transform.eulerAngles = startRotate;   
        }
    }


    public override bool ShowItem()
    {
        for (int i =0;i<item.Length;i++)
        {

            if (item[i].ResetHid)
            {
                item[i].gameObject.SetActive(true);
                break;
            }
        }
        return false;
    }
}
