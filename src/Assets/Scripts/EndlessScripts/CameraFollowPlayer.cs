/*
 * Moves the camera up to the player's height, and never back down.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour
{
    public Transform playerTransform;    

    void Update()
    {
        // The camera only follows upward, so x and z keep their set values.
        if (playerTransform.position.y > transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, playerTransform.position.y,
                transform.position.z);
        }
    }
}
