using UnityEngine;

public class RotatingArmMonster : MonoBehaviour
{
    public float rotSpeed;

    // Update is called once per frame
    void Update()
    {
        if(GameController.hasGameStarted)
        {
            // The factor of 50 scales the inspector value, so rotSpeed 1 gives 50 degrees per
            // second.
            transform.Rotate(0f, 0f, rotSpeed * Time.deltaTime * 50f);
        }
        
    }
}
