/*
 * Picks one of five background colour schemes at random when the scene loads. It sets the camera
 * colour and gives both pattern renderers the same sprite.
 */
using UnityEngine;

public class EndlessColorManager : MonoBehaviour
{
    public Camera mainCamera;
    public SpriteRenderer bgPatternRenderer;
    public SpriteRenderer bgPatternRenderer2;

    public Color[] bgColors;
    public Sprite[] bgPatternSprites;

    /// <summary>
    /// Index of the chosen scheme, from 0 to 4.
    /// </summary>
    int colorNumber;

    void Awake()
    {
        // Runs in Awake so the colours are set before the first frame is drawn.
        SelectRandomColor();
    }

    void SelectRandomColor()
    {
        // Integer Random.Range excludes 5, so this gives 0 to 4 and the default case is never
        // taken.
        colorNumber = Random.Range(0, 5);

        switch (colorNumber)
        {
            case 0:
                // Each case uses the same index into both arrays, so bgColors and bgPatternSprites
                // each need at least five entries in matching order.
                mainCamera.backgroundColor = bgColors[0];
                bgPatternRenderer.sprite = bgPatternSprites[0];
                bgPatternRenderer2.sprite = bgPatternSprites[0];
                break;
            case 1:
                mainCamera.backgroundColor = bgColors[1];
                bgPatternRenderer.sprite = bgPatternSprites[1];
                bgPatternRenderer2.sprite = bgPatternSprites[1];
                break;
            case 2:
                mainCamera.backgroundColor = bgColors[2];
                bgPatternRenderer.sprite = bgPatternSprites[2];
                bgPatternRenderer2.sprite = bgPatternSprites[2];
                break;
            case 3:
                mainCamera.backgroundColor = bgColors[3];
                bgPatternRenderer.sprite = bgPatternSprites[3];
                bgPatternRenderer2.sprite = bgPatternSprites[3];
                break;
            case 4:
                mainCamera.backgroundColor = bgColors[4];
                bgPatternRenderer.sprite = bgPatternSprites[4];
                bgPatternRenderer2.sprite = bgPatternSprites[4];
                break;
            default:
                break;
        }
    }

}
