/*
 * When the Player enters the trigger, sets the animator's Hit integer to 1 or 2 at random and
 * resets it to 0 two seconds later. The random value is drawn for any collider, but only the
 * Player uses it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GolemController : MonoBehaviour
{
    public Animator golemAnimator;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        var randomHit = UnityEngine.Random.Range(1, 3);

        if(collision.CompareTag("Player"))
        {
            golemAnimator.SetInteger("Hit", randomHit);
            StartCoroutine("ResetGolem");
        }
    }

    IEnumerator ResetGolem()
    {
        yield return new WaitForSeconds(2f);
        golemAnimator.SetInteger("Hit", 0);
    }
}
