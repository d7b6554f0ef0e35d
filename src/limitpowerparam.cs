using UnityEngine;

public class limitpowerparam : MonoBehaviour 
{
    
    public float rotationSpeed = 0.15f;
    private Vector3 _rotationVector;
    public float minLifeTime = 90f;
    public float maxLifeTime = 180f;
    public static int limit = 100;

    /// <summary>
    /// Each pickup lives a random 90 to 180 seconds.
    /// </summary>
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
        if (other.CompareTag("Player"))
        {
            // Adds 10 to this static on every pickup. It keeps growing for the rest of the run,
            // and every script that caps the cargo reads it.
            limit += 10;
            Destroy(this.gameObject);
        }
        
    }
}
