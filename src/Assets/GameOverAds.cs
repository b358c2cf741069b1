/*
 * Shows a Unity Ads video on every fourth game over, counting calls in the PlayerPrefs key
 * GameOverAd.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameOverAds : MonoBehaviour
{
    public void ShowGameOverAd()
    {
        // The counter goes 0, 1, 2, 3. The fourth call sees 3, shows the ad if one is ready and
        // resets the counter to 0.
        if (PlayerPrefs.GetInt("GameOverAd", 0) == 3)
        {
            if(Advertisement.IsReady())
            {
                Advertisement.Show("video");
            }
            PlayerPrefs.SetInt("GameOverAd", 0);
        }else
        {
            PlayerPrefs.SetInt("GameOverAd", PlayerPrefs.GetInt("GameOverAd", 0) + 1);
        }
    }
}
