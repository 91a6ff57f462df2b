// Stand-in for the ad service: no ad is shown. Once initialized it is ready, and Show reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Debug.Log("Ads: initialized for game " + gameId);
        }

        public static bool IsReady(string zoneId) { return initialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Debug.Log("Ads: shown in zone " + zoneId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
