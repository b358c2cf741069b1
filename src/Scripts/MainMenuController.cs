/*
 * Opens and closes the main-menu sub-panels and shows the saved collectible count. Each open
 * button sets a trigger flag for its panel. Update closes any flagged panel when Escape is
 * pressed, which does the same as that panel's close button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Each flag is true only while its panel was opened by this controller. Escape closes only
    /// flagged panels.
    /// </summary>
    bool settingsPanelTrigger, levelSelectionPanelTrigger, unlockPanelTrigger;

    [Header("Sub-Panels")]
    public GameObject settingsPanel;
    public GameObject resetConfirmationBox, aboutPanel, levelSelectionPanel, unlockCharacterPanel;

    public TMP_Text collectiblesIndicatorText;

    private void Awake()
    {
        // Restores normal game speed on entering the menu. fixedDeltaTime becomes 0.02 × 1 = 0.02
        // seconds, keeping the physics step in proportion to timeScale.
        if(Time.timeScale != 1)
        {
            Time.timeScale = 1;

            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }
        
    }

    void Start()
    {
        settingsPanel.SetActive(false);
        levelSelectionPanel.SetActive(false);
        unlockCharacterPanel.SetActive(false);

        // Reads the collectible count once at start. It is refreshed again whenever the unlock
        // panel closes.
        collectiblesIndicatorText.text = PlayerPrefs.GetInt("Collectible", 0).ToString();


    }

    void Update()
    {
        // The three Escape checks are independent, so one key press closes every panel whose flag
        // is set.
        if (settingsPanelTrigger == true && Input.GetKeyDown(KeyCode.Escape))
        {
            settingsPanel.SetActive(false);
            settingsPanelTrigger = false;

            if (resetConfirmationBox.activeSelf)
            {
                resetConfirmationBox.SetActive(false);
            }
            if (aboutPanel.activeSelf)
            {
                aboutPanel.SetActive(false);
            }
        }

        if (levelSelectionPanelTrigger == true && Input.GetKeyDown(KeyCode.Escape))
        {
            levelSelectionPanel.SetActive(false);
            levelSelectionPanelTrigger = false;
        }

        if (unlockPanelTrigger == true && Input.GetKeyDown(KeyCode.Escape))
        {
            unlockCharacterPanel.SetActive(false);
            unlockPanelTrigger = false;

            // Unlocking characters spends collectibles, so the count is re-read when this panel
            // closes.
            collectiblesIndicatorText.text = PlayerPrefs.GetInt("Collectible", 0).ToString();
        }
    }
    public void _PlayButton()
    {
        levelSelectionPanelTrigger = true;
        levelSelectionPanel.SetActive(true);
    }


    public void _UnlockButton()
    {
        unlockPanelTrigger = true;
        unlockCharacterPanel.SetActive(true);
    }
    public void _CloseUnlockPanelButton()
    {
        unlockPanelTrigger = false;
        unlockCharacterPanel.SetActive(false);
        collectiblesIndicatorText.text = PlayerPrefs.GetInt("Collectible", 0).ToString();
    }


    public void _SettingsButton()
    {
        settingsPanelTrigger = true;
        settingsPanel.SetActive(true);
    }

    public void _CloseSettingsButton()
    {
        settingsPanelTrigger = false;
        settingsPanel.SetActive(false);

        // Also hides the reset confirmation box and the about panel, so neither is left open
        // behind the closed settings panel.
        if (resetConfirmationBox.activeSelf)
        {
            resetConfirmationBox.SetActive(false);
        }
        if (aboutPanel.activeSelf)
        {
            aboutPanel.SetActive(false);
        }
    }
}
