// Stand-in for the Unity engine's built-in components and assets. Rendering and sound are not
// rebuilt: renderers, text, sprites and audio sources hold what is set. The camera maps screen
// pixels to world units orthographically, and the 2D physics is plain (see Host.Physics).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        internal float pixelsPerUnit;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name };
        }

        internal Vector2 size { get { return new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit); } }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material shared;
        public int sortingOrder;

        public Material material
        {
            get { return shared ?? (shared = new Material()); }
            set { shared = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public bool isReadyToPlay { get { return true; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    /// <summary>
    /// Keeps clip, volume, loop and whether it plays; each sound started is noted in Host.Sounds.
    /// </summary>
    public class AudioSource : Behaviour
    {
        float vol = 1;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public float volume
        {
            get { return vol; }
            set { vol = Mathf.Clamp01(value); }
        }

        public void Play()
        {
            isPlaying = true;
            Host.Sounds.Add(clip != null ? clip.name : gameObject.name);
        }

        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) Host.Sounds.Add(clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// An orthographic camera over a screen of Host.ScreenWidth by Host.ScreenHeight pixels.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && go.InScene && go.activeInHierarchy) return camera;
                }
                return null;
            }
        }

        float PixelsPerUnit { get { return Host.ScreenHeight / (2 * orthographicSize); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Host.ScreenWidth / 2f) / PixelsPerUnit, c.y + (p.y - Host.ScreenHeight / 2f) / PixelsPerUnit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Host.ScreenWidth / 2f, (p.y - c.y) * PixelsPerUnit + Host.ScreenHeight / 2f, p.z - c.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public float mass = 1;

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force / mass * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque / mass * Time.fixedDeltaTime * Mathf.Rad2Deg;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual bool Overlaps(Collider2D other)
        {
            return false;
        }

        public virtual bool OverlapPoint(Vector2 point)
        {
            return false;
        }
    }

    /// <summary>
    /// An axis-aligned box around the object's position, scaled with it; rotation is left out.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 center;

        internal override void OnAdded()
        {
            var sr = GetComponent<SpriteRenderer>();
            if (sr != null && sr.sprite != null) size = sr.sprite.size;
        }

        void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            Vector2 half = new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2);
            Vector2 c = (Vector2)transform.position + new Vector2(center.x * s.x, center.y * s.y);
            min = c - half;
            max = c + half;
        }

        internal override bool Overlaps(Collider2D other)
        {
            var box = other as BoxCollider2D;
            if (box == null) return false;
            Vector2 a0, a1, b0, b1;
            Bounds(out a0, out a1);
            box.Bounds(out b0, out b1);
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y;
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 min, max;
            Bounds(out min, out max);
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
