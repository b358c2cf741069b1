/*
 * Each frame, swaps every listed sprite renderer to its black or white sprite according to
 * GameController.lerpToSelectedSide.
 */
using UnityEngine;

public class SpritesShifter : MonoBehaviour
{
    public SpriteRenderer[] spriteRenderers;

    public Sprite[] whiteSprites, blackSprites;

    void Update()
    {
        if (GameController.lerpToSelectedSide)
        {
            // The sprite arrays are indexed in parallel with spriteRenderers, so each must be at
            // least as long.
            for (int i = 0; i < spriteRenderers.Length; i++)
            {
                spriteRenderers[i].sprite = blackSprites[i];
            }
        }
        else
        {
            for (int i = 0; i < spriteRenderers.Length; i++)
            {
                spriteRenderers[i].sprite = whiteSprites[i];
            }
        }
    }
}
