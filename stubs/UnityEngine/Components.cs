/*
 * Stand-in for the Unity engine: the built-in components and assets that the scripts use, as plain
 * state (renderers, materials, textures, meshes, particles, colliders, audio, animator, camera).
 * Sounds started are printed as one line each.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(string name, params string[] properties)
        {
            this.name = name;
            foreach (string p in properties) props[p] = null;
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// HasProperty turns true for any name set through SetTexture, SetColor or the color and
        /// mainTexture setters, as well as for names given to the constructor; in Unity it depends
        /// only on the material's shader.
        /// </summary>
        public bool HasProperty(string name) { return props.ContainsKey(name); }
        public Texture GetTexture(string name) { object v; return props.TryGetValue(name, out v) ? v as Texture : null; }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public Color GetColor(string name) { object v; return props.TryGetValue(name, out v) && v is Color c ? c : Color.white; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetTextureScale(string name, Vector2 scale) { props[name + "_ST"] = scale; }
        internal Material Copy()
        {
            Material m = new Material(name);
            foreach (KeyValuePair<string, object> p in props) m.props[p.Key] = p.Value;
            return m;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        private bool _instanced;
        /// <summary>Reading it gives the renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!_instanced && sharedMaterial != null)
                {
                    sharedMaterial = sharedMaterial.Copy();
                    _instanced = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; _instanced = true; }
        }
        /// <summary>A unit box around the object, scaled by it.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer
    {
        public float lengthScale, velocityScale;
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
    }

    public class Mesh : Object
    {
        public Vector2[] uv = new Vector2[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }
    public class MeshCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    /// <summary>Colliders are world-space boxes: a unit cube at the object, scaled by it.</summary>
    public static class Physics
    {
        /// <summary>
        /// The default mask ~0 takes in every layer, Ignore Raycast included, which Unity's default
        /// raycast mask leaves out.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~0); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d;
                if (Hit(ray, Box(c), out d) && d <= best)
                {
                    best = d;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        internal static IEnumerable<Collider> Active()
        {
            return Object.FindObjectsOfType<Collider>().Where(c => c.enabled);
        }

        /// <summary>
        /// The box ignores the object's rotation and any collider size or center, and a
        /// MeshCollider is a box too; Unity uses the collider's own shape.
        /// </summary>
        internal static Bounds Box(Collider c)
        {
            Vector3 s = c.transform.lossyScale;
            return new Bounds(c.transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
        }

        private static bool Hit(Ray ray, Bounds b, out float distance)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            // A ray that starts inside a box hits it at distance 0, whereas Unity's Raycast does
            // not detect a collider that contains the ray's origin.
            distance = near;
            return true;
        }

        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Once a frame: OnTriggerEnter to both objects when two colliders start to overlap.</summary>
        internal static void Step()
        {
            // Any two enabled overlapping colliders trigger here, and no OnTriggerStay or
            // OnTriggerExit is ever sent; Unity needs a Rigidbody on one of the two and one of
            // them to be a trigger.
            Collider[] all = Active().ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Bounds a = Box(all[i]), b = Box(all[j]);
                    if (Math.Abs(a.center.x - b.center.x) > a.extents.x + b.extents.x
                        || Math.Abs(a.center.y - b.center.y) > a.extents.y + b.extents.y
                        || Math.Abs(a.center.z - b.center.z) > a.extents.z + b.extents.z) continue;
                    now.Add((all[i], all[j]));
                    if (touching.Contains((all[i], all[j]))) continue;
                    all[i].gameObject.SendTrigger(all[j]);
                    all[j].gameObject.SendTrigger(all[i]);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    /// <summary>A perspective camera (60 degrees of vertical field of view) over the whole screen,
    /// looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000;

        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }

        private float TanY { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
        private float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float z = Math.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
            return new Vector3((v.x / (z * TanY * Aspect) + 1) / 2 * Screen.width, (v.y / (z * TanY) + 1) / 2 * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float z = position.z;
            Vector3 v = new Vector3((position.x / Screen.width * 2 - 1) * TanY * Aspect * z, (position.y / Screen.height * 2 - 1) * TanY * z, z);
            return transform.position + transform.rotation * v;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }
    }

    public static class GeometryUtility
    {
        /// <summary>The six planes of the camera's view, normals pointing inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 pos = camera.transform.position;
            Vector3 corner00 = camera.ScreenToWorldPoint(new Vector3(0, 0, 1)), corner11 = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1));
            Vector3 corner01 = camera.ScreenToWorldPoint(new Vector3(0, Screen.height, 1)), corner10 = camera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 1));
            Vector3 forward = camera.transform.forward;
            return new[]
            {
                new Plane(Vector3.Cross(corner01 - pos, corner00 - pos), pos),
                new Plane(Vector3.Cross(corner10 - pos, corner11 - pos), pos),
                new Plane(Vector3.Cross(corner00 - pos, corner10 - pos), pos),
                new Plane(Vector3.Cross(corner11 - pos, corner01 - pos), pos),
                new Plane(forward, pos + forward * camera.nearClipPlane),
                new Plane(-forward, pos + forward * camera.farClipPlane),
            };
        }

        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane p in planes)
            {
                Vector3 far = new Vector3(p.normal.x >= 0 ? bounds.max.x : bounds.min.x, p.normal.y >= 0 ? bounds.max.y : bounds.min.y, p.normal.z >= 0 ? bounds.max.z : bounds.min.z);
                if (p.GetDistanceToPoint(far) < 0) return false;
            }
            return true;
        }
    }

    /// <summary>Plays its clip when it comes on, if playOnAwake. A sound started prints one line.
    /// Playing a destroyed source throws, as in Unity.</summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        void OnEnable()
        {
            if (playOnAwake && clip != null) Play();
        }

        public void Play()
        {
            if (destroyed) throw new NullReferenceException("The object of type 'AudioSource' has been destroyed but you are still trying to access it.");
            // isPlaying stays true until Stop, since nothing ends the clip; in Unity it turns
            // false when a clip that does not loop finishes.
            isPlaying = true;
            Console.WriteLine("sound: " + (clip == null ? "(none)" : clip.name) + " on " + name);
        }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        /// <summary>
        /// Only the line is printed; Unity creates a temporary object with an AudioSource at the
        /// position, which removes itself after the clip.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound: " + (clip == null ? "(none)" : clip.name));
        }
    }

    /// <summary>One animation: its length and the events (method and argument at a time) that it
    /// sends to its object as it passes them.</summary>
    public class AnimationClip : Object
    {
        public float length = 1;
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public object parameter;
    }

    /// <summary>An animator's states (a clip each, by state name) and the state it starts in.</summary>
    public class RuntimeAnimatorController : Object
    {
        public string defaultState;
        public Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        /// <summary>Taken when the from-state's clip has ended and its bool is true.</summary>
        public List<(string from, string condition, string to)> transitions = new List<(string from, string condition, string to)>();
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    /// <summary>Plays its default state when it comes on; Play starts a state's clip, whose events
    /// reach the object by SendMessage as the clip passes them; at the clip's end a transition
    /// from its state whose bool is set plays the next state.</summary>
    public class Animator : MonoBehaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        private AnimationClip current;
        private string state;
        private float time;
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        void OnEnable()
        {
            if (runtimeAnimatorController != null && runtimeAnimatorController.defaultState != null) Play(runtimeAnimatorController.defaultState);
        }

        public void Play(string stateName)
        {
            AnimationClip clip;
            if (runtimeAnimatorController == null || !runtimeAnimatorController.states.TryGetValue(stateName, out clip))
            {
                Debug.LogError("Animator.GotoState: State could not be found: " + stateName + " on " + name);
                return;
            }
            current = clip;
            state = stateName;
            time = 0;
            Fire(-1, 0);
        }

        void Update()
        {
            if (current == null) return;
            float before = time;
            time += Time.deltaTime;
            Fire(before, time);
            if (time < current.length) return;
            foreach ((string from, string condition, string to) t in runtimeAnimatorController.transitions)
            {
                bool on;
                if (t.from == state && bools.TryGetValue(t.condition, out on) && on) { Play(t.to); return; }
            }
        }

        private void Fire(float after, float upTo)
        {
            AnimationClip playing = current;
            foreach (AnimationEvent e in playing.events.ToArray())
            {
                if (current != playing) return;
                if (e.time > after + 1e-4f && e.time <= upTo + 1e-4f) gameObject.SendMessage(e.functionName, e.parameter);
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = current == null ? 0 : time / current.length };
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
    }
}
