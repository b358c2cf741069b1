/*
 * Handles the restart and home buttons, playing a click sound when sound is on before loading a
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndlessButtonsController : MonoBehaviour
{
    public AudioSource uiAudioSource;
    public AudioClip buttonSoundClip;

    public void RestartButton()
    {
        if (EndlessAudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        // Reloads the current scene by its build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void HomeButton()
    {
        if (EndlessAudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
}
