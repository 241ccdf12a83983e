// Stand-in for Unity's built-in components the game uses: 2D physics (Rigidbody2D, colliders,
// Physics2D.Raycast), rendering (SpriteRenderer, Sprite, TextMesh, Camera) and sound (AudioSource,
// AudioClip). Sounds and texts are reported to the host (UnityEngine.Host.Engine).
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;

        // A force over one physics step, on a body of mass 1
        public void AddForce(Vector2 force)
        {
            // Unity gathers forces and applies them, divided by the body's mass, in its next
            // physics step, whereas here the velocity changes at once.
            velocity = velocity + force * Time.Step;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        /// <summary>
        /// This defaults to true here, but Unity's colliders start with isTrigger false.
        /// </summary>
        public bool isTrigger = true;

        internal Vector2 Center
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 position = transform.position;
                return new Vector2(position.x + offset.x * scale.x, position.y + offset.y * scale.y);
            }
        }

        // Axis-aligned box (rotation is ignored); circles answer their enclosing box
        internal virtual void Box(out Vector2 min, out Vector2 max) { min = max = Center; }

        internal virtual bool Contains(Vector2 point)
        {
            Vector2 min, max;
            Box(out min, out max);
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
            if (ca != null && cb != null)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return (ca.Center - cb.Center).sqrMagnitude <= r * r;
            }
            if (ca != null || cb != null)
            {
                CircleCollider2D circle = ca ?? cb;
                Collider2D box = ca != null ? b : a;
                Vector2 min, max;
                box.Box(out min, out max);
                Vector2 c = circle.Center;
                Vector2 closest = new Vector2(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y));
                return (closest - c).sqrMagnitude <= circle.WorldRadius * circle.WorldRadius;
            }
            Vector2 amin, amax, bmin, bmax;
            a.Box(out amin, out amax);
            b.Box(out bmin, out bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override void Box(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector2 half = new Vector2(Mathf.Abs(size.x * scale.x) / 2f, Mathf.Abs(size.y * scale.y) / 2f);
            Vector2 c = Center;
            min = c - half;
            max = c + half;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            }
        }

        internal override void Box(out Vector2 min, out Vector2 max)
        {
            Vector2 c = Center;
            float r = WorldRadius;
            min = new Vector2(c.x - r, c.y - r);
            max = new Vector2(c.x + r, c.y + r);
        }

        internal override bool Contains(Vector2 point) { return (point - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;


        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 2;

        // A ray of no direction hits the first collider that contains its origin; one with a direction
        // is stepped along for the distance
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 step = direction.normalized * 0.05f;
            // Rays are sampled every 0.05 units and stop at 100 units, whereas Unity's ray is
            // exact and an infinite distance has no cap.
            float length = step == Vector2.zero ? 0f : Mathf.Min(distance, 100f);
            for (float travelled = 0f; travelled <= length; travelled += 0.05f)
            {
                Vector2 point = origin + step * (travelled / 0.05f);
                foreach (Collider2D collider in Engine.ActiveColliders())
                {
                    // Colliders on the Ignore Raycast layer are not hit
                    if (collider.gameObject.layer != IgnoreRaycastLayer && collider.Contains(point)) return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return Raycast(origin, direction, float.PositiveInfinity);
        }
    }

    public class Renderer : Component
    {
        internal bool visible;
        public bool enabled = true;
        public int sortingOrder;
    }

    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public sealed class TextMesh : Component
    {
        string textValue;

        public Color color = Color.white;

        public string text
        {
            get { return textValue; }
            set
            {
                if (textValue == value) return;
                textValue = value;
                Engine.TextChanged(this, value);
            }
        }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        bool paused;

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake;

        /// <summary>
        /// A clip never ends in this stub, so isPlaying stays true until Stop or Pause even when
        /// loop is false; in Unity it turns false once a clip that does not loop finishes.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            paused = false;
            Engine.SoundPlayed(this);
        }

        public void Stop() { playing = paused = false; }

        public void Pause()
        {
            paused = playing;
            playing = false;
        }

        // Only a paused sound goes on
        public void UnPause()
        {
            playing = playing || paused;
            paused = false;
        }
    }

    public sealed class Camera : Behaviour
    {
        internal float orthographicSize = 5f;
        internal float aspect = 16f / 9f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            // Camera rotation is ignored and z is returned as given, while Unity takes z as a
            // distance in front of the camera.
            return new Vector3(c.x + (position.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (position.y - 0.5f) * 2f * orthographicSize, position.z);
        }
    }
}
