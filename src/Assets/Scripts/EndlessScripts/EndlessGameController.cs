/*
 * Drives the endless run. Each frame it moves the player holder up along a sine path, eases the
 * player toward the lane chosen by taps, and spins its sprite. Holding input switches to slow
 * motion, which drains EndlessTimerController.levelSlowMoTime. That value refills once input has
 * been released for a second. The static lerpToSelectedSide is shared with scripts that react to
 * the lane, and EndlessPlayerController.isGameOver stops movement and input.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class EndlessGameController : MonoBehaviour
{
    [Header("Player Sine Movement")]
    public Transform playerHolder;
    public float movementSpeed;
    public float frequency, magnitude;

    Vector3 pos;

    [Header("Player Switch Movement")]
    public Transform playerTransform;    
    public float playerLeftSidePos;
    public float playerRightSidePos;
    /// <summary>
    /// Shared lane flag: true targets playerRightSidePos and false targets playerLeftSidePos. Only
    /// MouseButtonDown changes it.
    /// </summary>
    public static bool lerpToSelectedSide;
    public float lerpSpeed;
    bool buttonHeldDown;
    float startSlowMoAfterSeconds;

    [Header("Player Rotation")]
    public Transform playerSpriteRenderer;
    public float playerRotSpeed;

    [Header("Scrolling BG Animators")]
    public Animator bgPatternAnimator;
    public Animator sidePatternAnimator;

    public EndlessAudioController audioControllerReference;


    public static bool hasGameStarted;

    /// <summary>
    /// Seconds since slow motion last drained; refilling starts once this reaches 1.
    /// </summary>
    float refillSloMoBarAfterSeconds;
    void Start()
    {
        hasGameStarted = false;
        StartCoroutine("StartScrollingBG");
        refillSloMoBarAfterSeconds = 0;

        // Static and kept across scene reloads, so each start resets it to two enemy types.
        SpawnEnemiesOnSineWave.enemyCallNumber = 2;

        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "EndlessStart");
    }

    void Update()
    {        
        SineWaveMovement();

        if (lerpToSelectedSide)
        {
            playerTransform.localPosition = Vector3.Lerp(playerTransform.localPosition,
                    new Vector3(playerRightSidePos, 0, 0), lerpSpeed * Time.deltaTime);
            // The sprite spins one way in the right lane and the other way in the left lane.
            playerSpriteRenderer.Rotate(new Vector3(0, 0, playerRotSpeed * Time.deltaTime));
        }
        else
        {
            playerTransform.localPosition = Vector3.Lerp(playerTransform.localPosition,
                    new Vector3(playerLeftSidePos, 0, 0), lerpSpeed * Time.deltaTime);
            playerSpriteRenderer.Rotate(new Vector3(0, 0, -playerRotSpeed * Time.deltaTime));
        }
        
        if (buttonHeldDown)
        {
            MouseButtonHeld();
        }else
        {
            refillSloMoBarAfterSeconds += Time.deltaTime;
            // The timer is not reset after reaching 1. Refill therefore adds 0.005 every frame
            // until levelSlowMoTime reaches 3, and it keeps slow motion usable.
            if(refillSloMoBarAfterSeconds >= 1)
            {
                if(EndlessTimerController.levelSlowMoTime < 3)
                {
                    EndlessTimerController.levelSlowMoTime += 0.005f;
                    EndlessTimerController.canUseSloMo = true;
                }
                
            }
        }
    }

    IEnumerator StartScrollingBG()
    {
        // Scaled-time wait of 1.6 s before both background animators start scrolling.
        yield return new WaitForSeconds(1.6f);
        bgPatternAnimator.SetTrigger("Start");
        sidePatternAnimator.SetTrigger("Start");
    }

    void SineWaveMovement()
    {
        if (!EndlessPlayerController.isGameOver)
        {
            pos += transform.up * movementSpeed * Time.deltaTime;
            // Position is rebuilt each frame from a sideways offset of sin(timeSinceLevelLoad *
            // frequency) * magnitude, then moved by the climb accumulated in pos. For example,
            // frequency 2 and magnitude 1.5 at t ≈ 0.785 give an offset of 1.5.
            playerHolder.transform.position = transform.right * (Mathf.Sin(Time.timeSinceLevelLoad * frequency) * magnitude);
            playerHolder.Translate(pos);
        }
    }

    public void MouseButtonDown()
    {
        if (!EndlessPlayerController.isGameOver)
        {
            buttonHeldDown = true;
            // Each press toggles the lane, so two quick presses return to the starting side.
            lerpToSelectedSide = !lerpToSelectedSide;
            audioControllerReference.PlayPlayerSwitchAudio();
        }
    }

    public void MouseButtonHeld()
    {
        if (EndlessTimerController.canUseSloMo && !EndlessPlayerController.isGameOver)
        {
            startSlowMoAfterSeconds += Time.deltaTime;
            // A press released before 0.15 s of held time only switches lanes.
            if (startSlowMoAfterSeconds >= 0.15f)
            {
                Time.timeScale = 0.2f;
                // The physics step is scaled with timeScale: 0.2 gives 0.004 s fixed steps.
                Time.fixedDeltaTime = 0.02f * Time.timeScale;

                // Drains once per held frame. Resetting the refill timer means refilling waits a
                // full second after release.
                EndlessTimerController.levelSlowMoTime -= 0.005f;
                refillSloMoBarAfterSeconds = 0;
            }
        }
        
    }

    public void MouseButtonUp()
    {
        buttonHeldDown = false;
        startSlowMoAfterSeconds = 0;
        if (!EndlessPlayerController.isGameOver)
        {
            // Skipped at game over so that the timeScale of 0 set by EndlessPlayerController stays
            // in effect.
            Time.timeScale = EndlessSpeedHandler.currentTimeScale;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;

        }
    }
}
