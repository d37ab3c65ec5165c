/*
 * Switches between two camera modes. The control button locks the camera, sends Type2Button, shows
 * the touch helper, changes the camera settings and plays the second music. The look button stops
 * the looping audio, unlocks the camera, hides the helper, sends Type1Button and plays the first
 * music.
 */
using DG.Tweening;

using UnityEngine;


    public class LanYuChongShuPlane : ItemTooltipPlane
    {
        protected override void OnControlButton()
        {
            //控制声音 注视摄像机
            ChooseButton = ControlButton.gameObject;  //记录按钮
            ShowButtonEffect(ChooseButton);
            ShowScaleButton(false);
            CameraController.Instance.LockCameraRotateAndScale(true);
            GameManager.Instance.OnButtonClick(ButtonType.Type2Button);

            GameManager.Instance.ShowHelper(HelperType.Touch,true);
            ChangeCamera(10, 0, 7, 7, 4, 10, -360, 360, -10, 80);
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LanYuChongShu2,true,0.65f);

        }

        protected override void OnLookButton()
        {
            GameManager.Instance.StopAudio(AudioType.Loop);
            //长高声音 
            ChooseButton = LookButton.gameObject;
            ShowButtonEffect(ChooseButton);
            ShowScaleButton(true);
            CameraController.Instance.LockCameraRotateAndScale(false);
            GameManager.Instance.ShowHelper(HelperType.Touch,false);

            // In LanYuChongShu_Contorller.OnButtonClick, Type1Button shows SceneItem[0] and any
            // other type shows SceneItem[1].
            GameManager.Instance.OnButtonClick(ButtonType.Type1Button);
            GameManager.Instance.PlayBGM(SoundTypeEnum.BGM_LanYuChongShu,true,0.65f);

        }
    }
