/*
 * Shows the first switcheroo object at start. Once the game has started, it swaps to the second
 * after timeToFlipSwitcheroos seconds and then disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoubleSwitcherooHandler : MonoBehaviour
{
    public GameObject firstSwitcheroo;
    public GameObject secondSwitcheroo;
    public float timeToFlipSwitcheroos;

    void Start()
    {
        firstSwitcheroo.SetActive(true);
        secondSwitcheroo.SetActive(false);
    }
    private void Update()
    {
        // Starts another coroutine on every frame until the first one finishes and disables this
        // component, which ends the Update calls; each run sets the same final state.
        if(GameController.hasGameStarted == true)
        {
            StartCoroutine("FlipSwitcheroos");
        }
    }

    IEnumerator FlipSwitcheroos()
    {
        yield return new WaitForSeconds(timeToFlipSwitcheroos);

        firstSwitcheroo.SetActive(false);
        secondSwitcheroo.SetActive(true);
        this.GetComponent<DoubleSwitcherooHandler>().enabled = false;
    }

}
