/*
 * Points the missile at the world origin in Start and moves it straight there at moveSpeed. On
 * touching a MissileSetupCollider it shakes the camera, plays the explosion particles at its
 * position and destroys itself.
 */
using UnityEngine;

public class MissileRotator : MonoBehaviour
{
    public float moveSpeed = 5f;
    public ParticleSystem destroyMissileParticles;

    // Start is called before the first frame update
    void Start()
    {
        Vector3 vectorToTarget = Vector3.zero - transform.position;
        vectorToTarget.Normalize();

        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        // Atan2 gives the direction's angle from the x axis, and subtracting 90 turns the sprite's
        // up axis toward the origin. For example, a missile at (0, 5) gets -90 and a rotation of
        // -180.
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, Vector2.zero, moveSpeed * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("MissileSetupCollider"))
        {
            DestroyMissile();
        }
    }

    private void DestroyMissile()
    {
        EZCameraShake.CameraShaker.Instance.ShakeOnce(4f, 2f, 0.1f, 1f);
        destroyMissileParticles.transform.position = transform.position;
        destroyMissileParticles.Play();
        Destroy(this.gameObject);
    }
}
