/*
 * Plays the game's sound effects and background music through assigned AudioSources, with every
 * effect gated by the static isSoundOn flag. Start sets that flag from the "Audio" preference,
 * where a stored 0 or a missing key means sound is on, and starts the music only when sound is on.
 * ButtonsController reads the same flag for its click sound. The two panel methods stop the music
 * even when sound is off.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    [Header("Player Switch Audio")]
    public AudioSource playerAudioSource;
    public AudioClip playerSwitchClip;

    [Header("Collectible Sound")]
    public AudioSource collectibleAudioSource;
    public AudioClip collectibleClip;

    [Header("Level Complete SOunds")]
    public AudioSource panelAudioSource;
    public AudioClip[] gameOverClip;
    public AudioClip levelCompleteCheerClip;

    [Header("BG Music")]
    public AudioSource bgMusicSource;

    [Header("SwitcherooSound")]
    public AudioClip switcherooSound;

    /// <summary>
    /// Static, so every instance and other scripts share one value. It is set only in Start, so it
    /// reads false until some AudioController has started.
    /// </summary>
    public static bool isSoundOn;

    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("Audio", 0) == 0)
        {
            isSoundOn = true;
        }
        else
        {
            isSoundOn = false;
        }
       
        if(isSoundOn)
        {
            bgMusicSource.Play();
        }
    }

    public void PlayPlayerSwitchAudio()
    {
        if(isSoundOn)
        {
            playerAudioSource.PlayOneShot(playerSwitchClip);
        }
        
    }

    public void PlayGameOverBoo()
    {
        bgMusicSource.Stop();
        // The int overload of Random.Range excludes the upper bound, so i is 0, 1 or 2 and
        // gameOverClip needs at least three clips.
        int i = Random.Range(0, 3);
        if (isSoundOn)
        {
            panelAudioSource.PlayOneShot(gameOverClip[i]);
        }
        
    }

    public void PlayLevelCompleteCheer()
    {
        bgMusicSource.Stop();
        if (isSoundOn)
        {
            panelAudioSource.PlayOneShot(levelCompleteCheerClip);
        }
        
    }

    public void PlayCollectibleSound()
    {
        if (isSoundOn)
        {
            collectibleAudioSource.PlayOneShot(collectibleClip);
        }
        
    }

    public void PlaySwitcherooSound()
    {
        if (isSoundOn)
        {
            collectibleAudioSource.PlayOneShot(switcherooSound);
        }
        
    }
}
