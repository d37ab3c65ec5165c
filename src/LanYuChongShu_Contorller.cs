/*
 * Holds the two scene variants and the characters. Type1Button shows SceneItem[0] and hides
 * SceneItem[1], and every other type does the reverse. Item clicks pass the clicked character's
 * type to every character, so each one decides whether to walk or turn.
 */
using UnityEngine;


    public class LanYuChongShu_Contorller : MonoBehaviour
    {
        public GameObject[] SceneItem; //短松 和长嵩

        public LanYuChongShu_Item[] Items; //角色包两个

        void Start()
        {
            SceneItem[1].SetActive(false);
        }

        //按钮事件
        public void OnButtonClick(ButtonType buttonType)
        {
            var isButton1 = buttonType == ButtonType.Type1Button;//弹出第一场景
            SceneItem[0].SetActive(isButton1);
            SceneItem[1].SetActive(!isButton1);
        }

        //点击事件  的时候 控制角色 
        public void OnItemClick(ButtonType buttonType)
        {

            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].OnClick(buttonType); //根据按钮事件 
            }

        }
    }
