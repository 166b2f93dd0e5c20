// Stand-in for the Unity engine: camera, rendering state, animator, audio and 2D colliders. Nothing
// is drawn or heard: each keeps the state the game's scripts set, and an AudioSource plays for its
// clip's length. There is no physics engine: colliders are circles tested for overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Here this is a plain field, 16:9 unless set. In Unity the aspect follows the screen or
        /// target size.
        /// </summary>
        public float aspect = 16f / 9f;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main =>
            Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Screen (0, 0) is the camera's centre; 100 screen pixels are one world unit.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Unity puts screen (0, 0) at the bottom left and applies the camera's projection and
            // rotation. Neither happens here.
            Vector3 eye = transform.position;
            return new Vector3(eye.x + position.x / 100, eye.y + position.y / 100, eye.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), Vector3.forward);
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// The rect and pivot are ignored here, unlike in Unity.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    /// <summary>Real pixels, row by row from the bottom left; a pixel or block out of bounds throws.</summary>
    public class Texture2D : Object
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }

        public int height { get; }

        public Color GetPixel(int x, int y) => pixels[Index(x, y, 1, 1)];

        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y, 1, 1)] = color;

        public Color[] GetPixels() => GetPixels(0, 0, width, height, 0);

        public void SetPixels(Color[] colors) => SetPixels(0, 0, width, height, colors, 0);

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(pixels, Index(x, y + row, blockWidth, 1), block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            Index(x, y, blockWidth, blockHeight);
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(colors, row * blockWidth, pixels, Index(x, y + row, blockWidth, 1), blockWidth);
            }
        }

        /// <summary>
        /// This does nothing here. In Unity it uploads the set pixels to the GPU for drawing.
        /// </summary>
        public void Apply()
        {
        }

        int Index(int x, int y, int blockWidth, int blockHeight)
        {
            // For GetPixel, Unity clamps or repeats an out-of-range coordinate by the texture's
            // wrap mode rather than throwing.
            if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
            {
                throw new ArgumentException($"Block {blockWidth}x{blockHeight} at ({x}, {y}) is out of the {width}x{height} texture.");
            }
            return y * width + x;
        }
    }

    /// <summary>Kept as state: no animation is played.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>The triggers set, in order.</summary>
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays for the clip's length unless it loops; no clip, no sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        double start;

        public bool isPlaying => playing && clip != null && (loop || Time.now < start + clip.length);

        public void Play()
        {
            playing = true;
            start = Time.now;
        }

        public void Stop() => playing = false;
    }

    public class Collider2D : Behaviour
    {
        internal virtual float Radius => 0;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>The topmost collider under the ray: nearest the camera, then the higher sortingOrder.</summary>
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance) => new RaycastHit2D
        {
            collider = Colliders().Where(c => Distance(c.transform.position, ray.origin) <= c.Radius)
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.GetComponent<Renderer>()?.sortingOrder ?? 0).FirstOrDefault()
        };

        static List<Collider2D> Colliders() =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        static float Distance(Vector3 a, Vector3 b) => new Vector2(a.x - b.x, a.y - b.y).magnitude;

        /// <summary>Sends OnTriggerEnter2D to both objects of each pair of colliders that start to overlap.</summary>
        internal static void Contacts()
        {
            List<Collider2D> colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping colliders on different objects trigger here. Unity needs
                    // a Rigidbody2D and a trigger collider in the pair.
                    if (a.gameObject != b.gameObject && Distance(a.transform.position, b.transform.position) < a.Radius + b.Radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            var entered = now.Except(touching).ToList();
            touching = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                Host.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                Host.SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
        }
    }
}
