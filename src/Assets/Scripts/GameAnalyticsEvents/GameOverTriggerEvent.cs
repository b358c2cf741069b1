/*
 * Activates the assigned game-over panel.
 */
using UnityEngine;

public class GameOverTriggerEvent : MonoBehaviour
{
    public GameObject gameOverPanel;
    public void GameOverTrigger()
    {
        gameOverPanel.SetActive(true);
    }
    
}
