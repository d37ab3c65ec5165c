/*
 * Finds the scene's LanYuChongShu_Contorller and passes it every button. On a confirmed click that
 * hits a character, it picks looping music by the character's type (the laugh clip for None, the
 * second music otherwise). It then forwards that type to the controller.
 */
using DG.Tweening;
using UnityEngine;


    public class LanYuChongShu_ItemManager : IteManager
    {

        private LanYuChongShu_Contorller Contorller;

        public LanYuChongShu_ItemManager(Transform lookat) : base(lookat)
        {
            Contorller =lookat.Find("Scene").GetComponent<LanYuChongShu_Contorller>();
            InitTarget(lookat.Find("TouchPos")); //获取摄像机跟随的目标位置
        }

        public override void OnButtonClick(ButtonType buttonType)
        {
            Contorller.OnButtonClick(buttonType);


        }

        public override void OnItemClick(bool isClick, RaycastHit raycastHit)
        {
            if (isClick)
            {
                //点击角色
                var item = raycastHit.transform.GetComponent<LanYuChongShu_Item>();
                // Hits on objects without LanYuChongShu_Item are ignored.
                if (item)
                {
                    if (item.ButtonType == ButtonType.None)
                    {
                        GameManager.Instance.PlayBGM(SoundTypeEnum.LanYuChongShu_Laugh,true,0.65f);
                    }
                    else
                    {
                        GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LanYuChongShu2, true, 0.65f);
                    }

                    Contorller.OnItemClick(item.ButtonType);
                }
            }

        }

    }
