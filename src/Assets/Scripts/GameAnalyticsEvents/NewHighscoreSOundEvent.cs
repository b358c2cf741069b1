/*
 * Plays the new-highscore sound through the endless audio controller.
 */
using UnityEngine;

public class NewHighscoreSOundEvent : MonoBehaviour
{
    public EndlessAudioController acReference;
    public void PlayNewHighscoreSound()
    {
        acReference.PlayNewHighscoreAudio();
    }
}
