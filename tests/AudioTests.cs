using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Job 1: AudioManager through GameManager — sound pools, BGM, songs, stops and where the clips come from.</summary>
public class AudioTests
{
    static GameManager Game()
    {
        Stage.Boot(AppRunModle.DeveloperMode);
        Stage.Start(1);
        return GameManager.Instance;
    }

    static AudioClip Clip(SoundTypeEnum sound, float seconds)
    {
        // At 1000 samples per second the clip lasts exactly seconds, e.g. 1.5f gives 1500 samples;
        // tests time their waits on these lengths.
        AudioClip clip = AudioClip.Create(sound.ToString(), (int)(seconds * 1000), 1, 1000, false);
        // GetAudioClip looks here first; the missing-clip error names this same "Audios/" path.
        Host.RegisterResource("Audios/" + sound, clip);
        return clip;
    }

    [Fact]
    public void SoundsTakeAFreeSourceOfTheirTypeAndStopByTypeOrSmoothly()
    {
        GameManager game = Game();
        Clip(SoundTypeEnum.snd_button, 1f);
        Clip(SoundTypeEnum.snd_system, 5f);

        AudioSource first = game.PlaySound(SoundTypeEnum.snd_button, AudioType.UI);
        AudioSource second = game.PlaySound(SoundTypeEnum.snd_system, AudioType.UI);
        Host.RunFrames(1);
        Assert.NotSame(first, second);
        Assert.True(first.isPlaying && second.isPlaying);
        // A clip from Resources comes back as a copy, hence the "(Clone)" suffix.
        Assert.Equal("snd_button(Clone)", first.clip.name);
        Assert.Equal("UI AudioSourse Parent", second.transform.parent.name);
        // Past the 1 s button clip, so its source is free again and the next UI sound reuses it.
        Host.RunSeconds(1.1f);
        Assert.Same(first, game.PlaySound(SoundTypeEnum.snd_system, AudioType.UI));

        AudioSource loop = game.PlaySound(SoundTypeEnum.snd_button, AudioType.Loop);
        Host.RunSeconds(2f);
        Assert.True(loop.isPlaying);
        // A Loop stop fades: ten frames on it still plays at lower volume, and it is silent by
        // frame 51.
        game.StopAudio(AudioType.Loop);
        Host.RunFrames(10);
        Assert.True(loop.isPlaying && loop.volume < 1f);
        Host.RunFrames(41);
        Assert.False(loop.isPlaying);
        // Stopping one type leaves sources of other types playing.
        Assert.True(first.isPlaying);

        // Stopping a single source ends it within two frames.
        game.StopAudio(first, 0.5f);
        Host.RunFrames(2);
        Assert.False(first.isPlaying);
        Stage.NoExceptions();
    }

    [Fact]
    public void BgmFadesInCrossFadesKeepsPlayingWhenAskedAgainAndStopsAndResumesAtItsStartVolume()
    {
        GameManager game = Game();
        Clip(SoundTypeEnum.BGM_BaBaoFan, 30f);
        Clip(SoundTypeEnum.BGM_Cao, 30f);
        Clip(SoundTypeEnum.snd_button, 1f);

        game.PlayBGM(SoundTypeEnum.BGM_BaBaoFan, true, 0.5f);
        Host.RunSeconds(2.2f);
        AudioSource bgm = game.transform.Find("BGM").GetComponent<AudioSource>();
        Assert.Equal("BGM_BaBaoFan(Clone)", bgm.clip.name);
        Assert.True(bgm.isPlaying && bgm.loop);
        Assert.Equal(0.5f, bgm.volume, 3);
        float position = bgm.time;
        // Asking again for the music that is already on neither restarts it nor changes its
        // volume.
        game.PlayBGM(SoundTypeEnum.BGM_BaBaoFan, true, 0.5f);
        Host.RunFrames(5);
        Assert.True(bgm.time > position);
        Assert.Equal(0.5f, bgm.volume, 3);

        game.PlayBGM(SoundTypeEnum.BGM_Cao, true, 0.5f);
        Host.RunFrames(25);
        Assert.Equal("BGM_BaBaoFan(Clone)", bgm.clip.name);
        // Halfway through the cross-fade the old clip is still on, about halfway down from 0.5.
        Assert.InRange(bgm.volume, 0.2f, 0.3f);
        // A sound's smooth play leaves the music's cross-fade running.
        game.PlaySound(SoundTypeEnum.snd_button, AudioType.Common, true);
        Host.RunSeconds(2f);
        Assert.Equal("BGM_Cao(Clone)", bgm.clip.name);
        Assert.Equal(0.5f, bgm.volume, 3);

        // Music stops after a fade; StopAudio(false) brings it back at its own start volume, not
        // at the faded one.
        game.StopAudio(true);
        Host.RunFrames(26);
        Assert.False(bgm.isPlaying);
        game.StopAudio(false);
        Host.RunSeconds(1.1f);
        Assert.True(bgm.isPlaying);
        Assert.Equal("BGM_Cao(Clone)", bgm.clip.name);
        Assert.Equal(0.5f, bgm.volume, 3);
        Stage.NoExceptions();
    }

    [Fact]
    public void AStopOfAnotherSoundLeavesTheMusicsFadesAndTheMusicAskedForWhileOffIsTheCurrentOne()
    {
        GameManager game = Game();
        Clip(SoundTypeEnum.BGM_BaBaoFan, 30f);
        Clip(SoundTypeEnum.BGM_Cao, 30f);
        Clip(SoundTypeEnum.snd_button, 30f);
        game.PlayBGM(SoundTypeEnum.BGM_BaBaoFan);
        Host.RunSeconds(2f);
        AudioSource loop = game.PlaySound(SoundTypeEnum.snd_button, AudioType.Loop);
        game.PlayBGM(SoundTypeEnum.BGM_Cao);
        game.StopAudio(AudioType.Loop);
        Host.RunSeconds(3f);
        // The Loop stop during the cross-fade must not cut it short: the new music still takes
        // over.
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_Cao) && !Stage.Playing(SoundTypeEnum.BGM_BaBaoFan));
        Assert.False(loop.isPlaying);

        loop = game.PlaySound(SoundTypeEnum.snd_button, AudioType.Loop);
        game.StopAudio(true);
        Host.RunFrames(5);
        game.StopAudio(AudioType.Loop);
        Host.RunFrames(5);
        game.StopAudio(false);
        Host.RunSeconds(3f);
        Assert.False(loop.isPlaying);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_Cao));

        game.StopAudio(true);
        // Music asked for while audio is off is what plays on resume, and it stays replaceable
        // afterwards.
        game.PlayBGM(SoundTypeEnum.BGM_BaBaoFan);
        Host.RunSeconds(1f);
        game.StopAudio(false);
        Host.RunSeconds(3f);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_BaBaoFan));
        game.PlayBGM(SoundTypeEnum.BGM_Cao);
        Host.RunSeconds(3f);
        Assert.True(Stage.Playing(SoundTypeEnum.BGM_Cao));
        Stage.NoExceptions();
    }

    [Fact]
    public void ASongPlaysItsClipsInTurnAndStopsWhenAsked()
    {
        GameManager game = Game();
        foreach (SoundTypeEnum s in new[] { SoundTypeEnum.Lotus, SoundTypeEnum.Nuts, SoundTypeEnum.Longan })
            Clip(s, 0.5f);

        // None entries are skipped: after the 0.5 s Lotus clip the source moves straight on to
        // Nuts.
        AudioSource song = game.PlaySongSound(true, SoundTypeEnum.Lotus, SoundTypeEnum.None, SoundTypeEnum.Nuts, SoundTypeEnum.Longan);
        Assert.Equal("Lotus(Clone)", song.clip.name);
        Host.RunSeconds(0.6f);
        Assert.Equal("Nuts(Clone)", song.clip.name);
        Assert.True(song.isPlaying);
        game.PlaySongSound(false);
        Host.RunSeconds(1f);
        Assert.False(song.isPlaying);
        // A stopped song keeps its last clip on the source.
        Assert.Equal("Nuts(Clone)", song.clip.name);
        Stage.NoExceptions();
    }

    [Fact]
    public void ClipsComeFromResourcesThenTheSoundBundleAsMp3ThenWavAndAMissingClipPlaysNothing()
    {
        Stage.Boot(AppRunModle.PackageMateril, "3");
        Host.Placeholders = false;
        Stage.SharedPanels();
        Stage.Panel<BaBaoFan_ItemPlane>(UIType.BaBaoFanPlane, (go, p) => Stage.LessonPanelButtons(go));
        Clip(SoundTypeEnum.Glutinousrice, 1f);
        AudioClip mp3 = AudioClip.Create("Lotus", 1000, 1, 1000, false);
        AudioClip bgm = AudioClip.Create("BGM_BaBaoFan", 30000, 1, 1000, false);
        Stage.Lesson(CoursewareName.BaBaoFan, () => { }, new Dictionary<string, Object>
        {
            ["Glutinousrice.mp3"] = AudioClip.Create("Glutinousrice", 1000, 1, 1000, false),
            ["Lotus.mp3"] = mp3,
            ["Lotus.wav"] = AudioClip.Create("Lotus", 1000, 1, 1000, false),
            ["BGM_BaBaoFan.wav"] = bgm,
        });
        Stage.Start(10);
        GameManager game = GameManager.Instance;

        // Resources win over the bundle even when both hold the clip.
        Assert.Equal("Glutinousrice(Clone)", game.GetAudioClip(SoundTypeEnum.Glutinousrice).name);
        // In the bundle .mp3 wins over .wav, and the bundle clip is returned as it is, not copied.
        Assert.Same(mp3, game.GetAudioClip(SoundTypeEnum.Lotus));
        Host.RunSeconds(1.5f);
        Assert.Same(bgm, game.transform.Find("BGM").GetComponent<AudioSource>().clip);

        // A clip found nowhere gives null and logs an error instead of throwing.
        Assert.Null(game.PlaySound(SoundTypeEnum.Raisins, AudioType.Common));
        Assert.True(Host.Logs.Exists(l => l.type == LogType.Error && l.message == "目录：Audios/Raisins没有找到！"));
        Stage.NoExceptions();
    }
}
