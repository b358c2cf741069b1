using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissilesController : MonoBehaviour
{

    public float speed;
    public float spawnTime;
    public GameObject missilePrefab;

    private Vector3 spawnPos;
    private float xPos, yPos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The int overload gives 0, 1 or 2 and overwrites the inspector value every frame.
        spawnTime = Random.Range(0, 3);
        StartCoroutine("SpawnMissile");
    }

    IEnumerator SpawnMissile()
    {
        yield return new WaitForSeconds(spawnTime);     
    }
}
