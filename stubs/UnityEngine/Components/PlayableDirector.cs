// Stand-in for Unity's PlayableDirector (timelines): nothing is played; the director keeps its state and time, advanced by game time.
namespace UnityEngine.Playables
{
    public enum PlayState
    {
        Paused,
        Playing
    }

    /// <summary>
    /// Placeholder for a timeline asset: only its length.
    /// </summary>
    public class PlayableAsset : Object
    {
        public double duration { get; set; }
    }

    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset;
        public bool playOnAwake = true;
        public double time;

        public PlayState state { get; private set; }

        public double duration
        {
            get { return playableAsset != null ? playableAsset.duration : 0.0; }
        }

        internal override void EngineAwake()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        public void Play()
        {
            state = PlayState.Playing;
        }

        public void Pause()
        {
            state = PlayState.Paused;
        }

        public void Resume()
        {
            state = PlayState.Playing;
        }

        public void Stop()
        {
            state = PlayState.Paused;
            time = 0.0;
        }

        /// <summary>
        /// Advances the time while playing; a director with a length stops at its end.
        /// </summary>
        internal override void EngineUpdate()
        {
            if (state != PlayState.Playing)
            {
                return;
            }
            time += Time.deltaTime;
            if (duration > 0.0 && time >= duration)
            {
                Stop();
            }
        }
    }
}
