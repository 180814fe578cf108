// Stand-in for Unity's UnityEngine.Advertisements API (Unity Ads). No ad network is here:
// initializing never completes, no placement is ever ready, and Show only logs and reports
// ShowResult.Failed to its callback.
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
        public static bool isInitialized { get { return false; } }

        public static void Initialize(string gameId)
        {
            Debug.Log("Unity Ads: Initialize(" + gameId + "): no ad network here");
        }

        public static bool IsReady()
        {
            return false;
        }

        public static bool IsReady(string placementId)
        {
            return false;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: Show(" + placementId + "): no ad here");
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Failed);
        }
    }
}
