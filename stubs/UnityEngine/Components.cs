// Stand-in for the Unity engine's built-in components and assets (Unity 4 API): sound, GUI,
// animation, navigation, rendering and ray casts. No sound is played and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Texture : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>Prints the clip's name; a null clip fails as in the engine.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (clip == null) throw new NullReferenceException("PlayClipAtPoint: the clip is null");
            Console.WriteLine("play " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>A screen element, placed by its object's position as a fraction of the screen.</summary>
    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Color color = Color.grey;
        public Texture texture;
        public Rect pixelInset;
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public float speed = 1;
        public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;
        public void SetInteger(string name, int value) => integers[name] = value;
        internal override void Cloned() => integers = new Dictionary<string, int>(integers);
    }

    /// <summary>No navigation mesh: the agent moves its object straight toward the destination.</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;
        public float speed = 3.5f;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        internal void Move()
        {
            if (enabled) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color color) => colors[name] = color;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : new Color(0, 0, 0, 0);
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        internal override void Cloned() => material = new Material();
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => Engine.Objects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Collider : Behaviour { }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled sphere collider of an active object along the ray.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            // Only sphere colliders are tested here, whereas Unity's ray casts test every collider
            // type.
            foreach (GameObject g in Engine.Objects().Where(g => g.activeInHierarchy).ToList())
                foreach (SphereCollider s in g.components.OfType<SphereCollider>().Where(s => s.enabled))
                {
                    Vector3 oc = origin - (s.transform.position + s.transform.rotation * s.center);
                    float b = Vector3.Dot(oc, d), disc = b * b - Vector3.Dot(oc, oc) + s.radius * s.radius;
                    if (disc < 0) continue;
                    float t = -b - MathF.Sqrt(disc);
                    // When the origin lies inside a sphere, the far crossing is taken, so the ray
                    // hits that sphere from inside. Unity does not report a collider the ray
                    // starts in.
                    if (t < 0) t = -b + MathF.Sqrt(disc);
                    if (t < 0 || t > distance || t >= hitInfo.distance) continue;
                    hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = s };
                }
            return hitInfo.collider != null;
        }
    }
}
