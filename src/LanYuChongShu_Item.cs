/*
 * Makes a character either turn its pivot and head toward another character or walk.
 * LanYuChongShu_Contorller passes the clicked character's type to each one. The clicked character,
 * whose own type matches, plays Move. The others set their target transforms to the angles stored
 * for that type and copy them onto Pivo and Head every LateUpdate. Awake fills those angles from
 * lookTypes, keyed by button type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


    //蓝玉崇 摇
    public class LanYuChongShu_Item : Item
    {

        public Transform Pivo; //轴心
        public Transform Head;//头
        private Vector3 PivoRotateTarget;//两个目标
        private Vector3 HeadRoteteTarget;

        public Transform PivoRotate;
        public Transform HeadRotete;
        public LookType[] lookTypes; //根据点击类型 

        private Dictionary<ButtonType, Vector3[]> LookPos = new Dictionary<ButtonType, Vector3[]>(); //存储目标位置

        public bool FollowTarget = false; //开始跟随
        public float RotateSpeed = 20f;



        protected override void Awake()
        {
            base.Awake();

            for (int i = 0; i < lookTypes.Length; i++)
            {
                // Dictionary.Add throws on a repeated ButtonType, so each type may appear only
                // once in lookTypes.
                LookPos.Add(lookTypes[i].ButtonType, lookTypes[i].Rotate);//添加目标点
            }
        }

        private void OnEnable()
        {
            FollowTarget = false; //跟随目标后 会一直旋转 且不能停止 所以这里要重置状态
        }


        //开始跟随
        private void LateUpdate()
        {
            if (!FollowTarget) return;
            //处理头的角度
            Head.rotation = HeadRotete.rotation;
            Pivo.rotation = PivoRotate.rotation;

          

        }

        public void OnClick(ButtonType buttonType)
        {
            // Without both target transforms the click is ignored entirely.
            if (!PivoRotate || !HeadRotete)
                return;
            string tringer = string.Empty;

            //点击按钮
            if (buttonType != ButtonType)
            {
                switch (buttonType)
                {
                    case ButtonType.None: //care快乐
                        tringer = "Luagh";
                        break;
                    case ButtonType.Type1Button: //看拍摄
                        tringer = "Idle";
                        break;
                    case ButtonType.Type2Button: //看触摸
                        tringer = "Idle";
                        break;
                    case ButtonType.Type3Button:
                        tringer = "Idle"; //看自由
                        break;
                }
                Animator.SetTrigger(tringer);

                if (buttonType == ButtonType.None)
                {
                    FollowTarget = false; //什么也不跟随
                }
                else
                {
                    // Needs an entry for this type with at least two angles: index 0 for the pivot
                    // and index 1 for the head. A missing type throws KeyNotFoundException.
                    PivoRotate.localEulerAngles = LookPos[buttonType][0]; //设置 目标点
                    HeadRotete.localEulerAngles = LookPos[buttonType][1];
                    FollowTarget = true;
                }
            }
            else
            {
                //走路
                Animator.SetTrigger("Move");
                FollowTarget = false;
            }

        }

        //控制角色
        private void PlayAnimation(string _name)
        {
            Animator.SetTrigger(_name);
        }

        [Serializable]
        public struct LookType
        {
            public ButtonType ButtonType; //类型 
            public Vector3[] Rotate;//角度
        }
    }
