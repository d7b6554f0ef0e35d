/*
 * Every spawnDelay seconds after a one-second wait, moves this spawner to a random point within
 * plus or minus spawnerRange per axis and creates a randomly chosen model there.
 */
using UnityEngine;

public class AsteroidsSpawn : MonoBehaviour {
    private System.Random _rnd = new System.Random();
    public float spawnDelay = 5f; 
    public GameObject[] models;
    public float spawnerRange = 35000f;

    void Start() {
        InvokeRepeating("SpawnAsteroid", 1f, spawnDelay);
    }

    public void SpawnAsteroid() {
        float x1 = Random.Range(-spawnerRange, spawnerRange);
        float y1 = Random.Range(-spawnerRange, spawnerRange);
        float z1 = Random.Range(-spawnerRange, spawnerRange);
        Vector3 asteroidsPosition = new Vector3(x1, y1,z1);
        transform.position = asteroidsPosition;
        // The upper bound is exclusive, so any valid index can come up.
        int index = _rnd.Next(0, models.Length);
        Instantiate(models[index], transform.position, transform.rotation);
    }
}
