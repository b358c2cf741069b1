/*
 * Removes the parent object once this object reaches the bottom collider.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("EndlessBottomCollider"))
        {
            // Destroys the parent rather than this object, so this object needs a parent.
            Destroy(transform.parent.gameObject);
        }
    }
}
