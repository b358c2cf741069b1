/*
 * Moves a mummy between an inside and an outside height after the player switches lanes. Each
 * frame it starts a coroutine that, after shiftTimeOffset seconds, sets the flag the easing reads.
 */
using System.Collections;
using UnityEngine;

public class EndlessMummy : MonoBehaviour
{
    public float yInsidePos;
    public float yOutsidePos;
    public float shiftTimeOffset;

    public Transform mummyHolderTransform;
    public float lerpSpeed;
    bool lerpMummyPosition;

    void Update()
    {
        // The lane flag from EndlessGameController picks which target the mummy will ease toward.
        if (EndlessGameController.lerpToSelectedSide)
        {
            StartCoroutine("LerpMummyOutside");
        }
        else
        {
            StartCoroutine("LerpMummyInside");
        }

        if (lerpMummyPosition)
        {
            // Eases a fraction lerpSpeed * deltaTime of the remaining distance each frame, so
            // movement slows as the mummy nears the target.
            mummyHolderTransform.localPosition = Vector3.Lerp(mummyHolderTransform.localPosition,
                new Vector3(0, yOutsidePos, 0), lerpSpeed * Time.deltaTime);
        }
        else
        {
            mummyHolderTransform.localPosition = Vector3.Lerp(mummyHolderTransform.localPosition,
                new Vector3(0, yInsidePos, 0), lerpSpeed * Time.deltaTime);
        }
    }

    IEnumerator LerpMummyOutside()
    {
        // The delay makes the mummy follow the lane switch after shiftTimeOffset seconds.
        yield return new WaitForSeconds(shiftTimeOffset);
        lerpMummyPosition = true;
    }

    IEnumerator LerpMummyInside()
    {
        yield return new WaitForSeconds(shiftTimeOffset);
        lerpMummyPosition = false;
    }


}
