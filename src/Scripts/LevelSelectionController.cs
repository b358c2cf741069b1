/*
 * Unlocks the level buttons up to the saved LevelsUnlocked index and dims the rest. Each time the
 * panel is enabled, it then scrolls the list frame by frame until the newest unlocked level sits
 * near the vertical centre. OnEnable sets the button states and raises lerpSlider. Update nudges
 * the scrollbar and clears the flag once the target button is close enough.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelSelectionController : MonoBehaviour
{
    public Button[] levelButtons;

    public Color whiteTransparentColor, whiteOpaqueColor;

    public Scrollbar scrollBar;
    /// <summary>
    /// The target world y position that the chosen button is scrolled toward.
    /// </summary>
    private float centreYPos = 960f;

    void OnEnable()
    {
        lerpSlider = true;

        // The bound is inclusive, so a saved value of 0 still unlocks the first button. The saved
        // index must stay below levelButtons.Length, or this loop and Update index past the array.
        for (int i = 0; i <= PlayerPrefs.GetInt("LevelsUnlocked", 0); i++)
        {
            levelButtons[i].interactable = true;

            levelButtons[i].GetComponentInChildren<TMP_Text>().color = whiteOpaqueColor;

        }

        // Every button after the last unlocked one is disabled and drawn with the transparent text
        // colour.
        for (int i = PlayerPrefs.GetInt("LevelsUnlocked", 0) + 1; i < levelButtons.Length; i++)
        {
            levelButtons[i].interactable = false;

            levelButtons[i].GetComponentInChildren<TMP_Text>().color = whiteTransparentColor;
        }
    }

    /// <summary>
    /// Set in OnEnable and cleared when the target button is within 100 units of centreYPos, so
    /// each opening scrolls only once.
    /// </summary>
    bool lerpSlider;

    public RectTransform button;

    void Update()
    {
        if (lerpSlider == true)
        {
            // Below 47 the target is the button at the LevelsUnlocked index. From 47 up it is
            // fixed at index 46.
            if (PlayerPrefs.GetInt("LevelsUnlocked", 0) < 47)
            {
                // Scrolling stops once the button is within 100 units of centre. For example, a
                // button at y 1000 is 40 away, so lerpSlider is cleared.
                if (Mathf.Abs(levelButtons[PlayerPrefs.GetInt("LevelsUnlocked", 0)].transform.position.y - centreYPos) > 100)
                {
                    if (levelButtons[PlayerPrefs.GetInt("LevelsUnlocked", 0)].transform.position.y > centreYPos)
                    {
                        // A button far from centre moves in steps of 0.04, and a near one in steps
                        // of 0.01. For example, y 1600 is 640 away and gets +0.04 per frame, while
                        // y 1200 is 240 away and gets +0.01.
                        if (Mathf.Abs(levelButtons[PlayerPrefs.GetInt("LevelsUnlocked", 0)].transform.position.y - centreYPos) > 500)
                        {
                            scrollBar.value += 0.04f;
                        }
                        else
                        {
                            scrollBar.value += 0.01f;
                        }
                    }

                    else if (levelButtons[PlayerPrefs.GetInt("LevelsUnlocked", 0)].transform.position.y < centreYPos)
                    {
                        if (Mathf.Abs(levelButtons[PlayerPrefs.GetInt("LevelsUnlocked", 0)].transform.position.y - centreYPos) > 500)
                        {
                            scrollBar.value -= 0.04f;
                        }
                        else
                        {
                            scrollBar.value -= 0.01f;
                        }
                    }
                }
                else
                {
                    lerpSlider = false;
                }
            }
            else if (Mathf.Abs(levelButtons[46].transform.position.y - centreYPos) > 100)
            {
                if (levelButtons[46].transform.position.y > centreYPos)
                {
                    if (Mathf.Abs(levelButtons[46].transform.position.y - centreYPos) > 500)
                    {
                        scrollBar.value += 0.04f;
                    }
                    else
                    {
                        scrollBar.value += 0.01f;
                    }
                }

                else if (levelButtons[46].transform.position.y < centreYPos)
                {
                    if (Mathf.Abs(levelButtons[46].transform.position.y - centreYPos) > 500)
                    {
                        scrollBar.value -= 0.04f;
                    }
                    else
                    {
                        scrollBar.value -= 0.01f;
                    }
                }
            }
            else
            {
                lerpSlider = false;
            }
        }
    }
}
