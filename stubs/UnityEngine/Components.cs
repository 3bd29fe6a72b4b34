// Stand-in for the Unity engine, not the engine itself: sound, animation, rendering, cameras and the
// box physics, with the members that src/ and start/ call. Art and clips are blank placeholders that
// carry a name (a clip also its length).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1;
        public int frequency = 44100;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public float pitch = 1;
        internal float playTime;
        bool playing, paused;
        internal readonly List<(AudioClip clip, float time)> oneShots = new List<(AudioClip, float)>();

        public bool isPlaying => playing && !paused;
        public void Play() { playing = true; paused = false; playTime = 0; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add((clip, 0)); }
        public void Pause() { paused = true; }
        public void Stop() { playing = paused = false; }

        // One that does not loop stops at its clip's length.
        internal void Advance()
        {
            if (AudioListener.pause) return;
            for (int i = oneShots.Count - 1; i >= 0; i--)
                if ((oneShots[i] = (oneShots[i].clip, oneShots[i].time + 0.02f)).time >= oneShots[i].clip.length) oneShots.RemoveAt(i);
            if (!isPlaying) return;
            playTime += 0.02f;
            if (clip != null && playTime >= clip.length - 1e-4f) { if (loop) playTime -= clip.length; else playing = false; }
        }
    }

    public class AnimationState
    {
        public int layer;
        public bool enabled;
        public float weight;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        // The clip playing on each layer.
        public readonly SortedDictionary<int, string> playing = new SortedDictionary<int, string>();

        /// <summary>
        /// A name with no state gets a new one on layer 0 here, where Unity returns null for an
        /// unknown name.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        // Plays the object's own clip, named after it.
        public void Play() { CrossFade(gameObject.name); }
        public void CrossFade(string animation)
        {
            foreach (var l in playing.Where(p => p.Value == animation).Select(p => p.Key).ToList()) playing.Remove(l);
            playing[this[animation].layer] = animation;
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Font : Object { }

    public class Material : Object
    {
        public Vector2 offset;
        internal Vector2 scale = new Vector2(1, 1);
        /// <summary>
        /// The property name is ignored, and any property sets the single offset that the screen
        /// command prints.
        /// </summary>
        public void SetTextureOffset(string propertyName, Vector2 value) { offset = value; }
        public void SetTextureScale(string propertyName, Vector2 value) { scale = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// Returns the shared material itself, whereas Unity gives this renderer its own copy on
        /// first access; here a change reaches every renderer that shares it.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
    }

    public class Camera : Behaviour
    {
        // The camera of greatest depth draws over the others.
        public float depth;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        internal Vector3 velocity;

        // Pushes the body away from the point, less with distance, none beyond the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            var away = transform.position - explosionPosition;
            if (away.magnitude > explosionRadius) return;
            velocity += away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) * 0.02f;
        }
    }

    // A box of its size, centred on its transform's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider o)
        {
            var d = transform.position - o.transform.position;
            return Math.Abs(d.x) * 2 < size.x + o.size.x && Math.Abs(d.y) * 2 < size.y + o.size.y && Math.Abs(d.z) * 2 < size.z + o.size.z;
        }

        internal bool Holds(Vector3 p)
        {
            var d = transform.position - p;
            return Math.Abs(d.x) * 2 < size.x && Math.Abs(d.y) * 2 < size.y && Math.Abs(d.z) * 2 < size.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() { return Host.Objects.Where(o => o.active).Select(o => o.collider).Where(c => c != null).ToList(); }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var b in Host.Objects.Where(o => o.active).Select(o => o.rigidbody).Where(b => b != null).ToList())
            {
                if (b.useGravity) b.velocity.y -= 9.81f * dt;
                b.transform.position += b.velocity * dt;
            }
            var cols = Colliders().OrderBy(c => c.id).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool was = contacts.Contains((a, b));
                    // Messages are sent whether or not either object has a Rigidbody, where Unity
                    // needs one on at least one side; no OnCollisionStay or OnCollisionExit is
                    // ever sent.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.SendAll(a.gameObject, was ? "OnTriggerStay" : "OnTriggerEnter", b);
                        Host.SendAll(b.gameObject, was ? "OnTriggerStay" : "OnTriggerEnter", a);
                    }
                    else if (!was)
                    {
                        Host.SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Host.SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
                if (cols.Contains(a) && cols.Contains(b))
                {
                    Host.SendAll(a.gameObject, "OnTriggerExit", b);
                    Host.SendAll(b.gameObject, "OnTriggerExit", a);
                }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        // Against the boxes, leaving out a box that holds the origin.
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            var hits = new List<RaycastHit>();
            var d = direction.normalized;
            foreach (var c in Colliders().Where(c => !c.Holds(origin)))
            {
                double near = 0, far = double.MaxValue;
                var p = c.transform.position;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z }, lo = { p.x - c.size.x / 2, p.y - c.size.y / 2, p.z - c.size.z / 2 }, hi = { p.x + c.size.x / 2, p.y + c.size.y / 2, p.z + c.size.z / 2 };
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    if (Math.Abs(v[k]) < 1e-9) { if (o[k] < lo[k] || o[k] > hi[k]) far = -1; continue; }
                    double t1 = (lo[k] - o[k]) / v[k], t2 = (hi[k] - o[k]) / v[k];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) hits.Add(new RaycastHit { distance = (float)near, collider = c });
            }
            return hits.ToArray();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            var hits = RaycastAll(origin, direction).OrderBy(h => h.distance).ToList();
            hitInfo = hits.FirstOrDefault();
            return hits.Count > 0;
        }
    }
}
