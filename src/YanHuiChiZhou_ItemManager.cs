/*
 * Turns ingredient button clicks into a mixed colour. Each click shows the items for that
 * ButtonType and feeds them to MaterialManager, which tracks a combined ZouType; when AddItem
 * returns true, GameManager.Callback fires. ButtonType.None, sent after the panel's Make sequence,
 * hands the combined ZouType to the Zhou as a texture index and hides the ingredients. OnReSet
 * clears the manager, hides the Zhou and resets every ingredient.
 */
using System.Collections.Generic;

using UnityEngine;

public class YanHuiChiZhou_ItemManager : IteManager
{

    private YanHuiChiZhou_Item[] YanHuiChiZhou_Item;

    private YanHuiChiZhou_Zhou Zhou;

    /// <summary>
    /// The integer values double as indexes into YanHuiChiZhou_Zhou.textures, so that array must
    /// follow this order.
    /// </summary>
    public enum ZouType
    {
        White,
        Yellow,
        Red,
        Brown,
        None

    }

    public YanHuiChiZhou_ItemManager(Transform lookat) : base(lookat)
    {
        YanHuiChiZhou_Item = lookat.GetComponentsInChildren<YanHuiChiZhou_Item>();

        Zhou = lookat.Find("Scene/Zhou").GetComponent<YanHuiChiZhou_Zhou>();
    }


    public override void OnButtonClick(ButtonType buttonType)
    {

        if (buttonType == ButtonType.None)
        {
            int index = manager.GetZhouType();

            Zhou.SetTexture(index);

            for (int i = 0; i < YanHuiChiZhou_Item.Length; i++)
            {
                YanHuiChiZhou_Item[i].ShowItem(false);
            }
        }
        else
        {
            for (int i = 0; i < YanHuiChiZhou_Item.Length; i++)
            {
                // Every item with the clicked ButtonType is shown and added in turn until one
                // makes AddItem return true; the loop stops after that one.
                if (YanHuiChiZhou_Item[i].ButtonType == buttonType)
                {

                    YanHuiChiZhou_Item[i].ShowItem(true);

                    if (manager.AddItem(YanHuiChiZhou_Item[i]))
                    {
                        GameManager.Instance.Callback();
                        break;
                    }
                }
            }
        }

    }

    public override void OnReSet()
    {
        manager.OnReset();
        Zhou.OnReset();
        for (int i = 0; i < YanHuiChiZhou_Item.Length; i++)
        {
            YanHuiChiZhou_Item[i].OnReset();
        }
    }

    MaterialManager manager = new MaterialManager();

    class MaterialManager
    {
        int count;

        Dictionary<ItemType, List<YanHuiChiZhou_Item>> Materials = new Dictionary<ItemType, List<YanHuiChiZhou_Item>>();

        ZouType ZouType = ZouType.None;

        /// <summary>
        /// 添加原材料
        /// </summary>
        /// <param name="item"></param>
        /// <returns>1:原材料制作完成</returns>
        public bool AddItem(YanHuiChiZhou_Item item)
        {

            // Only ItemType.One raises count, so only such an item can make AddItem start
            // returning true.
            if (item.ItemType == ItemType.One)
            {
                count++;
            }


            List<YanHuiChiZhou_Item> list = null;
            if (Materials.ContainsKey(item.ItemType))
            {
                list = Materials[item.ItemType];
            }
            else
            {
                list = new List<YanHuiChiZhou_Item>();
                Materials.Add(item.ItemType, list);
            }
            Materials[item.ItemType].Add(item);

            // From None or White the new item's colour is taken; from Yellow or Red, a different
            // non-White colour turns the mix Brown; Brown stays Brown. Example: Yellow then White
            // stays Yellow, Yellow then Red gives Brown, White then Red gives Red.
            switch (ZouType)
            {
                case ZouType.White:
                case ZouType.None:
                    ZouType = item.ZouType;
                    break;
                case ZouType.Yellow:
                    if (ZouType != item.ZouType && item.ZouType != YanHuiChiZhou_ItemManager.ZouType.White)
                    {
                        ZouType = YanHuiChiZhou_ItemManager.ZouType.Brown;
                    }
                    break;
                case ZouType.Red:
                    if (ZouType != item.ZouType && item.ZouType != YanHuiChiZhou_ItemManager.ZouType.White)
                    {
                        ZouType = YanHuiChiZhou_ItemManager.ZouType.Brown;
                    }
                    break;
                default:
                    break;
            }

            // Stays true for every later add until OnReset sets count back to 0.
            return count > 0;

        }

        public int GetZhouType()
        {
            return (int)ZouType;
        }

        public void OnReset()
        {
            ZouType = ZouType.None;
            foreach (var item in Materials)
            {
                item.Value.Clear();
            }
            count=0;
        }
    }
}
