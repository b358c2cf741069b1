/*
 * Reacts to the player's trigger contacts: the Enemy and Missile tags end the game, and the
 * Collectible tag collects a potion. Game over raises the static isGameOver, which Rotator,
 * MultipleTracksHandler and InstructionsTutorial read, then hides the player and opens the game
 * over panel after a delay. Level completion is polled from TimerController, and OnLevelComplete
 * runs on every frame while it holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    [Header("Game Over Elements")]
    public ParticleSystem gameOverParticles;
    public Color whiteColor;
    public Color blackColor;
    public GameObject mask;
    public SpriteRenderer playerSpriteRenderer;
    public GameObject gameOverPanel;

    [Header("Level Complete Elements")]
    public GameObject levelCompletePanel;
    public ParticleSystem balloonParticles;
    public ParticleSystem levelCompleteParticles;
    public Animator cameraAnimator;
    public Transform[] objectsToScale;

    //bool
    public static bool isGameOver;

    [Header("Audio Controller Reference")]
    public AudioController acReference;

    [Header("Collectible")]
    public ParticleSystem potionParticles;

    private void Start()
    {
        // Statics keep their values across scene reloads, so game over is cleared here.
        isGameOver = false;
        gameOverPanel.SetActive(false);
    }
    private void Update()
    {
        if(TimerController.isLevelComplete == true)
        {
            OnLevelComplete();
        }
    }

    #region GameOverCalls
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Enemy") || collision.CompareTag("Missile"))
        {
            GameOverCall();
        }
        else if(collision.CompareTag("Collectible"))
        {
            CollectedPotion(collision);
        }
    }

    private void GameOverCall()
    {
        isGameOver = true;

        //screen shake
        acReference.PlayGameOverBoo();
        // Shakes the camera once with magnitude 4 and roughness 2, fading in over 0.1 s and out
        // over 1 s.
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 2f, 0.1f, 1f);

        //Stop slo-mo
        if (Time.timeScale != 1f)
        {
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }

        //Disable player sprite
        playerSpriteRenderer.enabled = false;

        //Disable player collider
        GetComponent<CircleCollider2D>().enabled = false;

        mask.SetActive(false);
        var mainModule = gameOverParticles.main;
        // Particles take the opposite of the background. The outer side has a white background in
        // GameController, so they burst black there and white on the inner side.
        if (GameController.lerpToSelectedSide == true)
        {
            mainModule.startColor = blackColor;
        }
        else if (GameController.lerpToSelectedSide == false)
        {
            mainModule.startColor = whiteColor;
        }
        gameOverParticles.transform.position = transform.position;
        gameOverParticles.Play();

        StartCoroutine("OpenGameOverPanel");
    }
    #endregion

    #region LevelComplete
    /// <summary>
    /// Called every frame once the level is complete. The disables simply repeat, and the scale
    /// keeps easing.
    /// </summary>
    private void OnLevelComplete()
    {
        //Disable player collider
        GetComponent<CircleCollider2D>().enabled = false;

        //Disable player sprite
        playerSpriteRenderer.enabled = false;

        //Disable player mask
        mask.SetActive(false);

        //disable camera animator
        cameraAnimator.enabled = false;

        //Scale objects down
        for (int i = 0; i < objectsToScale.Length; i++)
        {
            // Eases toward half size with z 0, closing about 2/60 of the remaining gap per frame
            // at 60 fps.
            objectsToScale[i].localScale = Vector3.Lerp(objectsToScale[i].localScale, new Vector3(0.5f, 0.5f, 0), 2 * Time.deltaTime);
        }

        // The isPlaying checks keep the effects and cheer from restarting on every frame while the
        // balloons are still playing.
        if(balloonParticles.isPlaying == false)
        {
            //Balloon particles
            balloonParticles.Play();

            //Confetti
            if(levelCompleteParticles.isPlaying == false)
            {
                levelCompleteParticles.transform.position = transform.position;
                levelCompleteParticles.Play();
            }

            //Audio cheer
            acReference.PlayLevelCompleteCheer();
        }

        // A new coroutine starts each frame; the panel appears 1.5 s after the first one, and
        // later ones set the same state.
        StartCoroutine("OpenLevelCompletePanel");
    }
    #endregion

    /// <summary>
    /// Requires the collectible to carry a CircleCollider2D, a SpriteRenderer and a child
    /// ParticleSystem. The collectible is hidden rather than destroyed, and the PlayerPrefs key
    /// Collectible grows by one, starting from 0 if unset.
    /// </summary>
    private void CollectedPotion(Collider2D collision)
    {
        //audio
        acReference.PlayCollectibleSound();

        //Disable collider
        collision.GetComponent<CircleCollider2D>().enabled = false;

        //Deactivate
        collision.GetComponent<SpriteRenderer>().enabled = false;
        collision.GetComponentInChildren<ParticleSystem>().Stop();

        //collectible count
        PlayerPrefs.SetInt("Collectible", PlayerPrefs.GetInt("Collectible", 0) + 1);

        //Potion particles
        potionParticles.transform.position = collision.transform.position;
        potionParticles.Play();
    }

    #region Game Over and Level Complete
    IEnumerator OpenGameOverPanel()
    {
        yield return new WaitForSeconds(0.5f);

        gameOverPanel.SetActive(true);
    }
    IEnumerator OpenLevelCompletePanel()
    {
        yield return new WaitForSeconds(1.5f);

        levelCompletePanel.SetActive(true);
    }
    #endregion
}
