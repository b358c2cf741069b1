/*
 * Shows a Unity Ads video on every fifth endless-mode game over, counting calls in the PlayerPrefs
 * key EndlessGameOverAd.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class EndlessAdsGameOver : MonoBehaviour
{
    public void ShowGameOverAd()
    {
        // The counter goes 0 to 4. The fifth call sees 4, shows the ad if ready and resets the
        // counter.
        if (PlayerPrefs.GetInt("EndlessGameOverAd", 0) == 4)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show("video");
            }
            PlayerPrefs.SetInt("EndlessGameOverAd", 0);
        }
        else
        {
            PlayerPrefs.SetInt("EndlessGameOverAd", PlayerPrefs.GetInt("EndlessGameOverAd", 0) + 1);
        }
    }
}
