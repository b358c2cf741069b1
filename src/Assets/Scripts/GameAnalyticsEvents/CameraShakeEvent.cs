/*
 * Plays one camera shake with fixed settings through EZCameraShake.
 */
using UnityEngine;

public class CameraShakeEvent : MonoBehaviour
{
    public void ShakeCamera()
    {
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 2f, 0.1f, 1f);
    }
}
