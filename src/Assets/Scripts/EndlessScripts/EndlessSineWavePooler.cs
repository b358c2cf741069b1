/*
 * Reuses a fixed set of sine-wave segments while the game runs. On each interval it moves the next
 * pooled segment above the previous one, cycling through the pool.
 */
using UnityEngine;

public class EndlessSineWavePooler : MonoBehaviour
{
    /// <summary>
    /// Y of the most recent segment; each spawn raises it.
    /// </summary>
    float spawnYPosition = 5.68f;

    public GameObject[] sineWavePrefab;
    public int objectPoolSize;
    Vector2 objectPoolPosition = new Vector2(-15f, -25f);
    GameObject[] objects;
    int currentObject;


    public float repeatingSpawnRate;
    float spawnRate;
    float timeSinceLastSpawned;


    void Start()
    {
        timeSinceLastSpawned = 0;

        objects = new GameObject[objectPoolSize];
        // Creates one instance per prefab, parked off-screen at (-15, -25) until first placed.
        for (int i = 0; i < sineWavePrefab.Length; i++)
        {
            objects[i] = Instantiate(sineWavePrefab[i], objectPoolPosition, Quaternion.identity);
        }
     
        spawnRate = 1f;
    }

    void Update()
    {
        if (!EndlessPlayerController.isGameOver)
        {
            timeSinceLastSpawned += Time.deltaTime;
            if (timeSinceLastSpawned >= spawnRate)
            {
                timeSinceLastSpawned = 0;

                // Each segment sits 13.685 above the last: the first at 19.365, the next at 33.05.
                spawnYPosition += 13.685f;
                objects[currentObject].transform.position = new Vector2(0, spawnYPosition);

                // The first spawn waits 1 s; later ones use repeatingSpawnRate.
                spawnRate = repeatingSpawnRate;
                currentObject++;
                // Wraps around so the oldest segment is reused next.
                if (currentObject >= objectPoolSize)
                {
                    currentObject = 0;
                }
            }
        }        
    }  
}
