/*
 * Moves the player between an outer and an inner radius and eases the whole scene between two
 * color schemes each frame. The side is chosen by the static lerpToSelectedSide, which each press
 * flips. Input arrives through the public MouseButtonDown, MouseButtonHeld and MouseButtonUp, and
 * Update calls MouseButtonHeld on every frame between a down and an up. A hold past 0.09 s of play
 * time switches to slow motion. The statics hasGameStarted, lerpToSelectedSide and the two radii
 * are shared with other components, and MultipleTracksHandler overwrites the radii mid-level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    [Header("Player Movement")]
    public Transform playerTransform;
    /// <summary>
    /// Target x of the player's local position on the outer side. It is static so a track switch
    /// can retarget it while LerpPlayer keeps easing toward whatever value is current.
    /// </summary>
    public static float playerOutsideLocation;
    public static float playerInsideLocation;
    /// <summary>
    /// Inspector values copied into the static radii in Start, so each scene load gets fresh radii
    /// even though statics outlive the scene.
    /// </summary>
    public float tempPlayerOutsideLoc;
    public float tempPlayerInsideLoc;
    public float moveSpeed;
    public Transform playerSpriteRendererToRotate;
    public float playerRotationSpeed;

    [Header("Player Indicator and Animator")]
    public GameObject playerIndicator;

    [Header("Colors")]
    public Color blackColor;
    public Color whiteColor;
    /// <summary>
    /// Per-second factor for every color ease. With 5 at 60 fps each frame covers about 0.083 of
    /// the remaining gap, so colors approach their target without ever landing exactly on it.
    /// </summary>
    public float colorLerpSpeed;

    [Header("Objects to lerp color")]
    public Camera mainCamera;
    /// <summary>
    /// These sprites take the color opposite the camera background, while objectsWithOppositeColor
    /// take the same color as the background; both keep their own alpha.
    /// </summary>
    public SpriteRenderer[] objectsToChangeColor;
    public Image pauseButton;
    public Image timerClock;
    public Image clockMask;
    public SpriteRenderer[] objectsWithOppositeColor;

    [Header("Change Sprites")]
    public Image clockTimerSprite;
    /// <summary>
    /// Indexed as 2 × ColorManager.colorNumber for the inner side and that plus one for the outer
    /// side, so it needs six entries; diffSlowMoTimers follows the same layout.
    /// </summary>
    public Sprite[] diffClockTimers;
    public Image slowMoTimerSprite;
    public Sprite[] diffSlowMoTimers;

    [Header("Paint To Rotate")]
    public Transform bgPaintTransform;

    [Header("Audio")]
    public AudioSource bgAudioSource;
    public AudioController audioReference;

    [Header("Game Analytics Level Number")]
    public int levelNumber;

    private bool buttonHeldDown;
    /// <summary>
    /// While true, ChangePlayerSize shrinks the player. PlayerSizeChange clears it 0.08 s after a
    /// press, which gives a short squash before the player grows back.
    /// </summary>
    private bool lerpPlayerSize;
    /// <summary>
    /// Play time accumulated during the current hold. It is reset on release so every hold waits
    /// the full threshold again.
    /// </summary>
    public float startSlowMotionAfterSeconds;

    public static bool hasGameStarted;
    /// <summary>
    /// True means the player heads to the outer radius and the background eases to white;
    /// PlayerController reads it to pick a contrasting particle color.
    /// </summary>
    public static bool lerpToSelectedSide;

    private void Awake()
    {
        // Time.timeScale is global and survives scene loads, so a level entered from a paused or
        // slowed state starts at normal speed here. fixedDeltaTime is scaled with it, giving 0.02
        // × 1.
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        //random bg paint rotation
        float randomRot = Random.Range(0, 360);
        // The int overload of Random.Range excludes the upper bound, giving a whole-degree angle
        // from 0 to 359.
        bgPaintTransform.Rotate(new Vector3(0, 0, randomRot));
    }
    private void Start()
    {
        // Statics keep their values across scene reloads, so they are reset here; hasGameStarted
        // stays false until the first press.
        hasGameStarted = false;
        lerpToSelectedSide = false;
        startSlowMotionAfterSeconds = 0f;
        buttonHeldDown = false;

        playerOutsideLocation = tempPlayerOutsideLoc;
        playerInsideLocation = tempPlayerInsideLoc;

        //Use for level number reference
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "LevelStart" + levelNumber);
    }
    private void Update()
    {
        //Lerp Player between two locations
        LerpPlayer();

        // True only between MouseButtonDown and MouseButtonUp, so slow motion can build only
        // during a hold.
        if (buttonHeldDown == true)
        {
            MouseButtonHeld();
        }

        // Runs every frame so the size keeps easing back toward normal after the press pulse ends.
        ChangePlayerSize();
    }

    public void MouseButtonDown()
    {
        buttonHeldDown = true;

        // Starts the size pulse: the player shrinks now and stops shrinking when the coroutine
        // clears the flag.
        lerpPlayerSize = true;
        StartCoroutine("PlayerSizeChange");

        //Game start
        if(hasGameStarted == false)
        {
            hasGameStarted = true;
        }

        //Alternate between the two sides
        lerpToSelectedSide = !lerpToSelectedSide;

        //Player indicator
        if(playerIndicator.activeSelf == true)
        {
            // Hides the indicator on the first press; later presses find it already hidden.
            playerIndicator.SetActive(false);
        }

        //Play player switching audio
        audioReference.PlayPlayerSwitchAudio();
    }

    public void MouseButtonHeld()
    {
        //start slow mo if screen is held down
        if(TimerController.canUseSloMo == true)
        {
            // Time.deltaTime is scaled, so this counts play time. The threshold is 1.5 × 0.06 =
            // 0.09 s, which a hold reaches on its sixth frame at 60 fps.
            startSlowMotionAfterSeconds += Time.deltaTime;
            if(startSlowMotionAfterSeconds >= 1.5f * 0.06f)
            {
                // Play runs at a fifth of normal speed. fixedDeltaTime becomes 0.004 so physics
                // still steps 50 times per real second, and the music drops to half pitch.
                // TimerController's slow-motion budget shrinks by 0.005 on every frame this branch
                // runs.
                Time.timeScale = 0.2f;
                Time.fixedDeltaTime = 0.02f * Time.timeScale;
                bgAudioSource.pitch = 0.5f;

                //Change slomo timer
                TimerController.levelSlowMoTime -= 0.005f;
            }
        }
    }

    /// <summary>
    /// Restores normal time, physics step and pitch on release, even if slow motion never started.
    /// </summary>
    public void MouseButtonUp()
    {
        buttonHeldDown = false;
        startSlowMotionAfterSeconds = 0;
        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        bgAudioSource.pitch = 1f;
    }

    #region Player Size Change
    private void ChangePlayerSize()
    {
        if (lerpPlayerSize == true)
        {
            // The 10 × deltaTime factor moves about a sixth of the way per frame at 60 fps. The
            // target is 0.15 while the pulse flag is set and 0.35 otherwise.
            playerTransform.localScale = Vector3.Lerp(playerTransform.localScale, new Vector3(0.15f, 0.15f, 1), 10 * Time.deltaTime);
        }
        else
        {
            playerTransform.localScale = Vector3.Lerp(playerTransform.localScale, new Vector3(0.35f, 0.35f, 1), 10 * Time.deltaTime);
        }
    }
    private IEnumerator PlayerSizeChange()
    {
        yield return new WaitForSeconds(0.08f);
        lerpPlayerSize = false;
    }
    #endregion
    
    /// <summary>
    /// Each call eases every driven value one step toward the state chosen by lerpToSelectedSide:
    /// radius, spin direction, camera, sprite and UI colors, and the timer sprite pair for the
    /// current palette. Because it runs every frame, a flip mid-transition simply reverses the ease
    /// from wherever the values stand.
    /// </summary>
    private void LerpPlayer()
    {
        if (lerpToSelectedSide == true)
        {
            //Lerp player on outside
            playerTransform.localPosition = Vector3.Lerp(playerTransform.localPosition, new Vector3(playerOutsideLocation, 0), moveSpeed * Time.deltaTime);

            //Rotate player sprite
            playerSpriteRendererToRotate.Rotate(new Vector3(0, 0, playerRotationSpeed * Time.deltaTime));

            //Lerp color
            mainCamera.backgroundColor = Color.Lerp(mainCamera.backgroundColor, whiteColor, colorLerpSpeed * Time.deltaTime);

            //Lerp sprites color
            for (int i = 0; i < objectsToChangeColor.Length; i++)
            {
                // Only RGB comes from the scheme color; the sprite's current alpha is passed
                // through, so fades set elsewhere survive.
                objectsToChangeColor[i].color = Color.Lerp(objectsToChangeColor[i].color, new Color(blackColor.r, blackColor.g, blackColor.b, objectsToChangeColor[i].color.a), colorLerpSpeed * Time.deltaTime);
            }

            //Lerp UI color
            pauseButton.color = Color.Lerp(pauseButton.color, blackColor, colorLerpSpeed * Time.deltaTime);
            timerClock.color = Color.Lerp(timerClock.color, blackColor, colorLerpSpeed * Time.deltaTime);
            // The clock mask takes the opposite of the clock face so the two stay distinguishable.
            clockMask.color = Color.Lerp(clockMask.color, whiteColor, colorLerpSpeed * Time.deltaTime);

            //Change clock timer sprite
            if (clockTimerSprite != null)
            {
                // A colorNumber outside 0 to 2 matches no branch and leaves the sprite as it was.
                if (ColorManager.colorNumber == 0)
                {
                    clockTimerSprite.sprite = diffClockTimers[1];
                }
                else if (ColorManager.colorNumber == 1)
                {
                    clockTimerSprite.sprite = diffClockTimers[3];
                }
                else if (ColorManager.colorNumber == 2)
                {
                    clockTimerSprite.sprite = diffClockTimers[5];
                }
            }

            //Chabge slow mo timer sprite
            if (slowMoTimerSprite != null)
            {
                if (ColorManager.colorNumber == 0)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[1];
                }
                else if (ColorManager.colorNumber == 1)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[3];
                }
                else if (ColorManager.colorNumber == 2)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[5];
                }
            }

            //Lerp color for object with opposite color scheme
            for (int i = 0; i < objectsWithOppositeColor.Length; i++)
            {
                objectsWithOppositeColor[i].color = Color.Lerp(objectsWithOppositeColor[i].color, new Color(whiteColor.r, whiteColor.g, whiteColor.b, objectsWithOppositeColor[i].color.a), colorLerpSpeed * Time.deltaTime);
            }
        }
        else
        {
            //Lerp player to inner side
            playerTransform.localPosition = Vector3.Lerp(playerTransform.localPosition, new Vector3(playerInsideLocation, 0), moveSpeed * Time.deltaTime);

            //Rotate player sprite
            playerSpriteRendererToRotate.Rotate(new Vector3(0, 0, -playerRotationSpeed * Time.deltaTime));

            //Lerp color
            mainCamera.backgroundColor = Color.Lerp(mainCamera.backgroundColor, blackColor, colorLerpSpeed * Time.deltaTime);

            //Lerp sprites color
            for (int i = 0; i < objectsToChangeColor.Length; i++)
            {
                // The inner branch mirrors the outer one, with the scheme colors swapped, the spin
                // reversed and the even sprite indices used.
                objectsToChangeColor[i].color = Color.Lerp(objectsToChangeColor[i].color, new Color(whiteColor.r, whiteColor.g, whiteColor.b, objectsToChangeColor[i].color.a), colorLerpSpeed * Time.deltaTime);
            }

            //Lerp UI color
            pauseButton.color = Color.Lerp(pauseButton.color, whiteColor, colorLerpSpeed * Time.deltaTime);
            timerClock.color = Color.Lerp(timerClock.color, whiteColor, colorLerpSpeed * Time.deltaTime);
            clockMask.color = Color.Lerp(clockMask.color, blackColor, colorLerpSpeed * Time.deltaTime);

            //Change clock timer sprite
            if (clockTimerSprite != null)
            {
                if (ColorManager.colorNumber == 0)
                {
                    clockTimerSprite.sprite = diffClockTimers[0];
                }
                else if (ColorManager.colorNumber == 1)
                {
                    clockTimerSprite.sprite = diffClockTimers[2];
                }
                else if (ColorManager.colorNumber == 2)
                {
                    clockTimerSprite.sprite = diffClockTimers[4];
                }
            }

            //Chabge slow mo timer sprite
            if(slowMoTimerSprite != null)
            {
                if (ColorManager.colorNumber == 0)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[0];
                }
                else if (ColorManager.colorNumber == 1)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[2];
                }
                else if (ColorManager.colorNumber == 2)
                {
                    slowMoTimerSprite.sprite = diffSlowMoTimers[4];
                }
            }

            //Lerp color for object with opposite color scheme
            for (int i = 0; i < objectsWithOppositeColor.Length; i++)
            {
                objectsWithOppositeColor[i].color = Color.Lerp(objectsWithOppositeColor[i].color, new Color(blackColor.r, blackColor.g, blackColor.b, objectsWithOppositeColor[i].color.a), colorLerpSpeed * Time.deltaTime);
            }
        }
    }
}
