/*
 * Shows the mini tutorial panel at start and hides it once TimerController.isLevelComplete is set.
 */
using UnityEngine;
public class TutHandController : MonoBehaviour
{
    public GameObject miniTutorialPanel;

    void Start()
    {
        miniTutorialPanel.SetActive(true);
    }

    void Update()
    {
        if (TimerController.isLevelComplete == true)
        {
            miniTutorialPanel.SetActive(false);
        }
    }
}
