/*
 * Stand-in for the Unity engine: coroutines and yield instructions, Time, Input (touches and keys
 * that the host sets for the next frame), Screen, Debug (to standard output), Application,
 * PlayerPrefs (a file under persistentDataPath), Resources (assets the host registers), Caching and
 * GUILayout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitingFor;
        private int resumeFrame;
        internal bool done, endOfFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (done || Engine.frameCount < resumeFrame) return false;
            switch (waitingFor)
            {
                case WaitForSeconds w: return Time.time + 1e-4f >= w.until;
                case WaitUntil u: return u.predicate();
                case WWW www: return www.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.LogException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = y;
                resumeFrame = Engine.frameCount + 1;
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                if (y is WaitForEndOfFrame) endOfFrame = !Engine.inEndOfFrame;
                return;
            }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitUntil : YieldInstruction
    {
        internal Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        private static readonly List<Touch> next = new List<Touch>(), now = new List<Touch>();
        private static readonly HashSet<string> nextKeys = new HashSet<string>(), keys = new HashSet<string>();
        private static Vector3 mouse;

        public static bool multiTouchEnabled { get; set; }
        public static bool simulateMouseWithTouches { get; set; }
        public static int touchCount { get { return now.Count; } }
        public static Touch GetTouch(int index) { return now[index]; }
        public static Vector3 mousePosition { get { return mouse; } }
        public static bool GetKey(string name) { return keys.Contains(name); }

        /// <summary>The host: a touch or a held key for the next frame.</summary>
        public static void AddTouch(Touch t) { next.Add(t); }
        public static void AddKey(string name) { nextKeys.Add(name); }

        internal static void BeginFrame()
        {
            now.Clear();
            now.AddRange(next);
            next.Clear();
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
            if (now.Count > 0) mouse = now[0].position;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable, with a fixed default of 1080 by 1920, whereas Unity's Screen.width and height
        /// are read-only and give the real window size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }
        public static ILogger logger { get; } = new Logger();

        public static void Log(object message)
        {
            if (logger.logEnabled) Console.WriteLine("log: " + message);
        }
        public static void LogError(object message)
        {
            if (logger.logEnabled) Console.WriteLine("error: " + message);
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        private static string _path;
        /// <summary>The setting AR_PERSISTENT_DATA_PATH, else a fresh folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_path == null)
                {
                    _path = Environment.GetEnvironmentVariable("AR_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(_path)) _path = Path.Combine(Path.GetTempPath(), "ar-data-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(_path);
                }
                return _path;
            }
        }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _prefs;
        private static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, int> Prefs
        {
            get
            {
                if (_prefs == null)
                {
                    _prefs = new Dictionary<string, int>();
                    if (System.IO.File.Exists(File))
                    {
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int i = line.LastIndexOf('=');
                            if (i > 0) _prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
                        }
                    }
                }
                return _prefs;
            }
        }

        private static void Save()
        {
            System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>
        /// Each SetInt rewrites the whole file at once. Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static int GetInt(string key) { int v; return Prefs.TryGetValue(key, out v) ? v : 0; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        /// <summary>
        /// The file is rewritten only when the key existed. Unity, like SetInt, leaves the write
        /// until Save or quit.
        /// </summary>
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host: an asset under its Resources path.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go) Engine.MarkAsset(go);
            assets[path] = asset;
        }

        public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
        public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
        /// <summary>
        /// Unloads nothing. The returned operation has no progress, so a coroutine yielding it
        /// resumes on the next frame, whereas Unity frees unreferenced assets first.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public class AsyncOperation : YieldInstruction { }

    public static class Caching
    {
        /// <summary>
        /// Always 0, whereas Unity reports the bytes the download cache uses.
        /// </summary>
        public static long spaceOccupied { get { return 0; } }
        /// <summary>
        /// Clears nothing and always reports success, whereas Unity returns false when cached files
        /// are in use.
        /// </summary>
        public static bool CleanCache() { return true; }
    }

    public static class GUILayout
    {
        private static string _last;
        /// <summary>Printed when the label's text changes.</summary>
        public static void Label(string text)
        {
            if (text != _last) Console.WriteLine("label: " + text);
            _last = text;
        }
    }
}
