/*
 * Routes the poem scene's two buttons. Type1Button calls ShowItem on every JueJu_Item under
 * Scene/HuangLi, Type2Button sends out a group of egrets, and other types do nothing. The egret
 * template is the scene object Scene/BaiLuPos/BaiLu. Its clones are kept in a PoolManager under
 * the template's name, so a later press can take one back instead of instantiating.
 */
using UnityEngine;



    public class JueJu_ItemManager : IteManager
    {
        private PoolManager PoolManager = new PoolManager();//对象池复用白鹭
        private Transform bailuPos; //生成白鹭位置

        private GameObject EgretPrefabs; //白鹭 预制体

        private JueJu_Item[] orioles;

        public JueJu_ItemManager(Transform lookat) : base(lookat)
        {
            orioles = lookat.Find("Scene/HuangLi").GetComponentsInChildren<JueJu_Item>();
            bailuPos = lookat.Find("Scene/BaiLuPos");
            EgretPrefabs = lookat.Find("Scene/BaiLuPos/BaiLu").gameObject;
        }

        public override void OnButtonClick(ButtonType buttonType)
        {
            if (buttonType == ButtonType.Type1Button)
            {
                //啼叫
                for (int i = 0; i < orioles.Length; i++)
                {

                    orioles[i].ShowItem(); //黄鹂物体 啼叫
                }
            }
            else if (buttonType == ButtonType.Type2Button)
            {
                //白鹭
                //生成白鹭 克隆多个白鹭 
                ARowOfWhiteEgretsAscendsTheBlcuSky();
            }
        }


        /// <summary>
        /// 一行白鹭上青天
        /// </summary>
        private void ARowOfWhiteEgretsAscendsTheBlcuSky()
        {
            // The template's name is the key for both lookup and registration, so clones match
            // whatever their own names are.
            var clone = PoolManager.GetGameObject(EgretPrefabs.name); //从回收站拿
            if (clone == null)
            {
                clone = Object.Instantiate(EgretPrefabs, bailuPos);
                clone.SetActive(true);
                // A new clone is registered with the pool once, while it is still playing.
                PoolManager.AddGameObject(EgretPrefabs.name, clone); //加回收铲
            }

            if (clone)
            {
                // Pooled or new, the clone is put back at the spawn point before each run, so
                // every run starts from there.
                clone.transform.position = bailuPos.position;
                clone.transform.rotation = bailuPos.rotation;
                var items = clone.GetComponentsInChildren<JueJu_Item>();

                for (int i = 0; i < items.Length; i++)
                {
                    //播放动画
                    items[i].ShowItem(true);
                }
            }
        }

    }
