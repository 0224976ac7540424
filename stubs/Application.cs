// Stand-in for Unity's Application, written from the game's callers, not from Unity's source.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public static class Application {
        // PERSISTENT_DATA_PATH, else ~/.shooter; made if missing.
        public static string persistentDataPath {
            get {
                var p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".shooter");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        // The current culture's language by its English name; Unknown when SystemLanguage has no such name.
        public static SystemLanguage systemLanguage {
            get {
                var c = CultureInfo.CurrentCulture;
                while (!c.Parent.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                return Enum.TryParse(c.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
            }
        }

        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; }
        public static void Quit() => Runtime.quit = true;
        public static void OpenURL(string url) => Console.WriteLine($"Open URL: {url}");
    }
}
