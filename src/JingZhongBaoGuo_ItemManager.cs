/*
 * Finds the JingZhongBaoGuo_Item at Scene/yufei once, at construction. It then forwards every
 * button to that item's Show, playing the JingZhongBaoGuo_Hors sound first for Type2Button.
 */
using UnityEngine;


    public class JingZhongBaoGuo_ItemManager : IteManager
    {

        private JingZhongBaoGuo_Item item;

        public JingZhongBaoGuo_ItemManager(Transform lookat) : base(lookat)
        {
            item = lookat.Find("Scene/yufei").GetComponent<JingZhongBaoGuo_Item>();
        }

        public override void OnButtonClick(ButtonType buttonType)
        {
            if (buttonType == ButtonType.Type2Button)
            {
                GameManager.Instance.PlaySound(SoundTypeEnum.JingZhongBaoGuo_Hors);
            }
            item.Show(buttonType);
        }
    }
