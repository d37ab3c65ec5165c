/*
 * Finds the boy's KongRongRangLi_Item at construction and passes it every button. A confirmed
 * scene click counts as ButtonType.None, which plays the Talk reaction.
 */
using UnityEngine;

    //让梨
    public class KongRongRangLi_ItemManager : IteManager
    {

        private KongRongRangLi_Item KongRongRangLi_Item; //播放动画

        public KongRongRangLi_ItemManager(Transform lookat) : base(lookat)
        {
            KongRongRangLi_Item = lookat.Find("Scene/krrl_boy_待机").GetComponent<KongRongRangLi_Item>();
        }

        //重写点击事件
        public override void OnItemClick(bool isClick, RaycastHit raycastHit)
        {
            if (isClick)
            {
                // Any confirmed click maps to None, whatever object was hit.
                OnButtonClick(ButtonType.None);

            }
        }

        //按钮点击 
        public override void OnButtonClick(ButtonType buttonType)
        {
            KongRongRangLi_Item.OnClick(buttonType);

        }
    }
