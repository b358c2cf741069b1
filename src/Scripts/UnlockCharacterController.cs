/*
 * Manages the character selection panel. It highlights the selected character, hides the unlock
 * covers of characters already unlocked, and spends collectibles to unlock others. All state lives
 * in PlayerPrefs: SelectedCharacter, Collectible, and an UnlockButton key per index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockCharacterController : MonoBehaviour
{
    public Image[] characterHighlighters;

    public GameObject[] unlockButtons;

    /// <summary>
    /// Set by a selection and cleared after Update redraws the highlights on the next frame.
    /// </summary>
    bool highlightActiveCharacter;

    private void OnEnable()
    {
        // Every highlighter is dimmed to alpha 0.2, then the saved selection is drawn at full
        // alpha.
        for (int i = 0; i < characterHighlighters.Length; i++)
        {
            characterHighlighters[i].color = new Color(255, 255, 255, 0.2f);
        }

        characterHighlighters[PlayerPrefs.GetInt("SelectedCharacter", 0)].color = new Color(255, 255, 255, 1);

        for (int i = 0; i < unlockButtons.Length; i++)
        {
            // A cover stays active while its UnlockButton key is 0, its default, so every
            // character starts locked.
            if (PlayerPrefs.GetInt("UnlockButton" + i, 0) == 0)
            {
                unlockButtons[i].SetActive(true); 
            }
            else
            {
                unlockButtons[i].SetActive(false);
            }
        }
    }

    private void Update()
    {
        if (highlightActiveCharacter == true)
        {
            for (int i = 0; i < characterHighlighters.Length; i++)
            {
                characterHighlighters[i].color = new Color(255, 255, 255, 0.2f);
            }

            characterHighlighters[PlayerPrefs.GetInt("SelectedCharacter", 0)].color = new Color(255, 255, 255, 1);

            highlightActiveCharacter = false;
        }
    }

    public void SelectCharacterButton(int characterNumber)
    {
        highlightActiveCharacter = true;

        PlayerPrefs.SetInt("SelectedCharacter", characterNumber);
    }

    /// <summary>
    /// Subtracts 5 collectibles and hides the cover. The balance is not checked here.
    /// </summary>
    public void UnlockWithPotions(GameObject coverButton)
    {
        PlayerPrefs.SetInt("Collectible", PlayerPrefs.GetInt("Collectible", 0) - 5);
        coverButton.SetActive(false);
    }

    
    /// <summary>
    /// Saves the unlock only when at least 5 collectibles remain. If both calls run on one click,
    /// this one must come first. With exactly 5, it saves and then the deduction leaves 0. In the
    /// other order the balance is already 0 and nothing is saved.
    /// </summary>
    public void UnlockButtonPlayerPrefs(int playerPrefNumber)
    {
        if(PlayerPrefs.GetInt("Collectible", 0) >= 5)
        {
            PlayerPrefs.SetInt("UnlockButton" + playerPrefNumber, 1);
        }
    }

    public void UnlockWithVideo()
    {
    }
}
