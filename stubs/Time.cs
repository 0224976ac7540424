// Stand-in for Unity's Time, written from the game's callers, not from Unity's source.
// A frame is a fixed 1/50 s times timeScale (Runtime.Step), so runs repeat exactly.
namespace UnityEngine {
    public static class Time {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }
}
