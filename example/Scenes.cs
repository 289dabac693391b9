/*
 * The scenes, built in code from what the scripts look up: names and paths they Find, and the
 * public fields they read, wired as the scene would wire them.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Initialize", Initialize);
        Engine.RegisterScene("LoadCreateType", () => new GameObject("LoadCreateType", typeof(LoadCreateType)));
        Engine.RegisterScene("ARScenes", () => { });
        Engine.RegisterScene("ARdemo", () => { });
        Engine.RegisterScene("PenguinRoot", PenguinRoot);
        Engine.RegisterScene("kong", () => { });
    }

    /// <summary>The native app's entry objects, the toast canvas and the pools kept through loads.</summary>
    private static void Initialize()
    {
        new GameObject("gotoU3d", typeof(gotoU3d));
        new GameObject("stopU3d", typeof(stopU3d));
        new GameObject("ReceiveMessage", typeof(ReceiveMessage));
        new GameObject("androidMessage", typeof(androidMessage));
        GameObject demo = new GameObject("Messagedemo", typeof(Messagedemo));
        demo.GetComponent<Messagedemo>().t = Child(demo, "Text").AddComponent<Text>();

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        GameObject tips = Child(canvas, "ToolTips");
        tips.transform.position = new Vector3(-300 * Screen.width / 800, Screen.height / 2 / 2 / 2, 0);
        Child(tips, "Text").AddComponent<Text>();

        Pool("HttpPool", Assets.HttpController);
        Pool("ResoucePool", Assets.ResouceController);
        Pool("prefabPool", Assets.Music);
    }

    /// <summary>The AR scene: stopU3d tells the native app that AR is up and takes its cameraStop.</summary>
    private static void PenguinRoot()
    {
        new GameObject("stopU3d", typeof(stopU3d));
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    private static void Pool(string name, GameObject prefab)
    {
        SpawnPool pool = new GameObject(name).AddComponent<SpawnPool>();
        pool.dontDestroyOnLoad = true;
        pool._perPrefabPoolOptions.Add(new PrefabPool(prefab.transform));
    }
}
