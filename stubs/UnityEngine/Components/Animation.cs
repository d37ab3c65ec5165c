// Stand-in for Unity's legacy Animation, AnimationState and AnimationClip: states keep their time, advanced by game time; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// Seconds; a placeholder clip lasts one second unless the host sets it.
        /// </summary>
        public float length { get; set; } = 1f;

        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public bool enabled;

        public float length
        {
            get { return clip != null ? clip.length : 0f; }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        internal AnimationState Copy()
        {
            return (AnimationState)MemberwiseClone();
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;

        Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        /// <summary>
        /// The state of the named clip, made on first use.
        /// </summary>
        public AnimationState this[string name]
        {
            // An unknown name makes a new state with a one-second placeholder clip, unlike Unity,
            // which gives null for a clip the component does not hold.
            get
            {
                if (!m_States.TryGetValue(name, out AnimationState state))
                {
                    AnimationClip stateClip = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                    state = new AnimationState { name = name, clip = stateClip };
                    m_States[name] = state;
                }
                return state;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in m_States.Values)
                {
                    if (state.enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            return m_States.TryGetValue(name, out AnimationState state) && state.enabled;
        }

        public bool Play()
        {
            return clip != null && Play(clip.name);
        }

        /// <summary>
        /// Plays the named state from its current time and stops (rewinds) the others.
        /// </summary>
        public bool Play(string animation)
        {
            // Because the indexer makes a state for any name, this always returns true, unlike
            // Unity, which returns false when no such clip exists.
            AnimationState target = this[animation];
            foreach (AnimationState state in m_States.Values)
            {
                if (state != target && state.enabled)
                {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
            target.enabled = true;
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        /// <summary>
        /// The fade length is ignored and the switch is instant, unlike Unity, which blends the
        /// weights over fadeLength.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void Stop()
        {
            foreach (AnimationState state in m_States.Values)
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        public void Stop(string name)
        {
            if (m_States.TryGetValue(name, out AnimationState state))
            {
                state.enabled = false;
                state.time = 0f;
            }
        }

        internal override void ResetForCopy(GameObject newOwner)
        {
            base.ResetForCopy(newOwner);
            Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> pair in m_States)
            {
                states[pair.Key] = pair.Value.Copy();
            }
            m_States = states;
        }

        internal override void EngineAwake()
        {
            if (playAutomatically)
            {
                Play();
            }
        }

        internal override void EngineUpdate()
        {
            foreach (AnimationState state in m_States.Values)
            {
                if (!state.enabled)
                {
                    continue;
                }
                state.time += Time.deltaTime * state.speed;
                WrapMode mode = state.wrapMode != WrapMode.Default ? state.wrapMode : wrapMode;
                if (mode == WrapMode.ClampForever)
                {
                    state.time = Mathf.Clamp(state.time, 0f, state.length);
                }
                else if (mode != WrapMode.Loop && mode != WrapMode.PingPong && (state.time > state.length || state.time < 0f))
                {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
        }
    }
}
