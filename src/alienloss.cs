/*
 * Spawns the first aliensloss prefab in an endless loop, one every spawnDelay seconds, at random
 * points within plus or minus spawnArea on each world axis; with the defaults that is one per
 * second inside a cube 100000 units wide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class alienloss : MonoBehaviour
{
    public float spawnArea = 50000f;
    public GameObject[] aliensloss;
    public float spawnDelay = 1f; 
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnAnAlienLoss());
    }

    IEnumerator SpawnAnAlienLoss() {
        
            while (true) {
                
            var pointX = Random.Range(-spawnArea, spawnArea);
            var pointY = Random.Range(-spawnArea, spawnArea);
            var pointZ = Random.Range(-spawnArea, spawnArea);
            Vector3 randomSpawnPoint = new Vector3(pointX, pointY, pointZ);
            Instantiate(aliensloss[0], randomSpawnPoint, Quaternion.identity);

            yield return new WaitForSeconds(spawnDelay);
            }
    }    

}
