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

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, ~0); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            throw new NotImplementedException("Physics.Raycast");
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
        public Vector3 WorldToScreenPoint(Vector3 position) { throw new NotImplementedException("Camera.WorldToScreenPoint"); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { throw new NotImplementedException("Camera.ScreenToWorldPoint"); }
        public Ray ScreenPointToRay(Vector3 position) { throw new NotImplementedException("Camera.ScreenPointToRay"); }
    }

    public static class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera) { throw new NotImplementedException("GeometryUtility"); }
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) { throw new NotImplementedException("GeometryUtility"); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : ""));
        }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("sound: " + (clip == null ? "(none)" : clip.name));
        }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { throw new NotImplementedException("Animator.Play"); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { throw new NotImplementedException("Animator"); }
        public void SetBool(string name, bool value) { throw new NotImplementedException("Animator.SetBool"); }
    }
}
