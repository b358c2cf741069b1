/*
 * Reports an endless run as complete to GameAnalytics, with the score truncated to an integer.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class EndlessGAGameOverEvent : MonoBehaviour
{
    public void EndlessGameOverGameAnalyticsEvent()
    {
        // Uses the same EndlessStart name as the Start event sent when the run begins.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete,"EndlessStart" ,
            (int)EndlessScoreController.currentScore);
    }
}
