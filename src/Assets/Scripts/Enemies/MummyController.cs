/*
 * Moves the mummy holder between yInsidePos and yOutsidePos after a delay. Each frame, Update
 * starts a coroutine that, shiftTimeOffset seconds later, sets lerpMummyPosition to the value
 * GameController.lerpToSelectedSide had when it started; true sends the mummy outside. Update then
 * eases the holder's local position toward the chosen y, with x and z at 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MummyController : MonoBehaviour
{
    public float yInsidePos;
    public float yOutsidePos;
    public float shiftTimeOffset;
    public Transform mummyHolderTransform;
    public float lerpSpeed;

    private bool lerpMummyPosition;

    // Update is called once per frame
    void Update()
    {
        if(GameController.lerpToSelectedSide)
        {
            // A new coroutine starts every frame, so the flag follows the side choice, delayed by
            // shiftTimeOffset. For example, with 0.5 the mummy starts moving half a second after
            // the switch.
            StartCoroutine("LerpMummyOutside");
        }
        else
        {
            StartCoroutine("LerpMummyInside");
        }


        if (lerpMummyPosition)
        {
            mummyHolderTransform.localPosition = Vector3.Lerp(mummyHolderTransform.localPosition, new Vector3(0f, yOutsidePos, 0f), lerpSpeed * Time.deltaTime);
        }
        else
        {
            mummyHolderTransform.localPosition = Vector3.Lerp(mummyHolderTransform.localPosition, new Vector3(0f, yInsidePos, 0f), lerpSpeed * Time.deltaTime);
        }
    }

    IEnumerator LerpMummyOutside()
    {
        yield return new WaitForSeconds(shiftTimeOffset);
        lerpMummyPosition = true;
    }

    IEnumerator LerpMummyInside()
    {
        yield return new WaitForSeconds(shiftTimeOffset);
        lerpMummyPosition = false;
    }
}
