/*
 * Finds the Player's JiuSeLu_Item at construction and turns confirmed scene clicks into move
 * orders. Only hits on objects carrying JiuSeLu_ClickItem count, and their button type and the hit
 * point go to Initpos.
 */
using UnityEngine;

    public class JiuSeLu_ItemManager : IteManager
    {

        private JiuSeLu_Item JiuSeLu_Item;

        public JiuSeLu_ItemManager(Transform lookat) : base(lookat)
        {
            JiuSeLu_Item = lookat.Find("Player").GetComponent<JiuSeLu_Item>();
        }

        public override void OnItemClick(bool isClick, RaycastHit raycastHit)
        {
            //点击地面 发送给JiuSeLu_Item
            if (isClick)
            {
                var item = raycastHit.transform.GetComponent<JiuSeLu_ClickItem>();//不同点脚印 喝水 走
                if (item)
                    JiuSeLu_Item.Initpos(raycastHit.point, item.ButtonType);
            }

        }
    }
