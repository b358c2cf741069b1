/*
 * Moves the leech between two local positions. Each Player trigger entry flips lerpPosition, and
 * Update eases leechTransform toward position2 while it is set and toward position1 otherwise.
 */
using UnityEngine;

public class BinaryLeech : MonoBehaviour
{
    public Transform leechTransform;
    public Vector3 position1;
    public Vector3 position2;
    public float lerpSpeed;

    private bool lerpPosition;

    // Start is called before the first frame update
    void Start()
    {
        lerpPosition = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(lerpPosition)
        {
            leechTransform.localPosition = Vector3.Lerp(leechTransform.localPosition, position2, lerpSpeed * Time.deltaTime);
        }
        else
        {
            leechTransform.localPosition = Vector3.Lerp(leechTransform.localPosition, position1, lerpSpeed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            // Toggling means a second entry sends the leech back, even if it has not finished
            // moving.
            lerpPosition = !lerpPosition;
        }
    }
}
