/*
 * Plays the endless mode's music and sound effects, gated by a sound flag read from PlayerPrefs at
 * start. The static isSoundOn flag is also read by other scripts before they play UI sounds.
 */
using UnityEngine;

public class EndlessAudioController : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared with other scripts and keeps its value across scenes until Start
    /// sets it again.
    /// </summary>
    public static bool isSoundOn;
    [Header("Player Switch Audio")]
    public AudioSource playerAudioSource;
    public AudioClip playerSwitchClip;    

    [Header("BG Music")]
    public AudioSource bgMusicSource;

    [Header("New Highscvore sound")]
    public AudioSource newHighscoreAudioSource;
    public AudioClip newHighscoreAudioClip;

    [Header("Collectible Sound")]
    public AudioSource collectibleAudioSource;
    public AudioClip collectibleClip;


    [Header("GAme over sound")]
    public AudioSource gameOverSource;
    public AudioClip[] gameOverClips;

    void Start()
    {
        // A stored value of 0, which is also the default, means sound is on.
        if (PlayerPrefs.GetInt("Audio", 0) == 0) { isSoundOn = true; }
        else { isSoundOn = false; }

        if (isSoundOn)
        {
            bgMusicSource.Play();
        }
    }

    public void PlayPlayerSwitchAudio()
    {
        if (isSoundOn)
        {
            playerAudioSource.PlayOneShot(playerSwitchClip);
        }
    }

    public void PlayNewHighscoreAudio()
    {
        if (isSoundOn)
        {
            newHighscoreAudioSource.PlayOneShot(newHighscoreAudioClip);
        }
    }

    public void PlayCollectibleSound()
    {
        if (isSoundOn)
        {
            collectibleAudioSource.PlayOneShot(collectibleClip);
        }
    }

    public void PlayGameOverBoo()
    {
        // Integer Random.Range excludes 3, so the index is 0, 1 or 2 and gameOverClips needs at
        // least three clips.
        int randomIndex = Random.Range(0, 3);

        // Music stops even when sound is off.
        bgMusicSource.Stop();
        if (isSoundOn)
        {
            gameOverSource.PlayOneShot(gameOverClips[randomIndex]);
        }
    }
}
