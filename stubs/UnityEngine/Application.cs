// Stand-in for UnityEngine.Application, Screen, SleepTimeout, ScreenOrientation and
// RuntimePlatform (Unity engine).
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        private static string sDataPath;
        private static string sPersistentDataPath;

        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Settable here; Unity's loadedLevelName is read-only.
        /// </summary>
        public static string loadedLevelName { get; set; }

        public static RuntimePlatform platform
        {
            // Always LinuxPlayer, whatever the host runs on, unlike Unity, which reports the
            // actual platform.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>The folder that holds Resources/: found upward from the program's folder.</summary>
        public static string dataPath
        {
            get
            {
                if (sDataPath == null)
                {
                    string dir = AppContext.BaseDirectory;
                    // Unity gives a fixed Assets or data folder; this climbs parent folders until
                    // one holds Resources, else falls back to the program's folder.
                    while (dir != null && !Directory.Exists(Path.Combine(dir, "Resources")))
                    {
                        dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                    }
                    sDataPath = (dir ?? AppContext.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar);
                }
                return sDataPath;
            }
        }

        /// <summary>Where saved data lives; the host and tests choose it with SetPersistentDataPath.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (sPersistentDataPath == null)
                {
                    sPersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EndlessRunner");
                }
                Directory.CreateDirectory(sPersistentDataPath);
                return sPersistentDataPath;
            }
        }

        // Not in Unity: the stand-in's way to choose the folder that holds Resources/.
        public static void SetDataPath(string path)
        {
            sDataPath = path;
        }

        // Not in Unity: the stand-in's way to choose the save folder.
        public static void SetPersistentDataPath(string path)
        {
            sPersistentDataPath = path;
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
    }
}
