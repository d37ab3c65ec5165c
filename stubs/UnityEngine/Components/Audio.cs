// Stand-in for Unity's AudioClip, AudioSource and AudioListener: no sound is made; a source keeps its play state in game time.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public int channels { get; private set; }

        /// <summary>
        /// Seconds of the clip: samples / frequency.
        /// </summary>
        public float length
        {
            get { return frequency > 0 ? (float)samples / frequency : 0f; }
        }

        internal AudioClip()
        {
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public int priority = 128;

        // The clip's position in seconds, at game time m_Since while m_Running.
        float m_Position;
        float m_Since;
        bool m_Running;
        bool m_Paused;
        bool m_RunningWhenPaused;
        // PlayOneShot: game time when the last shot ends, or the time left while paused.
        float m_ShotsEnd;
        float m_ShotsLeft;

        public bool isPlaying
        {
            get { return ClipPlaying() || Time.time < m_ShotsEnd; }
        }

        bool ClipPlaying()
        {
            return m_Running && clip != null && (loop || Position() < clip.length);
        }

        /// <summary>
        /// The playback position in seconds.
        /// </summary>
        public float time
        {
            get
            {
                if (clip == null || clip.length <= 0f)
                {
                    return 0f;
                }
                float position = Position();
                if (loop)
                {
                    return position % clip.length;
                }
                return position < clip.length ? position : 0f;
            }
            set
            {
                m_Position = value;
                m_Since = Time.time;
            }
        }

        float Position()
        {
            return m_Running ? m_Position + (Time.time - m_Since) : m_Position;
        }

        /// <summary>
        /// Plays on becoming active and enabled when playOnAwake; stops on being disabled.
        /// </summary>
        internal override void CallEnable(bool enable)
        {
            if (!enable)
            {
                Stop();
            }
            else if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        /// <summary>
        /// Plays the clip from the start, or resumes it when paused.
        /// </summary>
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (m_Paused)
            {
                UnPause();
                if (ClipPlaying())
                {
                    return;
                }
            }
            m_Position = 0f;
            m_Since = Time.time;
            m_Running = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        /// <summary>
        /// Counts as playing for the clip's length; clip is not changed.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            if (m_Paused)
            {
                m_ShotsLeft = Mathf.Max(m_ShotsLeft, clip.length);
            }
            else
            {
                m_ShotsEnd = Mathf.Max(m_ShotsEnd, Time.time + clip.length);
            }
        }

        public void Stop()
        {
            m_Running = false;
            m_Paused = false;
            m_Position = 0f;
            m_ShotsEnd = 0f;
            m_ShotsLeft = 0f;
        }

        public void Pause()
        {
            if (m_Paused)
            {
                return;
            }
            m_Position = Position();
            m_RunningWhenPaused = m_Running;
            m_Running = false;
            m_ShotsLeft = Mathf.Max(0f, m_ShotsEnd - Time.time);
            m_ShotsEnd = 0f;
            m_Paused = true;
        }

        public void UnPause()
        {
            if (!m_Paused)
            {
                return;
            }
            m_Paused = false;
            m_Running = m_RunningWhenPaused;
            m_Since = Time.time;
            m_ShotsEnd = Time.time + m_ShotsLeft;
            m_ShotsLeft = 0f;
        }
    }
}
