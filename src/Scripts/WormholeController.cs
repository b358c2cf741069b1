/*
 * Runs a timed swap of one enemy for another through a wormhole when the player enters this
 * trigger. The coroutines only set flags and activate objects on a schedule, and Update eases the
 * scales toward their targets each frame. The wormhole opens at 0 s, the previous enemy shrinks
 * from 0.75 s, and the enemies swap at 1.55 s. The wormhole closes at 2.3 s, when the next cycle's
 * wormhole may be enabled, and the object is disabled at 2.8 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Animations;

public class WormholeController : MonoBehaviour
{
    public GameObject previousEnemy, nextEnemy, wormhole;

    public Transform wormholeSprite;

    public float nextEnemyScaleValue, lerpSpeed;


    [Header("Next Cycle Wormhole")]
    public bool hasAnotherCycle;
    public GameObject nextCycleWormhole;

    void Start()
    {
        lerpPreviousEnemy = false;
        lerpNextEnemy = false;
        
        previousEnemy.SetActive(true); 
        nextEnemy.SetActive(false);

        // The next enemy and the wormhole sprite start at zero scale, so both grow in from
        // nothing.
        nextEnemy.transform.localScale = new Vector3(0f, 0f, 0f);
        wormholeSprite.localScale = new Vector3(0f, 0f, 0f);
    }

    bool spawnWormhole, removeWormhole, lerpPreviousEnemy, lerpNextEnemy;

    void Update()
    {
        if (spawnWormhole == true)
        {
            // Lerp with lerpSpeed × deltaTime approaches the target by a fraction of the remaining
            // gap each frame. For example, a lerpSpeed of 5 at 60 fps covers about a twelfth of
            // the gap per frame, so the target is neared but never exactly reached.
            wormholeSprite.localScale = Vector3.Lerp(wormholeSprite.localScale, new Vector3(0.4f, 0.4f, 0.4f), lerpSpeed * Time.deltaTime);            
        }
        else
        {
            // While spawnWormhole is false, the sprite eases back toward zero scale. This is how
            // the wormhole closes.
            wormholeSprite.localScale = Vector3.Lerp(wormholeSprite.localScale, new Vector3(0f, 0f, 0f), lerpSpeed * Time.deltaTime);            
        }

        if (lerpPreviousEnemy == true)
        {
            previousEnemy.transform.localScale = Vector3.Lerp(previousEnemy.transform.localScale, new Vector3(0f, 0f, 0f), lerpSpeed * Time.deltaTime);
        }

        if (lerpNextEnemy == true)
        {
            // The next enemy grows to a uniform scale of nextEnemyScaleValue.
            nextEnemy.transform.localScale = Vector3.Lerp(nextEnemy.transform.localScale, new Vector3(nextEnemyScaleValue, nextEnemyScaleValue, nextEnemyScaleValue), lerpSpeed * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only an object tagged Player starts the sequence.
        if (collision.CompareTag("Player"))
        {
            spawnWormhole = true;
            StartCoroutine("WaitToRemovePreviousEnemy");
        }
    }

    IEnumerator WaitToRemovePreviousEnemy()
    {
        yield return new WaitForSeconds(0.75f);
        lerpPreviousEnemy = true;
        StartCoroutine("WaitToSpawnNewEnemy");
    }

    IEnumerator WaitToSpawnNewEnemy()
    {
        yield return new WaitForSeconds(0.8f);
        // By this point the previous enemy has shrunk for 0.8 s, and it is now switched off while
        // the next enemy is switched on and starts to grow.
        previousEnemy.SetActive(false);
        nextEnemy.SetActive(true);
        lerpNextEnemy = true;
        StartCoroutine("WaitToRemoveWormhole");
    }

    IEnumerator WaitToRemoveWormhole()
    {
        yield return new WaitForSeconds(0.75f);
        spawnWormhole = false;

        if (hasAnotherCycle)
        {
            // Chains to another wormhole, which runs its own sequence when the player reaches it.
            nextCycleWormhole.SetActive(true);
        }


        // Leaves 0.5 s for the sprite to shrink before the whole wormhole object is deactivated.
        yield return new WaitForSeconds(0.5f);
        wormhole.SetActive(false);
    }
}
