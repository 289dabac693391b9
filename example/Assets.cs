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
    }
}
