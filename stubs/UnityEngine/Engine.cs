/*
 * Stand-in for the Unity engine: the player loop that the host drives. It keeps every object,
 * builds scenes with the host's builders, wakes scripts as Unity does (Awake and OnEnable when an
 * object becomes live, Start before the first Update, OnDisable on deactivation), runs frames of
 * 1/30 s of simulated time with coroutines, Invoke and Destroy, and clones objects for Instantiate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        internal const string DontDestroyScene = "DontDestroyOnLoad";

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        /// <summary>Work in flight (downloads) that a frame waits for before it runs.</summary>
        internal static readonly List<System.Threading.Tasks.Task> pending = new List<System.Threading.Tasks.Task>();
        /// <summary>Hooks the other stand-ins run once a frame, after Update (physics, tweens).</summary>
        public static event Action AfterUpdate;

        internal static string activeScene;
        private static string pendingScene;
        private static List<GameObject> staging;
        internal static int frameCount;
        internal static bool inEndOfFrame;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (staging != null)
            {
                go.staged = true;
                staging.Add(go);
            }
            else
            {
                go.scene = activeScene;
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return objects.ToArray().Where(g => g.live);
        }

        /// <summary>The host: the live object at a path from a root ("Canvas/ToolTips"), shown or
        /// hidden; a single name also finds a child.</summary>
        public static GameObject FindAny(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject root in LiveObjects().Where(g => g.transform.parent == null && g.name == parts[0]))
            {
                Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                if (t != null) return t.gameObject;
            }
            return parts.Length > 1 ? null : LiveObjects().FirstOrDefault(g => g.name == path);
        }

        /// <summary>Runs the builder with every new object held back (no Awake); returns the roots made.</summary>
        public static List<GameObject> Build(Action builder)
        {
            List<GameObject> outer = staging;
            staging = new List<GameObject>();
            List<GameObject> made = staging;
            try { builder(); }
            finally { staging = outer; }
            if (outer != null) outer.AddRange(made);
            return made.Where(g => g.transform.parent == null).ToList();
        }

        private static void Unstage(GameObject go, string scene)
        {
            go.staged = false;
            go.scene = scene;
            foreach (Transform child in go.transform) Unstage(child.gameObject, scene);
        }

        /// <summary>Makes the objects assets: outside every scene, never woken, not found by Find.</summary>
        public static void MarkAsset(GameObject go)
        {
            go.transform.root.gameObject.isAsset = true;
        }

        public static void RegisterScene(string name, Action builder) { sceneBuilders[name] = builder; }

        internal static void RequestScene(string name)
        {
            if (!sceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingScene = name;
        }

        /// <summary>Unloads the current scene (all but the objects kept through loads) and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray().Where(g => g.transform.parent == null && g.live && g.scene != DontDestroyScene))
            {
                DestroyNow(go);
            }
            activeScene = name;
            Console.WriteLine("scene: " + name);
            List<GameObject> roots = Build(sceneBuilders[name]);
            foreach (GameObject root in roots) if (!root.isAsset) Unstage(root, name);
            foreach (GameObject root in roots) if (root.live && root.activeInHierarchy) Activate(root);
        }

        /// <summary>Awake and OnEnable for the object and its active children, as it becomes live.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) Wake(mb);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
            }
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false);
            }
            if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable", null, false);
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Call(mb, "OnDisable", null, false);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Disable(mb);
            foreach (Transform child in go.transform) Deactivate(child.gameObject);
            coroutines.RemoveAll(co => co.owner.gameObject == go);
        }

        internal static void QueueDestroy(Object obj, float time)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        private static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                if (go.live && go.activeInHierarchy) Deactivate(go);
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Disable(mb);
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null, false);
            c.destroyed = true;
            if (c is MonoBehaviour b) behaviours.Remove(b);
            coroutines.RemoveAll(co => co.owner == c);
            invokes.RemoveAll(i => i.owner == c);
        }

        /// <summary>One frame: wait for downloads, Start, Update, the stand-ins' hooks, Invoke,
        /// coroutines, OnGUI, then the end of the frame (destroys, scene load).</summary>
        public static void Frame()
        {
            WaitPending();
            Input.BeginFrame();
            frameCount++;
            Time.time += FrameTime;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (Running(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }
            }
            Physics.Step();
            // Only Update runs here; FixedUpdate and LateUpdate are never called, unlike in Unity.
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (Running(mb) && mb.started) Call(mb, "Update", null, false);
            AfterUpdate?.Invoke();
            foreach (Invocation inv in invokes.ToArray())
            {
                if (Time.time + 1e-4f < inv.time || !invokes.Contains(inv)) continue;
                if (inv.repeat >= 0) inv.time += inv.repeat; else invokes.Remove(inv);
                if (!Object.IsNull(inv.owner) && inv.owner.gameObject.activeInHierarchy) Call(inv.owner, inv.method, null, false);
            }
            foreach (Coroutine co in coroutines.ToArray()) if (!co.endOfFrame && co.Ready()) co.Step();
            // OnGUI runs once a frame here, while Unity calls it once per GUI event, typically
            // twice a frame, for layout and repaint.
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (Running(mb)) Call(mb, "OnGUI", null, false);
            inEndOfFrame = true;
            foreach (Coroutine co in coroutines.ToArray()) if (co.endOfFrame) { co.endOfFrame = false; co.Step(); }
            inEndOfFrame = false;
            coroutines.RemoveAll(c => c.done);
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (Time.time + 1e-4f >= d.Value)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            if (pendingScene != null) LoadScene(pendingScene);
        }

        private static bool Running(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.onEnabled && mb.gameObject.live && mb.gameObject.activeInHierarchy;
        }

        private static void WaitPending()
        {
            System.Threading.Tasks.Task[] tasks = pending.ToArray();
            pending.Clear();
            try { System.Threading.Tasks.Task.WaitAll(tasks); } catch (AggregateException) { }
        }

        private static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

        private static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo[] found;
            if (methodCache.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1));
            }
            found = list.ToArray();
            methodCache[key] = found;
            return found;
        }

        /// <summary>Calls a script method by name, as Unity's messages do; an IEnumerator method
        /// runs as a coroutine. Exceptions are logged and the frame goes on.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo[] candidates = Methods(mb.GetType(), name);
            MethodInfo m = candidates.FirstOrDefault(x => x.GetParameters().Length == 1 && withArg && Fits(x.GetParameters()[0].ParameterType, arg))
                ?? candidates.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                // Any message that returns an IEnumerator becomes a coroutine, on every call and
                // for Update and OnGUI as well; Unity does not run Update as a coroutine.
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        private static bool Fits(Type t, object arg)
        {
            return arg == null ? !t.IsValueType : t.IsInstanceOfType(arg);
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        /// <summary>As the serializer leaves them: a script's public arrays and Lists are never null.</summary>
        internal static void FillSerializedFields(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        /// <summary>Instantiate: the whole hierarchy with its components' fields; references into the
        /// hierarchy point at the clones. The clone goes live (and wakes) unless it is being built.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = null;
            Build(() =>
            {
                clone = CloneTree(original, map);
                clone.name = original.name + "(Clone)";
            });
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            }
            if (parent != null) clone.transform.SetParent(parent, false);
            if (staging != null) return clone;
            Unstage(clone, clone.transform.root == clone.transform ? activeScene : null);
            if (clone.live && clone.activeInHierarchy) Activate(clone);
            return clone;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name);
            map[original] = go;
            go.tag = original.tag;
            go.layer = original.layer;
            go.activeSelfField = original.activeSelfField;
            Transform t = go.transform, ot = original.transform;
            if (ot is RectTransform)
            {
                go.components.Clear();
                t = go.AddInternal(new RectTransform());
            }
            t.localPosition = ot.localPosition;
            t.localRotation = ot.localRotation;
            t.localScale = ot.localScale;
            map[ot] = t;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = c is MonoBehaviour ? NewScript(c) : (Component)c.ShallowCopy();
                copy.destroyed = false;
                if (copy is MonoBehaviour mb) mb.awoken = mb.onEnabled = mb.started = false;
                go.AddInternal(copy);
                Register(copy);
                map[c] = copy;
            }
            foreach (Transform child in ot)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parentField = t;
                t.children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>A script as Instantiate makes it: a new instance (its field initializers run),
        /// then its serialized state copied: the public fields and the enabled flag.</summary>
        private static Component NewScript(Component c)
        {
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(c.GetType(), true);
            // Only public fields are copied, so a private [SerializeField] field keeps its
            // initializer value where Unity would copy it; a public field of a type Unity does not
            // serialize, such as a Dictionary or a delegate, is copied by reference and shared
            // with the original, where Unity leaves the initializer's value.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(c));
            copy.enabled = ((MonoBehaviour)c).enabled;
            return copy;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != null && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o)
                    {
                        if (map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    }
                    else if (v is Array a && !f.IsInitOnly)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && !f.IsInitOnly)
                    {
                        IList copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time, repeat;
            public Invocation(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.time = time;
                this.repeat = repeat;
            }
        }
    }
}
