/*
 * Plays the parts around the scripts: the Unity player (scenes, frames), the native app (messages
 * to named objects), the camera (pictures found or lost, the phone's pose) and the person
 * (touches, keys, taps, reading the screen). One command a line; '#' starts a comment.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// Host drives the app from text commands. Boot prepares the content server and host mapping, then
/// builds the app and runs one frame. Run cleans each input line and hands it to Command. Command
/// acts on scenes, objects, trackables, input or the camera, then advances one frame. It skips that
/// frame for wait, show, unknown commands and failed lookups. Show prints what is visible on one
/// object.
/// </summary>
public static class Host
{
    /// <summary>The content server stand-in that the hosts setting points at.</summary>
    public static ArServer Server;

    /// <summary>Starts the content server (its data folder: the setting AR_SERVER_DATA), points the
    /// hosts that the code names at it (the setting AR_HOSTS, unless given), registers the assets
    /// and scenes, loads scene Initialize and runs its first frame.</summary>
    public static void Boot()
    {
        string data = Environment.GetEnvironmentVariable("AR_SERVER_DATA");
        // With the setting empty or unset, the data folder is ArServerData beside the running
        // program.
        Server = new ArServer(string.IsNullOrEmpty(data) ? Path.Combine(AppContext.BaseDirectory, "ArServerData") : data);
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("AR_HOSTS")))
        {
            string local = "=127.0.0.1:" + Server.Port;
            Environment.SetEnvironmentVariable("AR_HOSTS", string.Join(";", new[] { "ar.service.example", "wxar.service.example", "api.arservice.example", "203.0.113.10" }.Select(h => h + local)));
        }
        // Assets must be registered before the scenes, since Initialize builds its pools from
        // Assets.HttpController, ResouceController and Music.
        Assets.Register();
        Scenes.Register();
        Engine.LoadScene("Initialize");
        // This first frame lets Initialize's objects start before any command arrives.
        Engine.Frame();
    }

    public static void Run(TextReader input)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            line = line.Trim();
            if (line.Length > 0) Command(line);
        }
    }

    public static void Command(string line)
    {
        // Run only passes trimmed, non-empty lines, so w[0] always exists; path is everything
        // after the command word, so paths may contain spaces.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string path = line.Substring(w[0].Length).Trim();
        switch (w[0])
        {
            case "scene":
                SceneManager.LoadScene(w[1]);
                break;
            case "send":
                GameObject target = GameObject.Find(w[1]);
                if (target == null) { Console.WriteLine("host: no object " + w[1]); return; }
                // Splitting into at most four pieces keeps spaces in the message argument: "send
                // obj Method hello world" passes "hello world"; with no argument, an empty string
                // is passed.
                string[] parts = line.Split((char[])null, 4, StringSplitOptions.RemoveEmptyEntries);
                target.SendMessage(w[2], parts.Length > 3 ? parts[3] : "");
                break;
            case "track":
                TrackableBehaviour[] found = UnityEngine.Object.FindObjectsOfType<TrackableBehaviour>().Where(t => t.TrackableName == w[1]).ToArray();
                if (found.Length == 0) { Console.WriteLine("host: no picture " + w[1]); return; }
                // The word "found" sets TRACKED and any other word sets NO_POSE, for every
                // trackable with that name.
                foreach (TrackableBehaviour t in found) t.SetStatus(w[2] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NO_POSE);
                break;
            case "touch":
                Input.AddTouch(new Touch
                {
                    phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true),
                    position = new Vector2(F(w[2]), F(w[3])),
                    deltaPosition = w.Length > 5 ? new Vector2(F(w[4]), F(w[5])) : new Vector2(0, 0),
                });
                break;
            case "key":
                Input.AddKey(w[1]);
                break;
            case "click":
                Button button = Engine.FindAny(path)?.GetComponent<Button>();
                // A button that exists but is inactive in the hierarchy is reported as missing.
                if (button == null || !button.gameObject.activeInHierarchy) { Console.WriteLine("host: no button " + path); return; }
                button.onClick.Invoke();
                break;
            case "exit":
                GameObject left = Engine.FindAny(path);
                if (left == null) { Console.WriteLine("host: no object " + path); return; }
                foreach (IPointerExitHandler h in left.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData());
                break;
            case "camera":
                Camera cam = Camera.main;
                if (cam == null) { Console.WriteLine("host: no camera"); return; }
                cam.transform.position = new Vector3(F(w[1]), F(w[2]), F(w[3]));
                // The rotation changes only when all three angles follow the position.
                if (w.Length > 6) cam.transform.eulerAngles = new Vector3(F(w[4]), F(w[5]), F(w[6]));
                break;
            case "wait":
                // Seconds are turned into a rounded count of frames; if FrameTime were 0.02, "wait
                // 1" would run 50 frames. No extra frame is added after them.
                for (int i = (int)Math.Round(F(w[1]) / Engine.FrameTime); i > 0; i--) Engine.Frame();
                return;
            case "show":
                Show(path);
                return;
            default:
                Console.WriteLine("host: unknown command " + w[0]);
                return;
        }
        // Each command that reaches here advances one frame, so its effects are processed before
        // the next line.
        Engine.Frame();
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same whatever the machine's locale.
    /// </summary>
    private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>What a person reads off the object: shown or not, where, its text and picture.</summary>
    public static void Show(string path)
    {
        GameObject go = Engine.FindAny(path);
        if (go == null) { Console.WriteLine("show " + path + ": none"); return; }
        string s = "show " + path + ": " + (go.activeInHierarchy ? "shown" : "hidden") + " at " + go.transform.position;
        Text text = go.GetComponent<Text>();
        if (text != null) s += " text \"" + text.text + "\"";
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null) s += renderer.enabled ? " drawn" : " not drawn";
        // Alpha is printed only when the shared material has a _Color property.
        if (renderer != null && renderer.sharedMaterial != null && renderer.sharedMaterial.HasProperty("_Color")) s += " alpha " + renderer.sharedMaterial.color.a;
        Image image = go.GetComponent<Image>();
        // An override sprite takes precedence over the sprite; "none" is printed when neither is
        // set.
        if (image != null) s += " sprite " + ((image.overrideSprite ?? image.sprite)?.name ?? "none");
        Console.WriteLine(s);
    }
}
