/*
 * When the Player enters the trigger, reverses the Rotator and GameController rotation speeds. The
 * player speed also grows by 10 percent, so 100 becomes -110.
 */
using UnityEngine;

public class ThisWayController : MonoBehaviour
{
    public GameController gcReference;
    public Rotator rotatorReference;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            SwitchDirection();
        }
    }

    private void SwitchDirection()
    {
        rotatorReference.playerRotSpeed = -rotatorReference.playerRotSpeed * 1.1f;
        rotatorReference.setupRotSpeed = -rotatorReference.setupRotSpeed;
        gcReference.playerRotationSpeed = -gcReference.playerRotationSpeed;
    }
}
