/*
 * Reports a level as complete to GameAnalytics.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class LevelGAEvent : MonoBehaviour
{
    public int levelNumber;

    public void CompleteGAScoreEvent()
    {
        // The name is built from the number, so level 3 reports LevelStart3.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "LevelStart" + levelNumber);
    }
}
