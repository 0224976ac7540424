// Stand-in for Unity's UnityEngine.Random, written from the game's callers. A fixed seed, so runs repeat.
namespace UnityEngine {
    public static class Random {
        static readonly System.Random random = new System.Random(1);

        // Both ends can come out.
        public static float Range(float min, float max) {
            return min + (max - min) * (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1));
        }

        // max is left out; min when the range is empty.
        public static int Range(int min, int max) {
            return max > min ? random.Next(min, max) : min;
        }
    }
}
