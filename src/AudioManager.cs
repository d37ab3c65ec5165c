/*
 * Plays sound effects, background music and a sequence of clips, all through AudioSource
 * components it creates under its own GameObject and groups by AudioType. Clips are loaded once
 * per SoundTypeEnum, from Resources or ResourcesManager, and cached in AudiosClipData. Effects
 * take an idle source of their type from GetAudioSource, which adds a new one through AddAudios
 * when none is free. The source is then set up and played at once, or handed to a coroutine that
 * fades out, swaps the clip and fades in. Background music uses the single BGMSource. PlayBGM,
 * StopBGM and PauseBGM share stopBGM, pause, UpBGM and UpAudioClip, and the SmoothSound and stop
 * coroutine handles keep music fades from running against each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class AudioManager : MonoBehaviour
{
    #region Reference

    /// <summary>
    /// 存储音频（一个音效类型，一种音频播放不能重复用）
    /// </summary>
    Dictionary<AudioType, List<AudioSource>> Audios = new Dictionary<AudioType, List<AudioSource>>();

    /// <summary>
    /// 一个音频类型的Parent
    /// </summary>
    Dictionary<AudioType, Transform> Parents = new Dictionary<AudioType, Transform>();

    /// <summary>
    /// 存储读取过的音频
    /// </summary>
    Dictionary<SoundTypeEnum, AudioClip> AudiosClipData = new Dictionary<SoundTypeEnum, AudioClip>();

    /// <summary>
    /// Created on first request by GetAudioSource(AudioType.AudioBGM) as a child named BGM directly
    /// under this object. Nothing here adds it to Audios, so the per-type loops in
    /// GetAudiosIsPlaying, StopAudio(AudioType) and Clear's pool pass skip it, and Clear stops it
    /// separately.
    /// </summary>
    AudioSource BGMSource;

    Transform audiosParent;
    /// <summary>
    /// Created on first access as an "Audios" child of this object, holding one parent per
    /// AudioType. Unity's null check also recreates it if the object was destroyed.
    /// </summary>
    Transform AudiosParent
    {
        get
        {
            if(audiosParent==null)
            {
                audiosParent = new GameObject("Audios").transform;
                audiosParent.SetParent(transform);
            }
            return audiosParent;
        }
    }

    /// <summary>
    /// 平滑播放音频的携程
    /// </summary>
    Coroutine SmoothSound;

    /// <summary>
    /// 播放一段音频的携程
    /// </summary>
    Coroutine SongCoroutine;
    /// <summary>
    /// 停止背景音乐的携程
    /// </summary>
    Coroutine stop;
    /// <summary>
    /// Flipped by each PauseBGM call and set back to false by StopBGM.
    /// </summary>
    bool pause;

    /// <summary>
    /// 停止播放
    /// </summary>
    bool stopBGM = false;

    /// <summary>
    /// 上一个播放的音频
    /// </summary>
    AudioClip UpAudioClip;

    /// <summary>
    /// 上一个播放的背景音乐
    /// </summary>
    SoundTypeEnum UpBGM= SoundTypeEnum.None;

    /// <summary>
    /// 背景音乐初使音量
    /// </summary>
    float BGMStartVolume = 0.65f;
    #endregion

    #region PlaySound

    /// <summary>
    /// 播放音效（随机，平滑，不平滑）
    /// </summary>
    /// <param name="soundType">音频类型</param>
    /// <param name="audioType">音频播放类型</param>
    /// <param name="smooth">是否平滑处理</param>
    /// <returns></returns>
    public AudioSource PlaySound(SoundTypeEnum soundType, AudioType audioType = AudioType.Common, bool smooth = false,float volume=1)
    {
        // A clip that cannot be loaded comes back as null. The overload below then returns null on
        // the plain path, or a source with no fade on the smooth path.
        AudioClip clip = GetAudioClip(soundType);
        return PlaySound(clip, audioType, smooth,volume);
    }

    public AudioSource PlaySound(AudioClip clip, AudioType audioType = AudioType.Common,bool smooth=false,float volume=1)
    {
        // A zero or negative volume plays nothing and takes no source from the pool.
        if (volume <= 0)
            return null;
        AudioSource audioSource = null;

        if (smooth)
        {
            // The idle source is taken and returned now, while its fade runs over the next frames.
            // The fade starts from whatever volume that source was left at.
            audioSource = GetAudioSource(audioType);
            PlaySoundSmooth(audioSource, clip, audioType, smooth, volume);
        }
        else
        {
            // Passing null as the second argument selects the overload taking an AudioSource,
            // which then fetches one from the pool itself.
            audioSource = PlaySound(clip,null,audioType, volume);
        }
        return audioSource;
    }

    /// <summary>
    /// 播放一次音频
    /// </summary>
    /// <param name="audioClip"></param>
    /// <param name="audioSource"></param>
    /// <param name="audioType"></param>
    /// <param name="volume"></param>
    /// <returns></returns>
    public AudioSource PlaySound(AudioClip audioClip, AudioSource audioSource = null, AudioType audioType= AudioType.Common, float volume = 1)
    {
        // A null clip returns before any source is taken, so the pool does not grow.
        if (audioClip == null)
            return null;
        // 获取AudioSource
        if (audioSource == null)
            audioSource = GetAudioSource(audioType);
        // 设置音频
        audioSource.clip = audioClip;
        // Sets the volume, and sets loop for Common, Loop and AudioBGM. Song and other types keep
        // their previous loop value.
        SetAudio(audioSource, audioType, volume);
        audioSource.Play();
        return audioSource;
    }

    public void PlayBGM(SoundTypeEnum soundTypeEnum,bool smooth=true, float volume = 0.65f)
    {
        // The volume, clip and name are stored even when BGM is stopped, so StopBGM(false) resumes
        // with them.
        BGMStartVolume = volume;
        AudioClip clip = GetAudioClip(soundTypeEnum);
        UpAudioClip = clip;
            // While the music is stopped, only the track name is kept. A later StopBGM(false)
            // fades in UpAudioClip instead of starting anything here.
            if (stopBGM)
            {
                UpBGM = soundTypeEnum;
                return;
            }

            if (BGMSource == null)
            {
                BGMSource = GetAudioSource(AudioType.AudioBGM);
            }

            // Asking again for the current track does nothing, so it is not restarted.
            if (UpBGM == soundTypeEnum)
            {
                return;
            }
            // Recorded before the volume and clip checks, so a request that returns there still
            // counts as the current track for the repeat check above.
            UpBGM = soundTypeEnum;

            if (volume <= 0 || clip == null)
                return;
            //设置背景音乐属性
            SetAudio(BGMSource, AudioType.AudioBGM, volume);
            // SetAudio has just raised BGMSource to the target volume. The fade therefore first
            // lowers it to 0 and then raises it again, 0.01 per frame. For 0.65 that is 65 frames
            // down, a clip swap, then 65 frames up.
            if (smooth)
            {
                PlaySoundSmooth(BGMSource, clip, AudioType.AudioBGM, smooth, volume);
            }
            else
            {
                // Goes through GetAudioSource(AudioBGM), which returns BGMSource, so the clip is
                // swapped and played at once.
                PlaySound(clip, AudioType.AudioBGM, false, volume);
            }
    }

    /// <summary>
    /// 平滑的播放音频
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="audioClip"></param>
    /// <param name="audio"></param>
    /// <param name="smooth"></param>
    void PlaySoundSmooth(AudioSource audioSource, AudioClip audioClip, AudioType audio, bool smooth = true, float volume = 0.65f)
    {
        // Without a clip no coroutine starts, and SmoothSound keeps any fade already running.
        if (audioClip == null)
            return;
        // Only one smooth fade of the music runs at a time; a new one stops the previous fade partway,
        // and a sound's smooth play leaves the music's fade running.
        bool music = audioSource == BGMSource;
        if (music && SmoothSound != null)
            StopCoroutine(SmoothSound);
        Coroutine fade = StartCoroutine(PlaySoundSmooth(audioClip, audio, volume,audioSource));
        if (music)
            SmoothSound = fade;
    }

    /// <summary>
    /// The step is a fixed 0.01 of volume per frame, so the fade length depends on frame rate, not
    /// on elapsed time.
    /// </summary>
    IEnumerator PlaySoundSmooth(AudioClip audioClip, AudioType type, float volume = 0.65f, AudioSource source = null)
    {
        if (source == null)
            source = GetAudioSource(type);
        while (source.volume > 0)
        {
            source.volume = Mathf.MoveTowards(source.volume, 0, 0.01f);
            yield return null;
        }
       // The new clip starts only once the volume has reached 0, so the old clip is never heard at
       // full level after the swap.
       source.clip = audioClip;
        if (source.clip != null)
            source.Play();

        // Raises the volume toward the requested level from 0 after the swap.
        while (source.volume < volume)
        {
            source.volume = Mathf.MoveTowards(source.volume, volume, 0.01f);
            yield return null;
        }
    }

    #endregion

    #region PlaySong

    /// <summary>
    /// 播放一段音乐
    /// </summary>
    /// <param name="play"></param>
    /// <param name="soundType"></param>
    /// <returns></returns>
    public AudioSource PlaySong(bool play, params SoundTypeEnum[] soundType)
    {
        // All sequences share one Song source, so a new call always takes over the one already in
        // use.
        AudioSource audio = GetSongAudioSource();
        // The sequence coroutine treats volume above 0 as "keep going". Restoring 1 here undoes an
        // earlier StopAudio fade, which left the volume at 0.
        audio.volume = 1;

        if (play)
        {

            // Cancels an earlier sequence, so only one drives the shared source at a time.
            if (SongCoroutine != null)
                StopCoroutine(SongCoroutine);

          SongCoroutine =  StartCoroutine(PlaySong(audio, soundType));
        }
        else
        {
            if (SongCoroutine != null)
                StopCoroutine(SongCoroutine);
            // The play = false path cancels the sequence and stops the source immediately, without
            // a fade.
            audio.Stop();
        }



        return audio;
    }

    IEnumerator PlaySong(AudioSource audio, SoundTypeEnum[] soundType)
    {
        // Every clip except the last is played in order, and each one is awaited. For [A, None,
        // B], A plays to its end, None is skipped, and B is started in the final step.
        for (int i = 0; i < soundType.Length - 1; i++)
        {
            if (soundType[i] == SoundTypeEnum.None)
                continue;
            audio.clip = GetAudioClip(soundType[i]);
            audio.Play();
            //一直等到播放完成或者已经停止播放停止播放
            while (audio.isPlaying && audio.volume > 0)
            {
                yield return null;
            }
        }

        // If the sequence was faded out, the final clip is not started. When it is started,
        // nothing waits for it to end.
        if(audio.volume>0)
        {
            int index = soundType.Length - 1;
            audio.clip = GetAudioClip(soundType[index]);
            audio.Play();
        }
    }

    /// <summary>
    /// 获取当前可以使用的音效类型
    /// </summary>
    /// <returns></returns>
    public AudioSource GetSongAudioSource()
    {
        AudioSource audio = null;
        // Reuses the first Song source. A new one is added only when the list is missing or its
        // first entry is null or destroyed.
        if (Audios.ContainsKey(AudioType.Song))
        {
            audio = Audios[AudioType.Song][0];
        }

        if (audio == null)
            audio = AddAudios(AudioType.Song);

        return audio;
    }

    /// <summary>
    /// 查询单声道内容是否在播放
    /// </summary>
    /// <returns></returns>
    public bool SongIsPlaying()
    {
        // Querying creates the Song source if none exists yet, so the null check below does not
        // catch a missing source.
        AudioSource audio = GetSongAudioSource();
        if (audio == null || !audio.isPlaying)
            return false;

        return true;
    }
    #endregion

    #region AudioManager

    /// <summary>
    /// 新增一个音频
    /// </summary>
    /// <param name="audioType"></param>
    /// <returns></returns>
    AudioSource AddAudios(AudioType audioType)
    {
        Transform parent = null;

        //一种音效类型，只有一个parent
        if (Parents.ContainsKey(audioType))
        {
            parent = Parents[audioType];
        }
        // One parent per type, named after the type and placed under AudiosParent. Unity's null
        // check also treats a destroyed parent as missing.
        if (parent == null)
        {
            parent = new GameObject(audioType.ToString() + " AudioSourse Parent").transform;
            parent.SetParent(AudiosParent);
            Parents.Add(audioType, parent);
        }

        AudioSource audio = null;

        //一种音效可有同时存在1-N个，(一个音效类型，一种音频播放不能重复用)
        List<AudioSource> audios;
        // A new source is appended to the existing list for its type. The pool only grows here;
        // entries are removed only when their object is destroyed.
        if (Audios.ContainsKey(audioType))
        {
             audios = Audios[audioType];
            GameObject go = new GameObject();
            go.name = audioType.ToString();
            go.transform.SetParent(parent);
            audio = go.AddComponent<AudioSource>();
            audio.playOnAwake = false;
            audios.Add(audio);
        }
        else
        {
             // The first source of a type creates that type's list and registers it in Audios.
             audios = new List<AudioSource>();
            GameObject go = new GameObject();
            go.name = audioType.ToString();
            go.transform.SetParent(parent);
            audio = go.AddComponent<AudioSource>();
            audios.Add(audio);
            Audios.Add(audioType, audios);
        }
        return audio;
    }

    /// <summary>
    /// 获取音效，没有则新增
    /// </summary>
    /// <param name="audioType"></param>
    /// <returns></returns>
    AudioSource GetAudioSource(AudioType audioType)
    {
        AudioSource audio = null;

        //用于播放BGM
        if (audioType == AudioType.AudioBGM)
        {
            // The music source is parented directly to this object, not under AudiosParent, and is
            // returned on every later call.
            if (BGMSource == null)
            {
                GameObject obj = new GameObject("BGM");
                BGMSource = obj.AddComponent<AudioSource>();
                obj.transform.SetParent(transform);
                return BGMSource;
            }
            else
                return BGMSource;
        }

        if (Audios.ContainsKey(audioType))
        {
            // A Song request always takes the first source, even while it is playing, so it
            // interrupts what is on it.
            if (audioType == AudioType.Song)
            {
                audio = Audios[audioType][0];
            }
            else
            {
                // Takes the first source that is not playing. Sources still busy are left alone,
                // so overlapping effects each get their own source.
                List<AudioSource> audios = Audios[audioType];
                for (int i = 0; i < audios.Count; i++)
                {
                    if (audios[i] == null)
                    {
                        // Entries whose object was destroyed are dropped from the list as they are
                        // met.
                        audios.Remove(audios[i]);
                        continue;
                    }
                    if (!audios[i].isPlaying)
                    {
                        audio = audios[i];
                        break;
                    }
                }
            }
        }

        //当前没有合适的Audio组件
        if (audio == null)
            audio = AddAudios(audioType);

        // Also set here because the branch of AddAudios that creates a new list does not set it.
        audio.playOnAwake = false;
        return audio;

    }

    #endregion

    #region Universal
    /// <summary>
    /// 获取对应声音
    /// 思路从本地获取（对应Audios访问），如果本地没有则加入声音的key,检测Dictionary
    /// </summary>
    /// <param name="soundType"></param>
    /// <returns></returns>
    public AudioClip GetAudioClip(SoundTypeEnum soundType)
    {
        AudioClip ac = null;
        //已经存储了
        if (AudiosClipData.ContainsKey(soundType))
        {
            ac = AudiosClipData[soundType];
        }
        //未存储读取
        else
        {
            // Looks first under the Resources path Audios/ followed by the enum name.
            AudioClip Waveac = Resources.Load<AudioClip>("Audios/" + soundType.ToString());
            if (Waveac)
            {
                // A copy made with Instantiate is kept, and the loaded asset is released with
                // Resources.UnloadAsset.
                ac = Instantiate(Waveac);
                Resources.UnloadAsset(Waveac);
            }
            else
            {
                // Without a Resources asset, ResourcesManager is asked for an .mp3 file, then for
                // a .wav file.
                if (ac == null)
                {
                    //不使用Resource加载Audio
                    ac = ResourcesManager.LoadItem<AudioClip>(soundType + ".mp3", true);
                }

                if (ac == null)
                {
                    ac = ResourcesManager.LoadItem<AudioClip>(soundType + ".wav", true);
                }

            }

            // Failed loads are logged and not cached, so every later request for that sound tries
            // the load again.
            if (ac == null)
            {
                Debug.LogError("目录：Audios/" + soundType.ToString() + "没有找到！");
                return null;
            }
            else
                AudiosClipData.Add(soundType, ac);
        }
        return ac;
    }

    /// <summary>
    /// 设置音效属性,只有播放一次和循环播放需要设置，如果需要停止，直接设置stop或者调用Stop
    /// </summary>
    /// <param name="audio"></param>
    /// <param name="audioType">音效类型</param>
    /// <param name="stop">播放/停止</param>
    /// <param name="once">播放一次/循环播放</param>
    void SetAudio(AudioSource audio, AudioType audioType, float volume = 0.65f)
    {
        // Volume is applied for every type. The switch only decides looping.
        audio.volume = volume;
        switch (audioType)
        {
            case AudioType.Common:
                audio.loop = false;
                break;
            case AudioType.Loop:
                audio.loop = true;
                break;
            case AudioType.AudioBGM:
                audio.loop = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 根据音频类型查询是否正在播放
    /// </summary>
    /// <param name="audioType"></param>
    /// <returns></returns>
    public bool GetAudiosIsPlaying(AudioType audioType)
    {
        // The music source is not in Audios, so AudioType.AudioBGM reports false here.
        if (Audios.ContainsKey(audioType))
        {
            List<AudioSource> audios = Audios[audioType];
            foreach (var audio in audios)
            {
                if (audio.isPlaying)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 停止某种类型的音频播放
    /// </summary>
    /// <param name="audioType"></param>
    public void StopAudio(AudioType audioType)
    {
        if (Audios.ContainsKey(audioType))
        {
            List<AudioSource> audios = Audios[audioType];
            for (int i = 0; i < audios.Count; i++)
            {
                if (audios[i] == null)
                {
                    // RemoveAt with i-- keeps the index on the element that moved into the freed
                    // slot.
                    audios.RemoveAt(i);
                    i--;
                    continue;
                }
                if (audios[i].isPlaying)
                {
                    // Each playing source gets its own fade coroutine at 0.02 per frame. From
                    // volume 1 that is 50 frames before Stop, and the volume stays at 0 until the
                    // next play sets it again.
                    StopAudioSmooth(audios[i],0.02f);
                }
            }
        }
    }

    /// <summary>
    /// 平滑停止某一个音频播放
    /// </summary>
    /// <param name="audioSource"></param>
    /// <param name="speed"></param>
    public void StopAudioSmooth(AudioSource audioSource, float speed = 0.02f)
    {
        // A stop of the music also cancels its running smooth play, so a fade-out is not undone by a
        // fade-in still running; stop keeps the handle of the music's own fade-out.
        bool music = audioSource == BGMSource;
        if (music && SmoothSound != null)
        {
            StopCoroutine(SmoothSound);
        }
        // Only a fade of the music is stored in stop, so StopBGM(false) can cancel it.
        Coroutine fade = StartCoroutine(StopAudio(audioSource,speed));
        if (music)
            stop = fade;
    }


    IEnumerator StopAudio(AudioSource audioSource, float speed)
    {
        // With speed 0.02 from 0.65 this takes 33 frames; the last step lands on 0 exactly.
        while (audioSource.volume > 0)
        {
            audioSource.volume = Mathf.MoveTowards(audioSource.volume, 0, speed);
            yield return null;
        }
        // Stop runs only after the volume has reached 0. A coroutine stopped earlier leaves the
        // source playing quietly.
        audioSource.Stop();
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void PauseBGM()
    {
        // Without a music source nothing happens, and pause is left as it was.
        if (BGMSource)
        {
            pause = !pause;
            if (pause)
                BGMSource.Pause();
            else
                BGMSource.Play();
        }
    }

    /// <summary>
    /// 停止播放BGM
    /// </summary>
    /// <param name="stop"></param>
    public void StopBGM(bool stop, float volume)
    {
        // Stored even before any music exists, so PlayBGM afterwards only records the track until
        // StopBGM(false).
        stopBGM = stop;
        if (BGMSource)
        {
            // A stopped or resumed music is not paused, so PauseBGM afterwards pauses it.
            pause = false;
            if (stop)
            {
                // Fades out at 0.02 per frame and also cancels a running smooth play of the music.
                StopAudioSmooth(BGMSource, 0.02f);
            }
            else
            {
                // A fade-out still running would fight the fade-in.
                if (this.stop != null)
                    StopCoroutine(this.stop);
                // Fades the last requested clip back in up to the volume last given to PlayBGM,
                // 0.65 until PlayBGM sets another.
                PlaySoundSmooth(BGMSource, this.UpAudioClip, AudioType.AudioBGM, true, BGMStartVolume);
            }
        }
    }

    #endregion

    #region Clear

    /// <summary>
    /// Stops every pooled source and the music at once, with no fade. It forgets the last track and
    /// cancels all coroutines, so fades and sequences end partway. It empties the clip cache, so
    /// clips load again on next use. stopBGM and pause are left unchanged.
    /// </summary>
    public void Clear()
    {
        foreach (var item in this.Audios)
        {
            if (item.Value != null)
            {
                foreach (var item2 in item.Value)
                {
                    if (item2 != null)
                    {
                        item2.Stop();
                    }
                }
            }
        }
        if (BGMSource)
            BGMSource.Stop();
        UpAudioClip = null;
        UpBGM = SoundTypeEnum.None;
        StopAllCoroutines();
        AudiosClipData.Clear();
    }
    #endregion
}
