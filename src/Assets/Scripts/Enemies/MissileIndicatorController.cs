/*
 * After the game starts, enables gameobjectToEnable once the given number of seconds has passed.
 * The indicator hides itself when a Missile-tagged collider reaches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissileIndicatorController : MonoBehaviour
{
    public float seconds;
    public GameObject gameobjectToEnable;


    // Update is called once per frame
    void Update()
    {
        if(GameController.hasGameStarted)
        {
            if(!gameobjectToEnable.activeSelf)
            {
                // Checked every frame until the object is active, so a coroutine starts each frame
                // during the wait, and the first to finish enables it.
                StartCoroutine("WaitBeforeEnabling");
            }
        }
    }

    IEnumerator WaitBeforeEnabling()
    {
        yield return new WaitForSeconds(seconds);
        gameobjectToEnable.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Missile"))
        {
            this.gameObject.SetActive(false);
        }
    }
}
