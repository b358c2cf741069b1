/*
 * Loads a scene asynchronously when a UI control calls LoadScene, showing a loading screen whose
 * slider follows the load progress. The screen is hidden in Start and shown only once the load has
 * begun.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour
{
    public GameObject loadingScreen;

    public Slider loadingSlider;

    public AudioSource uiAudioSource;

    public AudioClip buttonSoundClip;

    void Start()
    {
        loadingScreen.SetActive(false);    
    }

    public void LoadScene(int sceneIndex)
    {
        // An Audio value of 0 means sound is on, so the click plays only in that case.
        if (PlayerPrefs.GetInt("Audio", 0) == 0)
        {
            uiAudioSource.PlayOneShot(buttonSoundClip);
        }
        
        StartCoroutine("LoadAsynchronously", sceneIndex);
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        loadingScreen.SetActive(true);

        while (!operation.isDone)
        {
            // Unity reports progress up to 0.9 while loading and reaches 1 only on activation, so
            // dividing by 0.9 fills the bar. For example, 0.45 shows as 0.5, and Clamp01 holds the
            // last step at 1.
            float progress = Mathf.Clamp01(operation.progress / .9f);

            loadingSlider.value = progress;

            yield return null;
        }
    }
}
