/*
 * Shows the timer instructions 2.5 s into the scene and freezes play until the panel's close
 * handler resumes it, unless the game ends first. WaitForSeconds uses scaled time, so slow motion
 * during the wait delays the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstructionsTutorial : MonoBehaviour
{
    public GameObject timerInstructionsPanel;
    public GameObject closePanelButton;

    private void Start()
    {
        StartCoroutine("ShowInstructions");
    }
    private void Update()
    {
        if(PlayerController.isGameOver == true)
        {
            StopCoroutine("ShowInstructions");
        }
    }

    private IEnumerator ShowInstructions()
    {
        yield return new WaitForSeconds(2.5f);

        timerInstructionsPanel.SetActive(true);

        // A timeScale of 0 halts scaled time and makes fixedDeltaTime 0 as well.
        Time.timeScale = 0;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    public void CloseTimerInstructionsPanel()
    {
        timerInstructionsPanel.SetActive(false);

        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
