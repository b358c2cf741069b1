// Stand-in for EZ Camera Shake's CameraShaker (EZCameraShake), a small working replacement written from
// its callers: a component on the camera that offsets the camera's local position while a shake lasts,
// growing over fadeIn seconds and dying out over fadeOut seconds, then puts it back.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        [System.NonSerialized] readonly List<float[]> shakes = new List<float[]>();
        Vector3 offset;

        void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            shakes.Add(new[] { magnitude, roughness, fadeInTime, fadeOutTime, 0f });
            Host.Print("camera shake " + magnitude);
        }

        void Update()
        {
            transform.localPosition -= offset;
            offset = Vector3.zero;
            foreach (float[] shake in shakes)
            {
                float time = shake[4] += Time.deltaTime;
                float amount = time < shake[2] ? time / shake[2] : 1 - (time - shake[2]) / shake[3];
                float phase = time * shake[1] * 10f;
                offset += new Vector3(Mathf.Sin(phase * 1.3f), Mathf.Sin(phase * 1.7f + 1f), 0) * shake[0] * 0.1f * Mathf.Clamp01(amount);
            }
            shakes.RemoveAll(shake => shake[4] >= shake[2] + shake[3]);
            transform.localPosition += offset;
        }
    }
}
