// Stand-in for Unity's UnityEngine.Random, written from the game's callers. Seeded from the clock at
// each start, as Unity is, unless the environment variable RANDOM_SEED gives the seed.
namespace UnityEngine {
    public static class Random {
        static readonly System.Random random = new System.Random(
            int.TryParse(System.Environment.GetEnvironmentVariable("RANDOM_SEED"), out int seed) ? seed : System.Environment.TickCount);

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
