using UnityEngine;

public class orbit2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 0.1 degrees per rendered frame, so the spin speed follows the frame rate.
        transform.Rotate(0, 0, 0.1f);
    }


}
