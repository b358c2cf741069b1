/*
 * Picks one of three theme indices at random in Awake and applies it to several objects. These are
 * the splash, the center circle, both background particle systems, the track shadow sprite, the
 * level text and the pause button background. The index stays in the static colorNumber, readable
 * by other scripts for the rest of the scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ColorManager : MonoBehaviour
{
    public Color[] themeColors;
    public static int colorNumber;

    [Header("Change Colors")]
    public SpriteRenderer splash;
    public SpriteRenderer centerStrokeCircle;
    public ParticleSystem bgParticles1;
    public ParticleSystem bgParticles2;

    [Header("Change Sprites")]
    public SpriteRenderer trackShadow;
    public Sprite[] shadowColors;

    [Header("UI Elements")]
    public TMP_Text levelIndicatorText;
    public Image pauseButtonBG;

    private void Awake()
    {
        // The integer Random.Range excludes 3 and gives 0 to 2, so themeColors and shadowColors
        // each need at least three entries.
        colorNumber = Random.Range(0, 3);
        ChangeColorOfGameObjects();
        ChangeSpritesOfGameObjects();
        ChangeUIElements();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void ChangeColorOfGameObjects()
    {
        splash.color = themeColors[colorNumber];
        centerStrokeCircle.color = themeColors[colorNumber];

        var main1 = bgParticles1.main;
        // The main module is a handle onto the particle system, so setting startColor through the
        // local variable changes the system itself.
        main1.startColor = themeColors[colorNumber];
        bgParticles1.Play();
        var main2 = bgParticles2.main;
        // Same RGB as the theme color, with alpha fixed at 0.35.
        main2.startColor = new Color(themeColors[colorNumber].r, themeColors[colorNumber].g, themeColors[colorNumber].b, 0.35f);
        bgParticles2.Play();
    }

    private void ChangeSpritesOfGameObjects()
    {
        trackShadow.sprite = shadowColors[colorNumber];
    }

    private void ChangeUIElements()
    {
        levelIndicatorText.color = themeColors[colorNumber];
        pauseButtonBG.color = themeColors[colorNumber];
    }
}
