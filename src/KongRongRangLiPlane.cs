/*
 * Locks the camera, starts the looping music and subscribes DisableButton to GameManager.Callback,
 * which disables all item buttons for Time seconds. OnDestroy unsubscribes.
 */
using UnityEngine;

    public class KongRongRangLiPlane : ItemTooltipPlane
    {
        /// <summary>
        /// Inside this class the name Time means this field, not UnityEngine.Time.
        /// </summary>
        public float Time;


        protected override void Start()
        {
            base.Start();
            CameraController.Instance.LockCameraRotateAndScale(true);
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_kongRongRangLi,true,0.65f);
            GameManager.Instance.Callback += DisableButton;


        }

        //通过回调控制 按钮禁用
        private void DisableButton()
        {
            SetAllItemButtonDisableAndEnable(Time);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (GameManager.Instance)
            {
                GameManager.Instance.Callback -= DisableButton;
            }

        }
    }
