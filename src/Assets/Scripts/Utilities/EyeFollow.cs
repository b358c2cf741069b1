/*
 * Rotates this object about z so that its up axis points at the target.
 */
using UnityEngine;

public class EyeFollow : MonoBehaviour
{      
    public Transform target;

    void Update()
    {
        Vector3 diff = target.position - transform.position;
        diff.Normalize();

        // Atan2 gives the angle from the x axis. Subtracting 90 aims up instead, so a target
        // directly to the right gives -90.
        float rotationZ = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rotationZ - 90);
    }
       
}
