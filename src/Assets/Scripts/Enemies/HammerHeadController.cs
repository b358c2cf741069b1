/*
 * When the Player enters the trigger, sets the animator's Head integer to 1 or 2 at random and
 * resets it to 0 after three seconds. Another entry in that time starts a further reset coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HammerHeadController : MonoBehaviour
{
    public Animator hammerHeadAnimator;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            var randomHeadMove = UnityEngine.Random.Range(1, 3);

            hammerHeadAnimator.SetInteger("Head", randomHeadMove);
            StartCoroutine("ResetHammerHead");
        }
    }

    IEnumerator ResetHammerHead()
    {
        yield return new WaitForSeconds(3f);
        hammerHeadAnimator.SetInteger("Head", 0);
    }
}
