/*
 * Repeatedly raises a distance count by 10 and plays an animator trigger to show it.
 */
using TMPro;
using UnityEngine;

public class DistanceIndicator : MonoBehaviour
{
    public Animator distanceIndicatorAnimator;
    public TMP_Text distanceInMeterText;
    public float firstTime;
    public float repeatingTime;    

    int currentDistance;

    void Start()
    {
        // First call after firstTime seconds, then every repeatingTime seconds.
        InvokeRepeating("ShowNextDistanceIndicator", firstTime, repeatingTime);    
    }

    void ShowNextDistanceIndicator()
    {
        // Shows 10, 20, 30 and so on, one step per call.
        currentDistance += 10;
        distanceInMeterText.text = currentDistance.ToString();
        distanceIndicatorAnimator.SetTrigger("Start");
    }
}
