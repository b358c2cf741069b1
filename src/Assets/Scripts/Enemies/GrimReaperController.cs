/*
 * Runs the reaper boss. After the game starts it counts timeToIntroduceGrim down and spins the
 * reaper. Once that count reaches zero it shrinks the centre piece and grows the reaper in. Every
 * timeToRepeatFire seconds it then triggers the Fire animation and spawns a bullet at the origin,
 * unless the level is complete or the game is over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrimReaperController : MonoBehaviour
{
    [Header("Grim reaper and centre piece scaling")]
    public Transform centrePieceTransform;
    public Transform grimReaperTransform;
    public float timeToIntroduceGrim;
    public float lerpSpeed;
    public float rotationSpeed;

    [Header("Firing")]
    public float timeToRepeatFire;
    public GameObject bulletPrefab;
    public Transform angleObjectTransform;
    public Animator grimReaperAnimator;


    [Header("Mask circle")]
    public SpriteRenderer bgSplash;
    public SpriteRenderer maskCircle;


    /// <summary>
    /// Seconds since the last fire window. It resets to 0 whenever it reaches timeToRepeatFire,
    /// even when firing is skipped.
    /// </summary>
    private float timePassedUntilLastFire;
    // Start is called before the first frame update
    void Start()
    {
        grimReaperTransform.localScale = Vector3.zero;

        timePassedUntilLastFire = 0f;

        maskCircle.color = bgSplash.color;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameController.hasGameStarted)
        {
            timeToIntroduceGrim -= Time.deltaTime;
            RotateGrimReaper();
        }
        
        // Sits outside the hasGameStarted check, so once the countdown is done, scaling and fire
        // timing go on every frame.
        if(timeToIntroduceGrim <= 0f)
        {
            ScaleReaperAndCentrePiece();
            timePassedUntilLastFire += Time.deltaTime;
            if(timePassedUntilLastFire >= timeToRepeatFire)
            {
                if(!TimerController.isLevelComplete && !PlayerController.isGameOver)
                {
                    Fire();
                }
                

                timePassedUntilLastFire = 0f;
            }
        }
    }

    private void Fire()
    {
        grimReaperAnimator.SetTrigger("Fire");
        StartCoroutine("SpawnBullet");
    }

    IEnumerator SpawnBullet()
    {
        yield return new WaitForSeconds(0.25f);
        // Spawned at the world origin with the reaper's local rotation. Bullet moves along its own
        // x axis, so this rotation sets its heading.
        Instantiate(bulletPrefab, new Vector3(0, 0, 0), grimReaperTransform.localRotation);
    }

    private void RotateGrimReaper()
    {
        grimReaperTransform.Rotate(0f, 0f, rotationSpeed * Time.deltaTime);
    }

    private void ScaleReaperAndCentrePiece()
    {
        centrePieceTransform.localScale = Vector3.Lerp(centrePieceTransform.localScale, Vector3.zero, lerpSpeed * Time.deltaTime);

        // Runs every frame after the countdown, so a new coroutine starts each frame. Each one
        // applies one Lerp step after 0.5 seconds, and together they ease the reaper's scale to 1.
        StartCoroutine("ShowReaperAfterSomeTime");
    }

    IEnumerator ShowReaperAfterSomeTime()
    {
        yield return new WaitForSeconds(0.5f);
        grimReaperTransform.localScale = Vector3.Lerp(grimReaperTransform.localScale, new Vector3(1f, 1f, 1f), lerpSpeed * Time.deltaTime);
    }
}
