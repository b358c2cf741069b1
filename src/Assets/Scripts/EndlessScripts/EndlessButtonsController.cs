using UnityEngine;
using UnityEngine.SceneManagement;

public class EndlessButtonsController : MonoBehaviour
{
    public AudioSource uiAudioSource;
    public AudioClip buttonSoundClip;

    public void RestartButton()
    {
        if (AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void HomeButton()
    {
        if (AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        SceneManager.LoadScene(0);
    }
}
