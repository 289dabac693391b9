/*
 * The assets that the scenes and scripts use (prefabs, sprites, clips), made in code and kept
 * outside every scene. Missing art is a blank placeholder with the name the code asks for.
 */
using UnityEngine;

public static class Assets
{
    public static GameObject HttpController, ResouceController, Music;

    public static void Register()
    {
        Engine.Build(() =>
        {
            HttpController = new GameObject("HttpController", typeof(Http));
            ResouceController = new GameObject("ResouceController", typeof(DownLoadCenter));
            Music = new GameObject("music", typeof(AudioSource));
        });
        Engine.MarkAsset(HttpController);
        Engine.MarkAsset(ResouceController);
        Engine.MarkAsset(Music);
        foreach (string model in new[] { "xiaokui_game", "shaoqiang", "title_effect", "DM_AR", "redpackettwo", "SlotMachine", "beerDemoMode", "dqbwz_dh" })
        {
            AssetBundle.Register(model, Model(model));
        }
        BallToss.Register();
        Draws.Register();
        DefendEarth.Register();
        Videos.Register();
        Showcase.Register();
    }

    /// <summary>Sound clips NAME[0] .. NAME[count - 1] (blank placeholders).</summary>
    public static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++) clips[i] = new AudioClip { name = name + "[" + i + "]" };
        return clips;
    }

    /// <summary>A bundle's model: built outside the scenes, then kept as an asset.</summary>
    public static GameObject Model(string name)
    {
        GameObject model = null;
        Engine.Build(() => model = new GameObject(name));
        return model;
    }

    /// <summary>An animator's states: one clip each, by the clip's name.</summary>
    public static RuntimeAnimatorController Controller(params AnimationClip[] clips)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        foreach (AnimationClip clip in clips) controller.states[clip.name] = clip;
        return controller;
    }

    public static AnimationClip Clip(string name, float length, params AnimationEvent[] events)
    {
        return new AnimationClip { name = name, length = length, events = new System.Collections.Generic.List<AnimationEvent>(events) };
    }

    public static AnimationEvent Event(float time, string functionName, object parameter = null)
    {
        return new AnimationEvent { time = time, functionName = functionName, parameter = parameter };
    }
}
