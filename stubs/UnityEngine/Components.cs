// Stand-in for the Unity engine's built-in components (UnityEngine, UnityEngine.UI, TMPro). There is
// no renderer, sound device or physics engine: a Rigidbody only moves by its velocity, and the host
// reports trigger contacts with SendMessage.
using System;

namespace UnityEngine
{
    /// <summary>Position and rotation are the object's own; no world-space hierarchy is computed from parent.</summary>
    public class Transform : Component
    {
        internal Transform(GameObject owner) => gameObject = owner;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent { get; set; }
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>In local space, degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Quaternion rotation => transform.rotation;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        // The physics step.
        void FixedUpdate() => transform.position += velocity * Time.deltaTime;
    }

    public class Collider : Component { }

    public class CharacterController : Collider { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace TMPro { }
