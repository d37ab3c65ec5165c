/*
 * Animates one bird with its own looping sound. OnShow(true) disables the Animator and schedules
 * PlayAnimation after a random delay of up to one second, so several birds start out of step.
 * PlayAnimation starts the sound, schedules its stop after SoundTime and plays a call or flight
 * state. Hiding cancels the pending start and stops the sound at once.
 */
using UnityEngine;

    public class JueJu_Item : Item
    {


        private AudioSource AudioSource;//搞一个音源 给绝句上面的几个物体 播放音源 

        public bool StartHid = false; //开始隐藏
        public float SoundTime = 5; //音效的持续时间


        private void Start()
        {
            if (StartHid)
            {
                StartHid = false;
                gameObject.SetActive(false);
            }
        }

        protected override void OnShow(bool show)
        {
            if (show)
            {
                if (Animator)
                    Animator.enabled = false;
                CancelInvoke("PlayAnimation");
                Invoke("PlayAnimation", Random.Range(0f, 1f));

                if (Animator)
                    Animator.enabled = false;


            }
            else
            {
                CancelInvoke("PlayAnimation");
                CancelInvoke("AudioSourcesStop");
                AudioSourcesStop(); //隐藏的时候 停止音频
            }
        }

        private void PlayAnimation()
        {
            if (AudioSource == null)
            {
                // The sound is picked by offset from BGM_Jueju: a ButtonType with underlying value
                // 2 plays the member two places after BGM_Jueju. The first play gets a looping
                // source from GameManager at volume 0.3.
                AudioSource = GameManager.Instance.PlaySound((SoundTypeEnum)((int)ButtonType + (int)SoundTypeEnum.BGM_Jueju), AudioType.Loop,
                    false, 0.3f);
            }
            else
            {
                //更新音频
                var clip = ResourcesManager.LoadItem<AudioClip>((SoundTypeEnum)((int)ButtonType + (int)SoundTypeEnum.BGM_Jueju) + string.Empty, true);
                // Later plays reuse the held source and load the clip by the same enum member's
                // name.
                AudioSource.clip = clip;
                AudioSource.Play();
            }
            // Each call restarts the stop timer, so the sound ends SoundTime seconds (5 by
            // default) after the latest play.
            StopSound();
            if (Animator) //播放啼叫动画
                Animator.enabled = true;
            if (ButtonType == ButtonType.Type1Button)
            {
                if (Animator)
                    Animator.Play("啼叫");
            }
            else if (Animator)
            {
                Animator.Play("飞行");
            }

        }


        public override void OnReset()
        {
            // Only the pending start is cancelled; a scheduled stop still runs.
            CancelInvoke("PlayAnimation");
        }


        public void StopSound()
        {
            CancelInvoke("AudioSourcesStop");
            Invoke("AudioSourcesStop", SoundTime);
        }

        //停止声音
        private void AudioSourcesStop()
        {
            if (AudioSource)
            {
                AudioSource.Stop();
            }
            // A stopped source goes back to the pool, so the next play takes its own.
            AudioSource = null;
        }
    }
