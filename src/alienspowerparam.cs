/*
 * Keeps a pickup alive for a random time between minLifeTime and maxLifeTime and turns it a fixed
 * random amount about its z axis each physics step; on player contact it fills the cargo to the
 * current limit and removes itself.
 */
using UnityEngine;

public class alienspowerparam : MonoBehaviour 
{
    public float rotationSpeed = 0.15f;
    private Vector3 _rotationVector;
    public float minLifeTime = 90f;
    public float maxLifeTime = 180f;
    public static int limit = 100;

    private void Awake() {
    float lifeTime = Random.Range(minLifeTime, maxLifeTime);
    Destroy(gameObject, lifeTime);
    }

    private void Start() {
            float xRotation = 0;
            float yRotation = 0;
            float zRotation = Random.Range(-rotationSpeed, rotationSpeed);
            _rotationVector = new Vector3(xRotation, yRotation, zRotation);
        }

        void FixedUpdate() {
            transform.Rotate(_rotationVector);
        }

    private void OnTriggerEnter(Collider other) {
        // Fills the cargo to the limit, 100 until limitpowerparam raises it, only when it holds
        // less.
        if (other.CompareTag("Player") && aliens.nbaliens < limitpowerparam.limit)
        {
            // With a limit of 110, a cargo of 20 jumps to 110; at 110 or above the pickup stays
            // where it is.
            aliens.nbaliens = limitpowerparam.limit;
            Destroy(this.gameObject);
        }
    }

    
}
