// Stand-in for Unity's Time: game time advances by Host.DeltaTime each frame; nothing reads the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        static float now;
        static int frames;
        static float levelLoadTime;

        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Here smoothDeltaTime is just deltaTime. Below, unscaledTime and realtimeSinceStartup
        /// return scaled game time, so unlike Unity they change with timeScale.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get { return now; } }
        public static float unscaledTime { get { return now; } }
        public static float realtimeSinceStartup { get { return now; } }
        public static float timeSinceLevelLoad { get { return now - levelLoadTime; } }
        public static int frameCount { get { return frames; } }
        public static int renderedFrameCount { get { return frames; } }

        internal static void Advance(float step)
        {
            frames++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            now += deltaTime;
        }

        internal static void SceneLoaded()
        {
            levelLoadTime = now;
        }

        internal static void Reset()
        {
            now = 0f;
            frames = 0;
            levelLoadTime = 0f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            timeScale = 1f;
        }
    }
}
