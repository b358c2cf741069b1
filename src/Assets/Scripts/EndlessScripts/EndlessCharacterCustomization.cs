/*
 * Applies the saved character choice by setting the player sprite and spawning the matching trail
 * under trailParentTransform. For the first character only, each frame it eases the trail's start
 * and end colours toward black or white, depending on the lane flag in EndlessGameController.
 */
using UnityEngine;

public class EndlessCharacterCustomization : MonoBehaviour
{
    public SpriteRenderer playerSpriteRenderer;
    public Sprite[] characters;
    public GameObject[] trails;
    public Transform trailParentTransform;
    /// <summary>
    /// True only when character 0 is selected; only that trail gets the colour blending.
    /// </summary>
    bool isFirstTrailActive;

    [Header("Trail renderer")]
    public float colorLerpSpeed;
    public Color blackTrailStartColor, whiteTrailStartColor, blackTrailEndColor, whiteTrailEndColor;

    void Awake()
    {
        // Runs in Awake so the trail child exists before Update looks it up.
        CustomizeCharacter();
        if (PlayerPrefs.GetInt("SelectedCharacter", 0) == 0)
        {
            isFirstTrailActive = true;
        }
        else
        {
            isFirstTrailActive = false;
        }
    }

    private void Update()
    {
        if (isFirstTrailActive)
        {
            // True blends toward the black colours and false toward the white ones, following each
            // lane switch.
            if (EndlessGameController.lerpToSelectedSide)
            {
                // Lerp moves a fraction colorLerpSpeed * deltaTime of the way each frame. For
                // example, speed 5 at 60 fps moves about 8% closer per frame.
                trailParentTransform.GetComponentInChildren<TrailRenderer>().startColor =
                  Color.Lerp(trailParentTransform.GetComponentInChildren<TrailRenderer>().startColor, blackTrailStartColor, colorLerpSpeed * Time.deltaTime);
                trailParentTransform.GetComponentInChildren<TrailRenderer>().endColor =
                  Color.Lerp(trailParentTransform.GetComponentInChildren<TrailRenderer>().endColor, blackTrailEndColor, colorLerpSpeed * Time.deltaTime);
            }
            else
            {
                trailParentTransform.GetComponentInChildren<TrailRenderer>().startColor =
                  Color.Lerp(trailParentTransform.GetComponentInChildren<TrailRenderer>().startColor, whiteTrailStartColor, colorLerpSpeed * Time.deltaTime);
                trailParentTransform.GetComponentInChildren<TrailRenderer>().endColor =
                   Color.Lerp(trailParentTransform.GetComponentInChildren<TrailRenderer>().endColor, whiteTrailEndColor, colorLerpSpeed * Time.deltaTime);
            }
        }
    }

    void CustomizeCharacter()
    {
        // The saved index selects both the sprite and the trail, so characters and trails must
        // share the same order.
        playerSpriteRenderer.sprite = characters[PlayerPrefs.GetInt("SelectedCharacter", 0)];
        Instantiate(trails[PlayerPrefs.GetInt("SelectedCharacter", 0)], trailParentTransform);
    }
}
