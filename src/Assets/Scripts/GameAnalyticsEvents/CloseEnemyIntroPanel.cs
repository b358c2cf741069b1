/*
 * Hides the enemy introduction panel.
 */
using UnityEngine;

public class CloseEnemyIntroPanel : MonoBehaviour
{
    public GameObject enemyIntroPanel;

    public void CloseIntroPanel()
    {
        enemyIntroPanel.SetActive(false);
    }
}
