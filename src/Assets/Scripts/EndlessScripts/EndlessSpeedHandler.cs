/*
 * Holds the normal time scale that slow motion returns to.
 */
using UnityEngine;

public class EndlessSpeedHandler : MonoBehaviour
{
    public static float currentTimeScale;
    
    void Start()
    {
        // Reset on each start; MouseButtonUp reads it.
        currentTimeScale = 1;
    }
    
    void Update()
    {
        
    }
}
