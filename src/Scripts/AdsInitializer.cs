/*
 * Starts the Unity Ads service on Awake unless it is already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class AdsInitializer : MonoBehaviour
{
    void Awake()
    {
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_GAME_ID");
        }
    }
}
