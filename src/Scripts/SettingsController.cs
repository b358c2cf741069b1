/*
 * Backs the settings panel: the audio toggle, the reset-progress confirmation, an external profile
 * link and the about panel. The audio setting is kept in the Audio key, where 0 means on and 1
 * means off, and the button sprite mirrors it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{
    [Header("Audio Button")]
    public Image audioButton;
    public Sprite audioOnSprite, audioOffSprite;

    [Header("Reset Button")]
    public GameObject resetConfirmationBox;

    [Header("About Panel")]
    public GameObject aboutPanel;

    private void OnEnable()
    {
        // Matches the sprite to the saved setting each time the panel opens. Any Audio value other
        // than 0 or 1 leaves the sprite unchanged.
        if(PlayerPrefs.GetInt("Audio", 0) == 0)
        {
            audioButton.sprite = audioOnSprite;
        }
        else if (PlayerPrefs.GetInt("Audio", 0) == 1)
        {
            audioButton.sprite = audioOffSprite;
        }

        // Sub-panels always start hidden when settings open.
        resetConfirmationBox.SetActive(false);
        aboutPanel.SetActive(false);
    }

    public void _SoundButton()
    {
        // Flips Audio between 0 and 1 and swaps the sprite with it. LoadingScript reads the same
        // key before playing its click.
        if (PlayerPrefs.GetInt("Audio", 0) == 0)
        {
            PlayerPrefs.SetInt("Audio", 1);
            audioButton.sprite = audioOffSprite;
        }
        else if (PlayerPrefs.GetInt("Audio", 0) == 1)
        {
            PlayerPrefs.SetInt("Audio", 0);
            audioButton.sprite = audioOnSprite;
        }
    }

    public void _ResetButton()
    {
        resetConfirmationBox.SetActive(true);
    }

    public void _ConfirmResetButton()
    {
        // Deletes every saved key, including unlocked levels, collectibles, audio, selected
        // character, unlocked characters and the first-play flag.
        PlayerPrefs.DeleteAll();
        resetConfirmationBox.SetActive(false);
    }

    public void _CloseResetConfirmationBoxButton()
    {
        resetConfirmationBox.SetActive(false);
    }

    public void _InstagramButton()
    {
        Application.OpenURL("instagram://user?username=example.studio");
    }

    public void _AboutButton()
    {
        aboutPanel.SetActive(true);
    }
}
