/*
 * Plays background music on the component's own AudioSource, sound effects on a pool of child
 * AudioSources, and one looping sound on another child source. Awake builds the pool and sets the
 * static Instance, so it must run before any play call. A music change runs a coroutine that fades
 * the old track out, loads the new clip by id from ResourceManager and fades the new one in.
 * Effects take pool sources in round-robin order. Static fields hold the last id, name and
 * rendered frame, so some calls can skip a repeat request in the same frame.
 */
using UnityEngine;
using System.Collections;

public class AudioController : MonoBehaviour {

    private static int lastMusicId;
    private static string lastAudioString = string.Empty;
    private static int lastAudioId;
    /// <summary>
    /// Rendered frame count of the last effect request. All PlayAudio overloads and PlaySkillAudio
    /// share it, so a request through one can block a same-frame repeat through another when the id
    /// or name also matches.
    /// </summary>
    private static int _lastAudioTime;

    private AudioSource _musicAudioSource;
    private AudioSource _loopAudioSource;
    private AudioSource[] sources;
    /// <summary>
    /// Next pool slot to hand out; NextAudioSource wraps it back to zero.
    /// </summary>
    private int curAudioIndex;
    /// <summary>
    /// Awake sets this to 5, so a value set on the component does not change the pool size.
    /// </summary>
    public int maxAudioCount = 5;
    private static AudioController _Instance;

    //  当前的背景音乐音量
    private float curMusicVolume = 1;
    //  当前音效的音量
    private float curAudioVolume = 1;

    /// <summary>
    /// Assigned in Awake and null until then.
    /// </summary>
    public static AudioController Instance
    {
        get {
            return _Instance;
        }
    }

    #region Music
    public void PlayMusic(int id)
    {        
        // Asking for the track already recorded as current does nothing, even after StopMusic,
        // because stopping does not clear lastMusicId.
        if (lastMusicId == id)
            return;
        
        if(id < 0)
        {
         
        }
        else
        {
            lastMusicId = id;        
        }

        // 当前音量信不符合要求时， 不用播放音乐
        if (curMusicVolume <= 0)
            return;

        float delayTime = 0;

        // A loaded clip means a track is being replaced, so it fades over one second. On first
        // play delayTime stays 0.
        if (_musicAudioSource.clip != null)
        {
            delayTime = 1;
        }
        // The coroutine is started by name so that this string overload of StopCoroutine can
        // cancel a fade still running from an earlier call.
        StopCoroutine("BGMusicFadeOut");      
        StartCoroutine("BGMusicFadeOut", delayTime);
    }

    IEnumerator BGMusicFadeOut(float delayTime)
    {
        //  关闭背景音乐做淡出效果
        float cntTime = 0;
        float tempMusicVolume = curMusicVolume;
        int loopTimes = 20;
        // Example: delayTime 1 and volume 0.8 give 20 steps of 0.05 s, each lowering the volume by
        // 0.04.
        float loopInterval = delayTime/ loopTimes;
        float decent = curMusicVolume / loopTimes;

        while (cntTime < delayTime)
        {
            tempMusicVolume -= decent;

            if (tempMusicVolume < 0)
                tempMusicVolume = 0;

            _musicAudioSource.volume = tempMusicVolume;
 
            yield return new WaitForSeconds(loopInterval);
            cntTime += loopInterval;
        }

        StopMusic();

        // With no fade, a one-second pause takes the place of the fade time before the new clip
        // starts.
        if (delayTime <= 0)
        {
            yield return new WaitForSeconds(1f);
        }
         
        // lastMusicId is read here rather than when the coroutine began, so the latest requested
        // track is the one loaded.
        _musicAudioSource.clip = ResourceManager.Instance.GetAudioClip(lastMusicId);

        if (_musicAudioSource.clip != null)
        {
            _musicAudioSource.Play();
        }

        cntTime = 0;
        tempMusicVolume = 0;

        //  开启背景音乐做淡入效果
        while (cntTime < delayTime)
        {            
            tempMusicVolume += decent;
            // The cap uses curMusicVolume as it is now, so a volume change made during the fade is
            // honoured.
            if (tempMusicVolume > curMusicVolume)
                tempMusicVolume = curMusicVolume;

            _musicAudioSource.volume = tempMusicVolume;
             
            yield return new WaitForSeconds(loopInterval);
            cntTime += loopInterval;
        }

        // With delayTime 0 both loops are skipped, and this line alone sets the playing volume.
        _musicAudioSource.volume = curMusicVolume;
    }

    public void StopMusic()
    {
        _musicAudioSource.Stop();
    }
    #endregion

    #region Audio
    public void PlayAudio(int id)
    {
        if (curAudioVolume <= 0)
            return;

        // This overload records the frame and id but does not check them, so it plays even a
        // same-frame repeat.
        _lastAudioTime = Time.renderedFrameCount;
        lastAudioId = id;
        AudioClip ac = ResourceManager.Instance.GetAudioClip(id);
        Debug.Log("PlayAudio, id is: " + id);

        if (ac != null)
        {
            AudioSource source = _Instance.NextAudioSource();
            // Stopping the reused source cuts off anything still playing on it, so no more than
            // five effects overlap.
            source.Stop();
            source.PlayOneShot(ac);
        }
    }

    public void PlayAudio(string name)
    {
        if (curAudioVolume <= 0)
            return;

        // Skips the request when the same name was already asked for in this rendered frame.
        if (lastAudioString.Equals(name) && Time.renderedFrameCount == _lastAudioTime)
            return;
        _lastAudioTime = Time.renderedFrameCount;
        lastAudioString = name;
        AudioClip ac = ResourceManager.Instance.GetAudioClipByName(name);

        if (ac != null)
        {
            AudioSource source = _Instance.NextAudioSource();
            source.Stop();
            source.PlayOneShot(ac);
        }
    }

    public void PlayAudio(string uname,string path)
    {
        if (curAudioVolume <= 0)
            return;

        if (lastAudioString.Equals(uname) && Time.renderedFrameCount == _lastAudioTime)
        {
            Debug.Log("can't find audioId");
            return;
        }
        _lastAudioTime = Time.renderedFrameCount;
        lastAudioString = uname;
        AudioClip ac = ResourceManager.Instance.GetAudioClip(uname, path);

        if (ac != null)
        {
            AudioSource source = _Instance.NextAudioSource();
            source.Stop();
            source.PlayOneShot(ac);
        }
    }

    public void PlaySkillAudio(int id)
    {
        if (curAudioVolume <= 0)
            return;

        // Same-frame repeat check. The id may also have been recorded by PlayAudio(int).
        if (lastAudioId.Equals(id) && Time.renderedFrameCount == _lastAudioTime)
        {
            return;
        }

        _lastAudioTime = Time.renderedFrameCount;
        lastAudioId = id;
        AudioClip ac = ResourceManager.Instance.GetAudioClip(id);
        if (ac == null)
        {
            Debug.Log("clip is null" + id);
            return;
        }
        AudioSource source = _Instance.NextAudioSource();
        source.Stop();
        source.PlayOneShot(ac);
    
    }
    #endregion

    void Awake()
    {
        _Instance = this;
        _musicAudioSource = GetComponent<AudioSource>();

        maxAudioCount = 5;
        sources = new AudioSource[maxAudioCount];
        for (int i = 0; i < maxAudioCount; ++i)
        {
            GameObject child = NGUITools.AddChild(gameObject);
            // Each pooled source sits on its own child, named by its index from 0 to 4.
            child.name = i.ToString();

            AudioSource source = child.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.loop = false;
            sources[i] = source;
        }
        GameObject loopAudioGo = NGUITools.AddChild(gameObject);
        loopAudioGo.name = "loopAudio";

        _loopAudioSource = loopAudioGo.AddComponent<AudioSource>();
        _loopAudioSource.playOnAwake = false;
        _loopAudioSource.loop = true;
        // The loop source keeps this fixed level because SetAudioVolume changes only the pooled
        // sources.
        _loopAudioSource.volume = 0.5f;
    }

    public void PlayDefaultMusic()
    {
        // Only reapplies the stored volumes to the sources and starts no clip.
        loadSettings();       
    }

    private AudioSource NextAudioSource()
    {
        // Round-robin: with five sources, the sixth call gets slot 0 again.
        if (curAudioIndex >= maxAudioCount)
            curAudioIndex = 0;

        return sources[curAudioIndex++];
    }

    //  加载声音设置
    private void loadSettings()
    {
        SetMusicVolum(curMusicVolume);

        SetAudioVolume(curAudioVolume);
    }

    public void SetMusicVolum(float volume)
    {
        curMusicVolume = volume;
        _musicAudioSource.volume = volume;
    }

    public void SetAudioVolume(float volumeValue)
    {
        curAudioVolume = volumeValue;
        // Only the pooled effect sources change; the music and loop sources are left as they are.
        foreach(var vAudio in sources)
        {
            vAudio.volume = volumeValue;
        }
    }

    public void PlayUISound(SoundTypeEnum sndType)
    {
        int sndId = (int)sndType;
        // Enum values below 201 are effects, and 201 and above go to PlayMusic. For example, 201
        // calls PlayMusic(201).
        if(sndId < 201)
        {
            if(curAudioVolume <= 0)
                return;

            PlayAudio(sndId);
        }
        else
        {
            PlayMusic(sndId);
        }
    }

    public void PlayLoopSound(SoundTypeEnum sndType)
    {
        int sndId = (int)sndType;
        if (curAudioVolume <= 0)
            return;

        PlayLoopAudio(sndId);
    }

    private void PlayLoopAudio(int id)
    {
        if (curAudioVolume <= 0)
            return;

        AudioClip ac = ResourceManager.Instance.GetAudioClip(id);
        Debug.Log("PlayLoopAudio, id is: " + id);

        if (ac != null)
        {
            // Replaces any loop already playing, since one source serves all looping sounds.
            _loopAudioSource.Stop();
            _loopAudioSource.clip = ac;
            _loopAudioSource.Play();
        }
    }

    public void StopLoopSound()
    {
        if(_loopAudioSource.isPlaying)
        {
              _loopAudioSource.Stop();
        }
    }

    public void StopAllAudio()
    {
        if(sources == null || sources.Length <= 0)
        {
             return;
        }
        for(int i = 0; i < sources.Length; ++i)
        {
            // Music and the loop source keep playing; only pooled effects stop.
            if (sources[i].isPlaying)
            {
                sources[i].Stop();
            }
        }
    }
}
