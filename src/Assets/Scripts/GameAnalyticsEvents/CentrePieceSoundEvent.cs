/*
 * Plays the centre-piece clip when AudioController.isSoundOn allows sound.
 */
using UnityEngine;

public class CentrePieceSoundEvent : MonoBehaviour
{
    [Header("CentrePieceSound")]
    public AudioSource centrePieceSoundSource;
    public AudioClip centrePieceClip;

    public void PlayCentrePieceSOund()
    {
        if (AudioController.isSoundOn)
        {
            centrePieceSoundSource.PlayOneShot(centrePieceClip);
        }
    }
}
