/*
 * Spins this object about z at rotSpeed times 50 degrees per second, only while the game has
 * started and is neither over nor complete.
 */
using UnityEngine;

public class ExtraGameObjectRotator : MonoBehaviour
{
    public float rotSpeed;

    // Update is called once per frame
    void Update()
    {
        if(GameController.hasGameStarted && !PlayerController.isGameOver && !TimerController.isLevelComplete)
        {
            transform.Rotate(0f, 0f, rotSpeed * Time.deltaTime * 50f);
        }
    }
}
