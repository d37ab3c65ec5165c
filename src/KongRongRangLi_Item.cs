/*
 * Plays the boy's reaction for each button as a trigger plus a matching sound. A new click is
 * ignored while the previous sound is still playing.
 */
using UnityEngine;

    //孔融让梨动画 播放 谦让动画  用梯子递给孔融   不同对象 播放不同动画
    public class KongRongRangLi_Item : Item
    {

      private  AudioSource AudioSource;//播放动画 
      //点击 控制不同动画
      public void OnClick(ButtonType buttonType)
      {
          if (AudioSource != null && AudioSource.isPlaying)
          {
              return;
          }
          string tringer = string.Empty;
          SoundTypeEnum sound = SoundTypeEnum.None; //孔融让梨音频

    
          switch (buttonType)
          {
              case ButtonType.None:
                  tringer = "Talk";
                  sound = SoundTypeEnum.KongRongRangLi_Talk;
                  // Callback is invoked directly, so it needs a subscriber, which
                  // KongRongRangLiPlane adds in Start; with none it throws NullReferenceException.
                  GameManager.Instance.Callback();
                  break;

              case ButtonType.Type1Button:
                  tringer = "No";
                  sound = SoundTypeEnum.KongRongRangLi_GeGe;
                  break;
              case ButtonType.Type2Button:
                  tringer = "No";
                  sound = SoundTypeEnum.KongRongRangLi_DiDi;
                  break;
              case ButtonType.Type3Button:
                  tringer = "Yes";
                  sound = SoundTypeEnum.KongRongRangLi_Yes;
                  break;

          }
          Animator.SetTrigger(tringer);
          // The returned source is kept so the check at the top can tell when this sound has
          // ended.
          AudioSource = GameManager.Instance.PlaySound(sound);

      }


    }
