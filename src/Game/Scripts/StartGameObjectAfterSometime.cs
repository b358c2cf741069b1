/*
 * Waits until GameController.hasGameStarted is set, then enables a target object after a delay of
 * seconds and switches itself off.
 */
using System.Collections;
using UnityEngine;
public class StartGameObjectAfterSometime : MonoBehaviour
{
    public float seconds;

    public GameObject gameobjectToEnable;

    bool stopScript;

    void Start()
    {
        stopScript = false;
    }

    void Update()
    {
        // While stopScript is false, every frame starts another wait. The first wait to finish
        // enables the object, stops the other waits and disables this component, so the object is
        // enabled once, about seconds after the game starts.
        if (stopScript == false)
        {
            if (GameController.hasGameStarted)
            {
                StartCoroutine("WaitBeforeEnabling");
            }
        }
    }

    IEnumerator WaitBeforeEnabling()
    {
        yield return new WaitForSeconds(seconds);
        gameobjectToEnable.SetActive(true);
        stopScript = true;
        StopAllCoroutines();
        GetComponent<StartGameObjectAfterSometime>().enabled = false;
    }
}
