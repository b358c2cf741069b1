/*
 * Spins this object about z at a random rate chosen once at start.
 */
using UnityEngine;

public class EndlessRotatingArmMonster : MonoBehaviour
{
    float rotSpeed;
    void Start()
    {
        rotSpeed = Random.Range(1f, 2f);
    }

    void Update()
    {
        // The speed works out to 50 to 100 degrees per second.
        transform.Rotate(0f, 0f, rotSpeed * Time.deltaTime * 50);
    }
}
