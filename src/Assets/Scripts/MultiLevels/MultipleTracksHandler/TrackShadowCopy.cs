/*
 * Copies the previous track shadow's sprite onto the next one in Start, so both tracks show the
 * same shadow.
 */
using UnityEngine;

public class TrackShadowCopy : MonoBehaviour
{
    public SpriteRenderer prevTrackShadow;
    public SpriteRenderer nextTrackShadow;

    private void Start()
    {
        nextTrackShadow.sprite = prevTrackShadow.sprite;
    }
}
