// Stand-in for the Unity Ads service (UnityEngine.Advertisements), written from AdManager's calls.
// There is no network and no video: once initialized an ad is always ready, and showing one blocks
// for 4 real seconds, as a full-screen video would, then reports Finished. With the environment
// variable ADS_UNAVAILABLE set, no ad ever loads: IsReady answers false and Show reports Failed.
using System;
using System.Threading;

namespace UnityEngine.Advertisements {
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement {
        static bool initialized;
        static readonly bool unavailable = Environment.GetEnvironmentVariable("ADS_UNAVAILABLE") != null;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady() { return initialized && !unavailable; }

        public static void Show(string zoneId, ShowOptions options) {
            if (IsReady()) Thread.Sleep(4000);
            if (options != null && options.resultCallback != null)
                options.resultCallback(IsReady() ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
