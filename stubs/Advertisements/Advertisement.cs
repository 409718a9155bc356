// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is shown; Show prints the
// zone and reports the ad as watched to the caller's callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool s_Initialized;

        public static bool isSupported { get { return true; } }
        public static bool allowPrecache { get; set; }

        public static void Initialize(string appId, bool testMode)
        {
            s_Initialized = true;
        }

        public static bool isReady(string zoneId)
        {
            return s_Initialized;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("Advertisement.Show " + zoneId);
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
