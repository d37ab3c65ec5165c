/// <summary>
/// The sound button plays the JueJu_Song clip through PlaySong.
/// </summary>
public class JueJuPlane : ItemTooltipPlane
    {
      //绝句 音频播放
        protected override void OnSoundButton()
        {
            PlaySong(new[] { SoundTypeEnum.JueJu_Song });
        }
    }
