/*
 * Spawns a random enemy where this object meets the top collider. More enemy types become eligible
 * as the score rises.
 */
using UnityEngine;

public class SpawnEnemiesOnSineWave : MonoBehaviour
{
    public GameObject[] enemyPrefab;
    /// <summary>
    /// Number of prefabs eligible to spawn. Random.Range excludes this upper bound, so 2 picks
    /// index 0 or 1.
    /// </summary>
    public static int enemyCallNumber = 2;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Runs for any trigger, before the tag check.
        SpawnEnemies();
        if(collision.CompareTag("EndlessTopCollider"))
        {
            Instantiate(enemyPrefab[Random.Range(0, enemyCallNumber)], transform.position, transform.parent.localRotation);
        }
    }

    void SpawnEnemies()
    {
        // A score of 20 gives 4 types (indexes 0 to 3). At or below 6 the previous value stays,
        // and above 50 it stays at 6, so enemyPrefab needs at least six entries.
        if(EndlessScoreController.currentScore > 6 && EndlessScoreController.currentScore <= 15)
        {
            enemyCallNumber = 3;
        }else if(EndlessScoreController.currentScore > 15 && EndlessScoreController.currentScore <= 30)
        {
            enemyCallNumber = 4;
        }
        else if(EndlessScoreController.currentScore > 30 && EndlessScoreController.currentScore <= 40)
        {
            enemyCallNumber = 5;
        }
        else if(EndlessScoreController.currentScore > 40 && EndlessScoreController.currentScore <= 50)
        {
            enemyCallNumber = 6;
        }
    }
}
