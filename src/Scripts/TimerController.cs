/*
 * Counts down the level timer and shows the slow-motion budget, publishing both through static
 * flags. The countdown runs only while GameController.hasGameStarted is true and
 * PlayerController.isGameOver is false. When the time left reaches levelCompleteOffset,
 * isLevelComplete is set, and TutHandController and TutorialController watch that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TimerController : MonoBehaviour
{
    public float maxLevelSurvivalTime, levelCompleteOffset, maxSlowMoUsageTime;

    public Slider levelCompletionTimerSlider;

    public Image slowMoSlider;

    /// <summary>
    /// The static fields keep their values across scene loads, so Start resets them for each level.
    /// </summary>
    void Start()
    {
        canUseSloMo = true;

        isLevelComplete = false;

        // The slow-motion budget starts 0.1 below its maximum. For example, with a maximum of 5 it
        // starts at 4.9 and the bar shows 0.98 full.
        levelSlowMoTime = maxSlowMoUsageTime - 0.1f;

        levelCompletionTimerSlider.maxValue = maxLevelSurvivalTime;
        levelSurvivalTime = maxLevelSurvivalTime;
        levelCompletionTimerSlider.value = levelSurvivalTime;
        slowMoSlider.fillAmount = levelSlowMoTime / maxSlowMoUsageTime;
    }

    float levelSurvivalTime;

    public static bool canUseSloMo;

    public static float levelSlowMoTime;

    public static bool isLevelComplete;

    void Update()
    {
        if (GameController.hasGameStarted == true && PlayerController.isGameOver == false)
        {
            levelSurvivalTime -= Time.deltaTime;
            levelCompletionTimerSlider.value = levelSurvivalTime;

            // For example, with a maximum of 30 and an offset of 1, the level completes after 29
            // seconds of play.
            if (levelSurvivalTime <= levelCompleteOffset)
            {
                isLevelComplete = true;
            }

            // This class only reads levelSlowMoTime. The bar shows the remaining fraction of
            // maxSlowMoUsageTime.
            slowMoSlider.fillAmount = levelSlowMoTime / maxSlowMoUsageTime;

            // Once the budget reaches zero, slow motion stays disabled until Start runs again.
            if (levelSlowMoTime <= 0)
            {
                canUseSloMo = false;
            }
        }
    }
}
