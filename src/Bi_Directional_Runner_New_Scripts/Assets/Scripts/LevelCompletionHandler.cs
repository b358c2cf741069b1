/*
 * While the level is complete, raises the saved LevelsUnlocked to this scene's build index each
 * frame, but stores 49 in place of 50. At build index 50 it therefore rewrites 50 and then 49 on
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompletionHandler : MonoBehaviour
{
    private void Update()
    {
        if(TimerController.isLevelComplete == true)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked", 0) <= SceneManager.GetActiveScene().buildIndex)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", SceneManager.GetActiveScene().buildIndex);
                if (PlayerPrefs.GetInt("LevelsUnlocked", 0) == 50)
                {
                    PlayerPrefs.SetInt("LevelsUnlocked", 49);
                }
            }
        }
    }
}
