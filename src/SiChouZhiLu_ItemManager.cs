/*
 * Links the walk and road buttons and picture clicks to the walker and road items. index counts
 * walk steps: each walk press while the walker is not walking sends it to Pos[index] and advances
 * index. Closing a picture after the first step starts the next walk. Reset hides the picture and
 * resets both items and the count.
 */
using UnityEngine;

public class SiChouZhiLu_ItemManager : IteManager
{
    private SiChouZhiLu_Item SiChouZhiLu_Item;
    private SiChouZhiLu_Item Road;
    private int index = 0;
    public SiChouZhiLu_ItemManager(Transform lookat) : base(lookat)
    {
        SiChouZhiLu_Item = lookat.Find("Scene/ditu/zhangqian_待机").GetComponent<SiChouZhiLu_Item>();
        Road = lookat.Find("Scene/ditu/luxian").GetComponent<SiChouZhiLu_Item>();
    }

    public override void OnButtonClick(ButtonType buttonType)
    {
        if (buttonType == ButtonType.Type1Button)
        {
            if (!SiChouZhiLu_Item.Walk)
            {
                SiChouZhiLu_Item.MovePos(index);
                index = index + 1;
            }
        }
        else if (buttonType == ButtonType.Type2Button)
        {
            Road.SetRoadLine();
        }
    }

    public override void OnItemClick(bool isClick, RaycastHit raycastHit)
    {
        if (isClick)
        {
            GameManager.Instance.ShowPicPlane("Texture/" + raycastHit.transform.name);
        }
        else
        {
            GameManager.Instance.ShowPicPlane(string.Empty, false);
            // Example: after one press index is 1 and the walker goes to Pos[0]; closing its
            // picture sends it to Pos[1], and index becomes 2.
            if (index > 0)
            {
                OnButtonClick(ButtonType.Type1Button);
            }
        }
    }

    public override void OnReSet()
    {
        GameManager.Instance.ShowPicPlane(string.Empty, false);
        Road.OnReset();
        SiChouZhiLu_Item.OnReset();
        index = 0;
    }
}
