/*
 * The red packet and slot machine draws (J21, J22): their part of scene PenguinRoot and their assets.
 */
using UnityEngine;

public static class Draws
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
