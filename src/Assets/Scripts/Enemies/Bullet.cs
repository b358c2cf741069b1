/*
 * Flies along its local x axis at moveSpeed. After secondsToDestroy, the DestroyBullet coroutine
 * plays the particles, hides the sprite, waits 0.75 seconds and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float moveSpeed;
    public Transform grimReaperTransform;
    public float secondsToDestroy;
    public ParticleSystem bulletParticles;

    private Rigidbody2D rb2d;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Started by name so that StopCoroutine with the same string can cancel it.
        StartCoroutine("DestroyBullet");
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(moveSpeed * Time.deltaTime, 0, 0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            bulletParticles.Play();
            GetComponentInChildren<SpriteRenderer>().color = new Color32(0, 0, 0, 0);
            // Runs the same particle and hide effect, but cancels the timed destroy, so this
            // script no longer destroys the object.
            StopCoroutine("DestroyBullet");
        }
    }

    IEnumerator DestroyBullet()
    {
        yield return new WaitForSeconds(secondsToDestroy);
        bulletParticles.Play();
        GetComponentInChildren<SpriteRenderer>().color = new Color32(0, 0, 0, 0);
        yield return new WaitForSeconds(0.75f);
        Destroy(gameObject);
    }
}
