/*
 * Shows the remaining slow-motion time as a fill bar and disables slow motion once the time is
 * used up.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessTimerController : MonoBehaviour
{    
    public float maxSlowMoUsageTime;
    public Image slowMoSliderImage;    
    public static bool canUseSloMo;
    public static float levelSlowMoTime;
    
    private void Start()
    {
        canUseSloMo = true;
        
        // Each run starts with a full bar.
        levelSlowMoTime = maxSlowMoUsageTime;
        slowMoSliderImage.fillAmount = levelSlowMoTime / maxSlowMoUsageTime;        
    }

    private void Update()
    {
        // Fill is a ratio: with a max of 3 and 1.5 left, the bar is half full.
        slowMoSliderImage.fillAmount = levelSlowMoTime / maxSlowMoUsageTime;

        if(levelSlowMoTime <= 0)
        {
            // Only EndlessGameController's refill sets this back to true.
            canUseSloMo = false;
        }
    }
}
