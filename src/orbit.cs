using UnityEngine;

public class orbit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 0.05 degrees about the local Y axis each rendered frame, so the spin speed follows
        // the frame rate.
        transform.Rotate(0f, 0.05f, 0f); 
    }
}
