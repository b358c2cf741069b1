/*
 * Shows the privacy policy panel on the first launch only, tracked by the FirstTimePlay key. Its
 * two buttons both hide the panel. One of them first opens the policy page in the browser.
 */
using UnityEngine;

public class PrivacyPolicyController : MonoBehaviour
{
    public GameObject privacyPolicyPanel;

    void Start()
    {
        // The key is set to 1 right after the panel is shown. The reset in SettingsController
        // deletes all keys, so the panel appears again on the next start after a reset.
        if(PlayerPrefs.GetInt("FirstTimePlay", 0) == 0)
        {
            privacyPolicyPanel.SetActive(true);
            PlayerPrefs.SetInt("FirstTimePlay", 1);
        }
    }

    public void PrivacyPolicyButton()
    {
        Application.OpenURL("https://www.freeprivacypolicy.com/privacy/view/PRIVACY_POLICY_ID");
        privacyPolicyPanel.SetActive(false);
    }

    public void AgreeButton()
    {
        privacyPolicyPanel.SetActive(false);
    }
}
