/*
 * Stand-in for iTween (the tweening library): MoveTo (x/y or a path), RotateBy (looping), Stop,
 * Hash and DrawPath. Each tween is a component on its object, moved over the frames by Update; a
 * tween that starts after its delay ends the running tweens of the same kind on that object.
 */
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInSine, easeOutBack, linear }

    private string kind;
    private Hashtable args;
    private float delay, time, elapsed;
    private bool running, loop;
    private Vector3 from;
    private Vector3[] path;
    private EaseType? ease;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

    public static void Stop(GameObject target)
    {
        foreach (iTween t in target.GetComponents<iTween>())
        {
            t.enabled = false;
            Destroy(t);
        }
    }

    /// <summary>Draws in the editor's scene view only: nothing to draw here.</summary>
    public static void DrawPath(Vector3[] path, Color color) { }

    private static void Launch(GameObject target, string kind, Hashtable raw)
    {
        Hashtable args = new Hashtable();
        foreach (DictionaryEntry e in raw) args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        // Keys other than delay, time, looptype, path, easetype, amount, movetopath and x, y, z
        // are never read. Speed, oncomplete callbacks and the rest have no effect here, whereas
        // iTween honours them.
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.delay = args.ContainsKey("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
        t.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        // Only the string "loop" repeats. Any other looptype, pingPong included, plays once,
        // whereas iTween also ping-pongs.
        t.loop = "loop".Equals(args["looptype"]);
        t.path = args["path"] as Vector3[];
        if (args["easetype"] is EaseType ease) t.ease = ease;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!running)
        {
            running = true;
            foreach (iTween other in GetComponents<iTween>())
            {
                if (other != this && other.running && other.kind == kind && other.enabled) Stop(other);
            }
            from = kind == "move" ? transform.position : transform.localEulerAngles;
        }
        float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
        Apply(Ease(p));
        if (p < 1) return;
        if (loop)
        {
            elapsed = delay;
            running = false;
        }
        else
        {
            Stop(this);
        }
    }

    private static void Stop(iTween t)
    {
        t.enabled = false;
        Destroy(t);
    }

    private void Apply(float e)
    {
        if (kind == "rotate")
        {
            Vector3 amount = (Vector3)args["amount"] * 360f;
            transform.localEulerAngles = from + amount * e;
        }
        else if (path != null)
        {
            Vector3[] points = path;
            if (args.ContainsKey("movetopath") && (bool)args["movetopath"])
            {
                points = new Vector3[path.Length + 1];
                points[0] = from;
                path.CopyTo(points, 1);
            }
            float s = e * (points.Length - 1);
            int i = Mathf.Clamp01(e) >= 1 ? points.Length - 2 : (int)s;
            transform.position = Vector3.Lerp(points[i], points[i + 1], s - i);
        }
        else
        {
            Vector3 to = new Vector3(
                args.ContainsKey("x") ? System.Convert.ToSingle(args["x"]) : from.x,
                args.ContainsKey("y") ? System.Convert.ToSingle(args["y"]) : from.y,
                args.ContainsKey("z") ? System.Convert.ToSingle(args["z"]) : from.z);
            transform.position = from + (to - from) * e;
        }
    }

    /// <summary>The curves named in EaseType; the default is an exponential ease-out.</summary>
    private float Ease(float p)
    {
        switch (ease)
        {
            case EaseType.linear: return p;
            case EaseType.easeInSine: return 1 - (float)System.Math.Cos(p * Mathf.PI / 2);
            case EaseType.easeOutBack:
                float s = 1.70158f, q = p - 1;
                return q * q * ((s + 1) * q + s) + 1;
            default: return p >= 1 ? 1 : 1 - (float)System.Math.Pow(2, -10 * p);
        }
    }
}
