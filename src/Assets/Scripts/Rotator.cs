/*
 * While the game runs, spins the level setup and the player about z each frame. Speeds are scaled
 * by 50, so a speed of 2 turns 100 degrees per second of play time.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Transform levelSetup;
    public Transform player;

    public float setupRotSpeed;
    public float playerRotSpeed;

    private void Update()
    {
        if (GameController.hasGameStarted == true && PlayerController.isGameOver == false && TimerController.isLevelComplete == false)
        {
            levelSetup.Rotate(0, 0, setupRotSpeed * Time.deltaTime * 50);
            player.Rotate(0, 0, playerRotSpeed * Time.deltaTime * 50);
        }
    }
}
