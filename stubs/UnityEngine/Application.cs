// Stand-in for the Unity engine's Application: platform, network, language and data paths, which
// the host and tests may set.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { English, Japanese, Korean }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.Korean;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "checkpoint-save");
        /// <summary>The project's Assets folder, found above the running program.</summary>
        public static string dataPath = FindAssets();
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }

        static string FindAssets()
        {
            foreach (string start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) return Path.Combine(d.FullName, "Assets");
            return "Assets";
        }
    }
}
