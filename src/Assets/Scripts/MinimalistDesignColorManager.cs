/*
 * Picks one of three palettes at random when the object wakes and applies it once to the
 * background sprites, track shadow, UI images, level text and background particles. The chosen
 * number indexes every sprite and color array, so each array needs at least three entries, and
 * bgSpriteRenderers needs three renderers. Nothing changes the palette after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MinimalistDesignColorManager : MonoBehaviour
{
    [Header("Bg Sprites")]
    public SpriteRenderer[] bgSpriteRenderers;
    public Sprite[] purpleBGSprites;
    public Sprite[] redBGSprites;
    public Sprite[] yellowBGSprites;

    [Header("UI Elements")]
    public TMP_Text levelIndicatorText;
    public Image levelCompletionTimer;
    public Image slowMoTimer;
    public Sprite[] levelCompletionTimerSprite;
    public Sprite[] slowMoTimerSprite;
    public Image pauseButton;
    public Sprite[] pauseButtonSprites;

    [Header("Particle System")]
    public ParticleSystem bgParticles;
    public Color[] bgParticlesColors;

    [Header("Track Shadow")]
    public SpriteRenderer trackSpriteRenderer;
    public Sprite[] diffColorTrackShadowSprites;

    /// <summary>
    /// Holds 0, 1 or 2, chosen in Awake; it selects both the switch branch and the array index in
    /// SwitchColor.
    /// </summary>
    private int randomColorNumber;

    private void Awake()
    {
        //switch to a random color
        randomColorNumber = Random.Range(0, 3);
        // Runs in Awake so the palette is applied before the first frame is rendered.
        SwitchColor();
    }
    void SwitchColor()
    {
        // The main module is a handle onto the particle system, so setting startColor through this
        // local changes the system itself.
        var bgParticlesMain = bgParticles.main;
        switch (randomColorNumber)
        {
            // Random.Range(0, 3) returns 0, 1 or 2, so from Awake this branch is never taken.
            default:
                break;

            case 0:
                // Copies all three background sprites of the palette in order, so renderer i gets
                // sprite i.
                for (int i = 0; i < 3; i++)
                {
                    bgSpriteRenderers[i].sprite = purpleBGSprites[i];
                }
                trackSpriteRenderer.sprite = diffColorTrackShadowSprites[0];
                // Each palette places the second and third background renderers at its own offsets
                // and sorting orders. The lower sorting order draws behind, which decides how the
                // layers overlap.
                bgSpriteRenderers[1].transform.localPosition = new Vector3(-2.22f, 0, 0);
                bgSpriteRenderers[2].transform.localPosition = new Vector3(1.1f, 0, 0);
                bgSpriteRenderers[1].sortingOrder = -1;
                bgSpriteRenderers[2].sortingOrder = -1;
                // The level text color is fixed per palette as an opaque Color32. The other cases
                // differ only in these values and in the array index.
                levelIndicatorText.color = new Color32(135, 54, 131, 255);
                levelCompletionTimer.sprite = levelCompletionTimerSprite[0];
                slowMoTimer.sprite = slowMoTimerSprite[0];
                pauseButton.sprite = pauseButtonSprites[0];
                bgParticlesMain.startColor = bgParticlesColors[0];
                break;

            case 1:
                for (int i = 0; i < 3; i++)
                {
                    bgSpriteRenderers[i].sprite = redBGSprites[i];
                }
                trackSpriteRenderer.sprite = diffColorTrackShadowSprites[1];
                bgSpriteRenderers[1].transform.localPosition = new Vector3(-0.722f, 0.13f, 0);
                bgSpriteRenderers[2].transform.localPosition = new Vector3(0, 0, 0);
                bgSpriteRenderers[1].sortingOrder = -1;
                // Here the third layer sorts below the second, the reverse of case 2.
                bgSpriteRenderers[2].sortingOrder = -2;
                levelIndicatorText.color = new Color32(218, 57, 60, 255);
                levelCompletionTimer.sprite = levelCompletionTimerSprite[1];
                slowMoTimer.sprite = slowMoTimerSprite[1];
                pauseButton.sprite = pauseButtonSprites[1];
                bgParticlesMain.startColor = bgParticlesColors[1];
                break;

            case 2:
                for (int i = 0; i < 3; i++)
                {
                    bgSpriteRenderers[i].sprite = yellowBGSprites[i];
                }
                trackSpriteRenderer.sprite = diffColorTrackShadowSprites[2];
                bgSpriteRenderers[1].transform.localPosition = new Vector3(-0.52f, 0, 0);
                bgSpriteRenderers[2].transform.localPosition = new Vector3(0, 0, 0);
                bgSpriteRenderers[1].sortingOrder = -2;
                bgSpriteRenderers[2].sortingOrder = -1;
                levelIndicatorText.color = new Color32(209, 188, 0, 255);
                levelCompletionTimer.sprite = levelCompletionTimerSprite[2];
                slowMoTimer.sprite = slowMoTimerSprite[2];
                pauseButton.sprite = pauseButtonSprites[2];
                bgParticlesMain.startColor = bgParticlesColors[2];
                break;
        }
    }
}
