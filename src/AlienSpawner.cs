/*
 * Spawns the first alienModel prefab in an endless loop at random points within plus or minus
 * spawnArea on each world axis.
 */
using System.Collections;
using UnityEngine;

public class AlienSpawner : MonoBehaviour {
    public float spawnArea = 100000f;
    public GameObject[] alienModel;
    public float spawnDelay = 0.0001f; 

    private void Start() {
        StartCoroutine(SpawnAnAlien());
    }

    IEnumerator SpawnAnAlien() {
        
            while (true) {
                
            var pointX = Random.Range(-spawnArea, spawnArea);
            var pointY = Random.Range(-spawnArea, spawnArea);
            var pointZ = Random.Range(-spawnArea, spawnArea);
            Vector3 randomSpawnPoint = new Vector3(pointX, pointY, pointZ);
            Instantiate(alienModel[0], randomSpawnPoint, Quaternion.identity);

            // A wait resumes no more than once per frame, so this tiny delay gives about one alien
            // per frame.
            yield return new WaitForSeconds(spawnDelay);
            }
    }    
}
