using UnityEngine;

public class AlienParameters: MonoBehaviour {
    public float rotationSpeed = 0.15f;
    private Vector3 _rotationVector;
    public float minLifeTime = 90f;
    public float maxLifeTime = 180f;
    public AudioSource collectvoice;
    public static bool collect = false;
    public static int limit = 100;

    /// <summary>
    /// Each alien lives a random 90 to 180 seconds, so endless spawning doesn't pile up.
    /// </summary>
    private void Awake() {
    float lifeTime = Random.Range(minLifeTime, maxLifeTime);
    Destroy(gameObject, lifeTime);
    }

    private void Start() {
            float xRotation = 0;
            float yRotation = 0;
            // It spins only about z, at a random signed rate within ±rotationSpeed degrees per
            // physics step.
            float zRotation = Random.Range(-rotationSpeed, rotationSpeed);
            _rotationVector = new Vector3(xRotation, yRotation, zRotation);
            collectvoice = GetComponent<AudioSource>();
        }

        void FixedUpdate() {
            transform.Rotate(_rotationVector);
        }

    private void OnTriggerEnter(Collider other) {
        // The check runs before the +10, so a cargo of 95 becomes 105. The limit is limitpowerparam's,
        // which each capacity pickup raises.
        if (other.CompareTag("Player") && aliens.nbaliens < limitpowerparam.limit)
        {
            collect = true;
            aliens.nbaliens += 10;
            // Played apart from this object, which goes at once, so the sound is not cut off.
            AudioSource.PlayClipAtPoint(collectvoice.clip, transform.position);
            score.scorecount += 50;
            Destroy(this.gameObject);
        }

        // Aliens that reach a planet are removed.
        if (other.CompareTag("Planet"))
        {
            Destroy(this.gameObject);
        }
    }

    
}
