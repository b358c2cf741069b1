/*
 * Each frame, fades the tutorial text and its background toward opposite colours according to
 * GameController.lerpToSelectedSide, and hides both once the level is complete.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    public TMP_Text tapToSwitchText;

    public Image tutorialTextBGImage;

    public Color blackColor, whiteColor;

    void Update()
    {
        if (GameController.lerpToSelectedSide)
        {
            // The factor of 10 × deltaTime moves each colour about a sixth of the remaining
            // distance per frame at 60 fps. The text and the background always head toward
            // opposite colours.
            tapToSwitchText.color = Color.Lerp(tapToSwitchText.color, whiteColor, 10 * Time.deltaTime);
            
            tutorialTextBGImage.color = Color.Lerp(tutorialTextBGImage.color, blackColor, 10 * Time.deltaTime);
        }
        else if (!GameController.lerpToSelectedSide)
        {
            tapToSwitchText.color = Color.Lerp(tapToSwitchText.color, blackColor, 10 * Time.deltaTime);
            
            tutorialTextBGImage.color = Color.Lerp(tutorialTextBGImage.color, whiteColor, 10 * Time.deltaTime);
        }

        if (TimerController.isLevelComplete == true)
        {
            // The objects are deactivated, so Update keeps running but the colour changes are no
            // longer seen.
            tapToSwitchText.gameObject.SetActive(false);
            tutorialTextBGImage.gameObject.SetActive(false);
        }
    }
}
