// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): an analytics service, not rebuilt. It records
// and prints each event.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// The SDK has no such list: it sends events to its servers, while this stub keeps them in
    /// memory.
    /// </summary>
    public enum GAProgressionStatus
    {
        Undefined,
        Start,
        Complete,
        Fail
    }

    public static class GameAnalytics
    {
        public static readonly List<string> events = new List<string>();

        public static void Initialize()
        {
            Host.Print("analytics initialized");
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Record(progressionStatus + " " + progression01);
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            Record(progressionStatus + " " + progression01 + " score " + score);
        }

        static void Record(string progressionEvent)
        {
            events.Add(progressionEvent);
            Host.Print("analytics: " + progressionEvent);
        }
    }
}
