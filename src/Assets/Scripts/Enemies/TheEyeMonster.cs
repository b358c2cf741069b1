/*
 * Sets the Animator's StartAnimation trigger every frame once GameController.hasGameStarted is
 * true.
 */
using UnityEngine;

public class TheEyeMonster : MonoBehaviour
{
    private void Update()
    {
        if(GameController.hasGameStarted)
        {
            GetComponent<Animator>().SetTrigger("StartAnimation");
        }
    }
}
