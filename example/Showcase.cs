/*
 * The showcase and cart (J29) and the effects and tools (J30): their part of scene PenguinRoot and their assets.
 */
using UnityEngine;

public static class Showcase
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
