using UnityEngine;

/// <summary>
/// Keeps the camera behind the ship once playerMovement starts it for the own ship.
/// </summary>
public class CameraWork : MonoBehaviour
{
    public Transform cameraTransform;
    public float distance = 30f;
    private bool isFollowing = false;

    public void OnStartFollowing()
    {
        isFollowing = true;
    }

    // After the ship has moved this frame, the camera takes its place behind it, looking the same way.
    void LateUpdate()
    {
        if (isFollowing)
        {
            cameraTransform.position = transform.position - transform.forward * distance;
            cameraTransform.rotation = transform.rotation;
        }
    }
}
