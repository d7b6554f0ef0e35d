/*
 * Sets a random lifetime, starting velocity and per-step spin for an asteroid, and empties the
 * alien cargo when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class AsteroidMovement : MonoBehaviour {
    public float asteroidVelocity = 500f;
    public float rotationSpeed = 25f;
    public float minLifeTime = 50f;
    public float maxLifeTime = 90f;
    private Vector3 angularVelocity;
    private Vector3 force;
    private Rigidbody asteroid;

    private void Awake() {
            float lifeTime = Random.Range(minLifeTime, maxLifeTime);
            Destroy(gameObject, lifeTime);
        }

    void Start() {
        asteroid = GetComponent<Rigidbody>();
        float xRotation = Random.Range(-rotationSpeed, rotationSpeed);
        float yRotation = Random.Range(-rotationSpeed, rotationSpeed);
        float zRotation = Random.Range(-rotationSpeed, rotationSpeed);
        // Each component lies in plus or minus asteroidVelocity times ten, so with 500 it ranges
        // from -5000 to 5000.
        float v1 = Random.Range(-asteroidVelocity, asteroidVelocity)*10;
        float v2 = Random.Range(-asteroidVelocity, asteroidVelocity)*10;
        float v3 = Random.Range(-asteroidVelocity, asteroidVelocity)*10;
        angularVelocity = new Vector3(xRotation, yRotation,zRotation);
        force = new Vector3(v1, v2, v3);
        asteroid.velocity = force;
        }
        void FixedUpdate() {
        // Inside FixedUpdate Time.deltaTime is the fixed step, so a spin of 25 degrees per second
        // with a 0.02 step turns half a degree per step.
        var deltaRotation = Quaternion.Euler(angularVelocity * Time.deltaTime);
        asteroid.MoveRotation(asteroid.rotation * deltaRotation);
        }
     void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Player"))
        {
            aliens.nbaliens = 0;
        }
    }
}
