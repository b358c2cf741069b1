/*
 * Pressing P negates the player and setup rotation speeds on the Rotator and the player rotation
 * speed on GameController, so each press reverses the direction.
 */
using UnityEngine;

public class ChangeDirProto : MonoBehaviour
{
    public GameController gcReference;
    public Rotator rotatorReference;

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            rotatorReference.playerRotSpeed = -rotatorReference.playerRotSpeed;
            rotatorReference.setupRotSpeed = -rotatorReference.setupRotSpeed;
            gcReference.playerRotationSpeed = -gcReference.playerRotationSpeed;
        }
    }
}
