/*
 * The video scenes: video walls, beer demo, title card, DM (J24-J28): their part of scene PenguinRoot and their assets.
 */
using UnityEngine;

public static class Videos
{
    /// <summary>Their part of scene PenguinRoot (see Scenes.PenguinRoot).</summary>
    public static void Scene()
    {
    }

    /// <summary>Their models, prefabs, sprites and clips.</summary>
    public static void Register()
    {
    }
}
