// Stand-in for Unity's ParticleSystem and ParticleSystemRenderer: no particles; the system keeps its settings and play state in game time.
namespace UnityEngine
{
    [RequireComponent(typeof(ParticleSystemRenderer))]
    public class ParticleSystem : Component
    {
        /// <summary>
        /// Only the constant mode is kept; Unity's curve also holds curves and random ranges.
        /// </summary>
        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve(constant);
            }
        }

        /// <summary>
        /// A view of the system's emission settings: writes go to the system.
        /// </summary>
        public struct EmissionModule
        {
            readonly ParticleSystem m_System;

            internal EmissionModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool enabled
            {
                get { return m_System.m_EmissionEnabled; }
                set { m_System.m_EmissionEnabled = value; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return m_System.m_RateOverTime; }
                set { m_System.m_RateOverTime = value.constant; }
            }
        }

        /// <summary>
        /// A view of the system's main settings: writes go to the system.
        /// </summary>
        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system)
            {
                m_System = system;
            }

            public bool loop { get { return m_System.loop; } set { m_System.loop = value; } }
            /// <summary>
            /// Duration can be set here while the system plays, whereas Unity refuses that with a
            /// warning.
            /// </summary>
            public float duration { get { return m_System.m_Duration; } set { m_System.m_Duration = value; } }
            public bool playOnAwake { get { return m_System.m_PlayOnAwake; } set { m_System.m_PlayOnAwake = value; } }
            public MinMaxCurve startLifetime { get { return m_System.startLifetime; } set { m_System.startLifetime = value.constant; } }
            public MinMaxCurve startSize { get { return m_System.startSize; } set { m_System.startSize = value.constant; } }
            public MinMaxCurve startSpeed { get { return m_System.startSpeed; } set { m_System.startSpeed = value.constant; } }
        }

        public bool loop = true;
        public float startLifetime = 5f;
        public float startSize = 1f;
        public float startSpeed = 5f;
        public Color startColor = Color.white;

        float m_Duration = 5f;
        bool m_PlayOnAwake = true;
        bool m_EmissionEnabled = true;
        float m_RateOverTime = 10f;
        bool m_Playing;
        bool m_Paused;
        // Game time the current play began (moved on by the time spent paused).
        float m_Started;
        float m_PausedAt;

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public float duration
        {
            get { return m_Duration; }
        }

        /// <summary>
        /// From Play until Stop; a system that does not loop ends after its duration and the
        /// particles' lifetime.
        /// </summary>
        public bool isPlaying
        {
            get { return m_Playing && !m_Paused && (loop || Time.time - m_Started < m_Duration + startLifetime); }
        }

        public bool isPaused
        {
            get { return m_Paused; }
        }

        public bool isStopped
        {
            get { return !isPlaying && !m_Paused; }
        }

        internal override void EngineAwake()
        {
            if (m_PlayOnAwake)
            {
                Play(false);
            }
        }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.m_Paused)
                {
                    system.m_Started += Time.time - system.m_PausedAt;
                    system.m_Paused = false;
                }
                else if (!system.isPlaying)
                {
                    system.m_Started = Time.time;
                }
                system.m_Playing = true;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.m_Playing = false;
                system.m_Paused = false;
            }
        }

        public void Pause(bool withChildren = true)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                if (system.isPlaying)
                {
                    system.m_Paused = true;
                    system.m_PausedAt = Time.time;
                }
            }
        }

        public void Clear(bool withChildren = true)
        {
        }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }
}
