/*
 * Handles the UI button callbacks. Each one plays a click sound when AudioController.isSoundOn is
 * set, then reloads or advances the scene, pauses or resumes, or opens the level selection panel.
 * levelSelTrigger records that the selection panel was opened by its button, so Escape in Update
 * can close it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsController : MonoBehaviour
{

    public GameObject pausePanel;
    public GameObject levelSelectionPanel;

    public AudioSource uiAudioSource;
    public AudioClip buttonSoundClip;

    /// <summary>
    /// True only between opening the level selection panel through its button and closing it with
    /// Escape.
    /// </summary>
    private bool levelSelTrigger;

    // Start is called before the first frame update
    void Start()
    {
        pausePanel.SetActive(false);
        levelSelectionPanel.SetActive(false);
        levelSelTrigger = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(levelSelTrigger && Input.GetKeyDown(KeyCode.Escape))
        {
            levelSelectionPanel.SetActive(false);
            levelSelTrigger = false;
        }
    }

    public void _RestartButton()
    {
        if(AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void _PauseButton()
    {
        if(AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        pausePanel.SetActive(true);
        Time.timeScale = 0;
        // fixedDeltaTime is scaled with timeScale so the physics step matches the time scale. A
        // timeScale of 0 makes the step 0 here, and _ResumeButton sets 1 and 0.02 again.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    public void _ResumeButton()
    {
        if(AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        pausePanel.SetActive(false);
        Time.timeScale = 1;
        // Restores the 0.02 second fixed step that pausing set to 0.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    public void _NextLevelButton()
    {
        if(AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        // Advances to the scene with the next build index, so levels must sit in consecutive build
        // order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void _LevelSelectionPanelButton()
    {
        if(AudioController.isSoundOn)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        levelSelectionPanel.SetActive(true);
        levelSelTrigger = true;
    }
}
