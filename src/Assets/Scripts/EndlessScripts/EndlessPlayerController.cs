/*
 * Handles the endless player's collisions and game-over state. Touching an Enemy sets the static
 * isGameOver, freezes time, hides the player and starts effects. Touching a Collectible counts it
 * in PlayerPrefs and removes it after a delay. Reviving plays a rewarded Unity Ads video, whose
 * callback either restores play with a short blink or shows a network notice.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class EndlessPlayerController : MonoBehaviour
{
    [Header("Game over elements")]
    public SpriteRenderer playerSR;
    public GameObject playerMask;
    public GameObject gameOverTrigger;
    public GameObject gameOverPanel;
    public Animator playerBlinkingAnimator;
    public ParticleSystem gameOverParticles;

    [Header("COllectible")]
    public ParticleSystem potionParticles;

    public EndlessAudioController acReference;

    [Header("Check network")]
    public GameObject checkNetworkHolder;
    public Animator checkNetAnimator;

    /// <summary>
    /// Static flag read by the movement, score, spawning and input scripts to stop them at game
    /// over.
    /// </summary>
    public static bool isGameOver;

    void Start()
    {
        // The static flag survives scene reloads, so each start must clear it.
        isGameOver = false;

        gameOverPanel.SetActive(false);
        gameOverTrigger.SetActive(false);
        // Restores normal speed, since a game over from the previous run leaves timeScale at 0.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            GameOver();
        }else if (collision.CompareTag("Collectible"))
        {
            CollectedPotion(collision);
        }
    }

    void GameOver()
    {
        isGameOver = true;
        gameOverTrigger.SetActive(true);        
        acReference.PlayGameOverBoo();
        playerSR.enabled = false;
        // The collider is disabled so no further triggers fire while the game is over.
        GetComponent<CircleCollider2D>().enabled = false;
        playerMask.SetActive(false);        
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 2f, 0.1f, 1f);
        // A timeScale of 0 pauses scaled-time movement and coroutines until a revive.
        Time.timeScale = 0;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        gameOverParticles.transform.position = transform.position;
        gameOverParticles.Play();
    }

    void CollectedPotion(Collider2D collision)
    {        
        acReference.PlayCollectibleSound();
        // The collider is turned off first so the same collectible cannot be counted twice before
        // it is destroyed.
        collision.GetComponent<CircleCollider2D>().enabled = false;
        collision.GetComponent<SpriteRenderer>().enabled = false;
        collision.GetComponentInChildren<ParticleSystem>().Stop();
        // The running total is stored persistently and is not tied to a single run.
        PlayerPrefs.SetInt("Collectible", PlayerPrefs.GetInt("Collectible", 0) + 1);
        potionParticles.transform.position = collision.transform.position;
        potionParticles.Play();

        StartCoroutine("DestroyCollectible", collision);
    }

    IEnumerator DestroyCollectible(Collider2D collision)
    {
        // Scaled-time wait, so it stalls while timeScale is 0 after a game over.
        yield return new WaitForSeconds(3);
        Destroy(collision.gameObject);
    }

    public void ReviveButton()
    {
        // Does nothing when no rewarded video is ready.
        if (Advertisement.IsReady("rewardedVideo"))
        {           
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }


    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Skipping leaves the game-over state unchanged.
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:                
                checkNetworkHolder.SetActive(true);
                checkNetAnimator.SetTrigger("Start");
                break;
            case ShowResult.Finished:
                isGameOver = false;
                gameOverPanel.SetActive(false);
                gameOverTrigger.SetActive(false);
                playerBlinkingAnimator.SetTrigger("StartBlinking");
                playerSR.enabled = true;
                playerMask.SetActive(true);
                // The player is visible at once but cannot be hit for 2 s while blinking.
                StartCoroutine("EnablePlayerCollision");
                Time.timeScale = 1;
                Time.fixedDeltaTime = 0.02f * Time.timeScale;
                acReference.bgMusicSource.Play();
                acReference.gameOverSource.Stop();
                break;
        }
    }

    IEnumerator EnablePlayerCollision()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<CircleCollider2D>().enabled = true;
    }

}
