// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use, plain and
// without rendering, sound or physics simulation; Physics.Raycast against sphere colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual float Radius { get { return 0; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        internal override float Radius { get { return radius; } }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        internal override float Radius { get { return radius; } }

        // Moves by speed times the frame time, on the ground plane (no gravity here).
        public bool SimpleMove(Vector3 speed)
        {
            // This always reports true and passes through colliders, unlike Unity's SimpleMove,
            // which stops at colliders and returns whether the controller is grounded.
            if (enabled) transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // Nearest enabled sphere collider of an active object on a layer in the mask; a collider
        // the ray starts inside is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            float best = float.MaxValue;
            foreach (GameObject g in Engine.Scene())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                // Each object's first Collider is tested as a sphere about its position. A
                // CharacterController is therefore a sphere here rather than Unity's capsule, and
                // neither radius is scaled with the transform as Unity scales collider sizes.
                Collider c = (Collider)g.GetComponent(typeof(Collider));
                if (c == null || !c.enabled) continue;
                Vector3 center = g.transform.position + (c is SphereCollider s ? g.transform.rotation * s.center : Vector3.zero);
                float r = c.Radius;
                Vector3 m = origin - center;
                float cc = Vector3.Dot(m, m) - r * r;
                if (cc <= 0) continue;
                float b = Vector3.Dot(m, d);
                float disc = b * b - cc;
                if (b > 0 || disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t > maxDistance || t >= best) continue;
                best = t;
                hitInfo.collider = c;
                hitInfo.distance = t;
                hitInfo.point = origin + d * t;
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        // The enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Scene())
                    if (g.tag == "MainCamera" && g.activeInHierarchy)
                    {
                        Camera c = (Camera)g.GetComponent(typeof(Camera));
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
        float Aspect { get { return (float)Screen.width / Screen.height; } }

        // Pixels from the bottom left; z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
            return new Vector3((p.x / (z * Tan * Aspect) + 1) / 2 * Screen.width, (p.y / (z * Tan) + 1) / 2 * Screen.height, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = new Vector3((position.x / Screen.width * 2 - 1) * Tan * Aspect, (position.y / Screen.height * 2 - 1) * Tan, 1);
            return new Ray(transform.position, transform.rotation * d);
        }

        internal bool Sees(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            return s.z > 0 && s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height;
        }
    }

    // Parameters are stored and read back; no animation is played.
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
    }

    public class AudioClip : Object { }

    // Plays nothing; keeps what was asked and prints the clip's name, as Debug.Log prints.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] public bool isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying) Engine.Output.WriteLine("[sound] " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
        [NonSerialized] public bool isPlaying, isPaused;

        public void Play() { isPlaying = true; isPaused = false; }
        public void Pause() { isPaused = true; isPlaying = false; }
        public void Stop() { isPlaying = false; isPaused = false; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Velocity changes at once, with no mass, and nothing ever moves the body by it. Unity
        /// instead divides the force by the mass and applies it in the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object { }

    // A blank placeholder with a name.
    public class Texture2D : Texture
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
