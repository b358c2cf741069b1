/*
 * Cross-fades two groups of sprites each frame according to GameController.lerpToSelectedSide.
 * When it is true the outside sprites fade to alpha 0 and the inside sprites to alpha 1; when it
 * is false the reverse happens. Only alpha changes, and each sprite keeps its own RGB.
 */
using UnityEngine;

public class DimensionController : MonoBehaviour
{
    public SpriteRenderer[] outsideSprites;
    public SpriteRenderer[] insideSprites;
    public float lerpSpeed;

    private void Update()
    {
        if (GameController.lerpToSelectedSide)
        {
            for (int i = 0; i < outsideSprites.Length; i++)
            {
                // A Lerp factor of lerpSpeed times deltaTime covers that fraction of the remaining
                // gap per frame. For example, lerpSpeed 5 at 60 fps moves about 8 percent closer
                // each frame.
                outsideSprites[i].color = Color.Lerp(outsideSprites[i].color, new Color(outsideSprites[i].color.r, outsideSprites[i].color.g, outsideSprites[i].color.b, 0f), lerpSpeed * Time.deltaTime);
            }

            for(int j = 0; j < insideSprites.Length; j++)
            {
                insideSprites[j].color = Color.Lerp(insideSprites[j].color, new Color(insideSprites[j].color.r, insideSprites[j].color.g, insideSprites[j].color.b, 1f), lerpSpeed * Time.deltaTime);
            }
        }
        else
        {
            for (int i = 0; i < insideSprites.Length; i++)
            {
                insideSprites[i].color = Color.Lerp(insideSprites[i].color, new Color(insideSprites[i].color.r, insideSprites[i].color.g, insideSprites[i].color.b, 0f), lerpSpeed * Time.deltaTime);
            }

            for (int j = 0; j < outsideSprites.Length; j++)
            {
                outsideSprites[j].color = Color.Lerp(outsideSprites[j].color, new Color(outsideSprites[j].color.r, outsideSprites[j].color.g, outsideSprites[j].color.b, 1f), lerpSpeed * Time.deltaTime);
            }
        }    
    }
}
