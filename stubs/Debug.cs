// Stand-in for Unity's Debug, written from the game's callers, not from Unity's source.
// Everything goes to standard error, so the host's screen on standard output stays clean.
using System;

namespace UnityEngine {
    public static class Debug {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }
}
