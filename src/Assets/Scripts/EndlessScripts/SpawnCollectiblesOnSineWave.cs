/*
 * Spawns a collectible at this object's position when it meets the top collider.
 */
using UnityEngine;

public class SpawnCollectiblesOnSineWave : MonoBehaviour
{
    public GameObject collectiblePrefab;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("EndlessTopCollider"))
        {
            // Uses the parent's local rotation, so this object needs a parent.
            Instantiate(collectiblePrefab, transform.position, transform.parent.localRotation);
        }
    }
}
