// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service, not rebuilt. Ready once initialized;
// showing an ad prints its placement and reports that it was watched to its end (Finished), unless a
// test's own call chose another result for the next ad.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        // For tests only: the result of the next ad shown.
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Host.Print("ads initialized for " + gameId);
        }

        public static bool IsReady(string placementId = null)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions = null)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            Host.Print("ad: " + placementId + " (" + result + ")");
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
