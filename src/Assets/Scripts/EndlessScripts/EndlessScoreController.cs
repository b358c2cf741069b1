/*
 * Keeps a running score equal to elapsed scaled play time. After a game over it saves the score as
 * the endless highscore if it beats the stored value.
 */
using TMPro;
using UnityEngine;

public class EndlessScoreController : MonoBehaviour
{
    public TMP_Text currentScoreText;
    public TMP_Text highscoreText;
    public GameObject newHighscorePanel;

    public EndlessAudioController audioControllerReference;

    public static float currentScore;

    void Start()
    {
        highscoreText.text = PlayerPrefs.GetInt("EndlessHighscore", 0).ToString();
        currentScore = 0;

        newHighscorePanel.SetActive(false);
    }

    void Update()
    {
        if (!EndlessPlayerController.isGameOver)
        {
            // Score is seconds of scaled time, so it grows slower during slow motion and stops
            // when timeScale is 0.
            currentScore += Time.deltaTime;
            // The "0" format rounds for display, so 12.7 shows 13, while the saved highscore is
            // truncated to 12.
            currentScoreText.text = currentScore.ToString("0");
        }
        else
        {
            if (currentScore > PlayerPrefs.GetInt("EndlessHighscore", 0))
            {
                PlayerPrefs.SetInt("EndlessHighscore", (int)currentScore);
                highscoreText.text = PlayerPrefs.GetInt("EndlessHighscore", 0).ToString();
            }
        }

        // The panel appears only when an earlier highscore exists, so a first run never shows it.
        if (PlayerPrefs.GetInt("EndlessHighscore", 0) > 0 && currentScore > PlayerPrefs.GetInt("EndlessHighscore", 0))
        {
            newHighscorePanel.SetActive(true);
        }
    }
}
