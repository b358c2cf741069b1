/*
 * Sets the app's target frame rate to 60.
 */
using UnityEngine;

public class iOSTargerFrame : MonoBehaviour
{
    private void Awake()
    {
        Application.targetFrameRate = 60;       
    }
}
