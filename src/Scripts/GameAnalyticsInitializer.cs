/*
 * Initializes the GameAnalytics SDK once, when this component starts.
 */
using GameAnalyticsSDK;
using UnityEngine;
public class GameAnalyticsInitializer : MonoBehaviour
{
    void Start()
    {
        GameAnalytics.Initialize();
    }
}
