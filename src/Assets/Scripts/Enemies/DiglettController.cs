/*
 * When the Player enters the trigger, sets the animator's MoveDiglett integer to 1 or 2 at random
 * (the integer Range excludes 3) and resets it to 0 two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DiglettController : MonoBehaviour
{
    public Animator diglettAnimator;
    private int randomDir;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            randomDir = Random.Range(1, 3);
            diglettAnimator.SetInteger("MoveDiglett", randomDir);
            StartCoroutine("ResetDiglett");
        }
    }

    IEnumerator ResetDiglett()
    {
        yield return new WaitForSeconds(2f);
        diglettAnimator.SetInteger("MoveDiglett", 0);
    }
}
