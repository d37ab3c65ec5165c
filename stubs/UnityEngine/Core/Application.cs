// Stand-in for Unity's Application and Screen: the Linux player, paths from Host, Quit ends the frame loop.
namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string dataPath { get { return Host.DataPath; } }
        public static string persistentDataPath { get { return Host.PersistentDataPath; } }
        public static string streamingAssetsPath { get { return Host.DataPath + "/StreamingAssets"; } }
        public static string temporaryCachePath { get { return Host.PersistentDataPath + "/Temp"; } }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// These are fixed strings in this stub; Unity reads the product name and version from the
        /// project's Player Settings.
        /// </summary>
        public static string productName { get { return "Coursewares"; } }
        public static string version { get { return "1.0"; } }

        public static void Quit()
        {
            Host.Quit();
        }

        /// <summary>
        /// Empty in this stub, where Unity opens the URL with the system's default handler.
        /// </summary>
        public static void OpenURL(string url)
        {
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; }
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(1920, 1080, false);
        }
    }

    public enum ScreenOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
