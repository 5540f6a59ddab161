// Stand-in for the UnityEngine components the scripts use. Nothing is drawn or played: renderers, text
// and animators keep their values, and a sound is one printed line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public int sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    // Remembers its triggers and values; nothing animates.
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public bool applyRootMotion;
        public List<string> triggers = new List<string>();
        public Dictionary<string, int> integers = new Dictionary<string, int>();
        /// <summary>
        /// Triggers pile up and are never consumed, unlike Unity, where a transition resets the
        /// trigger it uses.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Console.WriteLine("[sound] " + clip.name); }
        public void Play() { Console.WriteLine("[music] play"); }
        public void Pause() { Console.WriteLine("[music] pause"); }
    }

    public class Collider2D : Behaviour
    {
        internal bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D circle) return Overlaps(other.transform.position, circle.radius);
            if (this is CircleCollider2D) return other.Overlaps(this);
            Vector2 d = other.transform.position - transform.position;
            var a = ((BoxCollider2D)this).size;
            var b = ((BoxCollider2D)other).size;
            // Boxes ignore the transform's rotation and scale, which in Unity turn and stretch the
            // collider.
            return Math.Abs(d.x) * 2f < a.x + b.x && Math.Abs(d.y) * 2f < a.y + b.y;
        }

        // Does a circle of radius r at point touch this collider?
        internal bool Overlaps(Vector2 point, float r)
        {
            Vector2 d = point - (Vector2)transform.position;
            if (this is CircleCollider2D circle) return d.magnitude <= circle.radius + r;
            var size = ((BoxCollider2D)this).size;
            float dx = Math.Max(Math.Abs(d.x) - size.x / 2f, 0f), dy = Math.Max(Math.Abs(d.y) - size.y / 2f, 0f);
            return dx * dx + dy * dy <= r * r;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal bool Contains(Vector2 point)
        {
            Vector2 d = point - (Vector2)transform.position;
            return Math.Abs(d.x) * 2f <= size.x && Math.Abs(d.y) * 2f <= size.y;
        }
    }

    // Orthographic, looking along +z.
    public class Camera : Behaviour
    {
        internal static Camera cached;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                // The first Camera found on any active object serves, whereas Unity's Camera.main
                // returns only a camera tagged MainCamera.
                if (!Alive(cached)) cached = Engine.Active().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c is not null);
                return cached;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * w, c.y + (p.y / Screen.height * 2f - 1f) * h, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray { origin = ScreenToWorldPoint(p), direction = new Vector3(0f, 0f, 1f) }; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        // Hits the nearest BoxCollider under the ray.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var box = Engine.Active().SelectMany(g => g.components.OfType<BoxCollider>())
                .Where(b => b.enabled && b.Contains(ray.origin)).OrderBy(b => b.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = box?.transform };
            return box is not null;
        }
    }
}
