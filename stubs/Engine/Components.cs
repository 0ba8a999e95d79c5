// Stand-in for the Unity engine, not Unity's code: the built-in components that the scripts use.
// Nothing is drawn or heard; colliders are boxes that the host's frame checks for contacts.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        /// <summary>
        /// The stand-in's box around the object's position, whatever the collider's shape.
        /// </summary>
        public Vector2 size = Vector2.one;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 distance = transform.position - other.transform.position;
            return Math.Abs(distance.x) * 2 < size.x + other.size.x && Math.Abs(distance.y) * 2 < size.y + other.size.y;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color;
        public Sprite sprite;
    }

    public class TrailRenderer : Component
    {
        public Color startColor, endColor;
    }

    public class ParticleSystem : Component
    {
        Color startColor;

        public MainModule main => new MainModule(this);

        /// <summary>
        /// Writes go through to the particle system it came from.
        /// </summary>
        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        /// <summary>
        /// No sound: the log tells what would be heard.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("[sound] " + clip?.name);
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// Only here so that SoundManager's using of this namespace compiles.
    /// </summary>
    public class AudioMixer : Object { }
}
