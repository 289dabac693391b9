/*
 * The scenes, built in code from what the scripts look up: names and paths they Find, and the
 * public fields they read, wired as the scene would wire them.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Initialize", Initialize);
        Engine.RegisterScene("LoadCreateType", () => new GameObject("LoadCreateType", typeof(LoadCreateType)));
        Engine.RegisterScene("ARScenes", () => new GameObject("LoadMarkdateManage", typeof(LoadMarkdateManage)));
        Engine.RegisterScene("ARdemo", ARdemo);
        Engine.RegisterScene("PenguinRoot", PenguinRoot);
        Engine.RegisterScene("kong", () => { });
        Engine.RegisterScene("saoqiang", Videos.OlderWall);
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

        Canvas();

        Pool("HttpPool", Assets.HttpController);
        Pool("ResoucePool", Assets.ResouceController);
        Pool("prefabPool", Assets.Music);
    }

    /// <summary>The pictures of scene PenguinRoot: target object name and trackable name.</summary>
    public static readonly string[,] Targets =
    {
        { "BwDqgTarget", "BwDqg" }, { "SlotMachineTarget", "SlotMachine" }, { "redpackettwoTarget", "redpackettwo" },
        { "927youhjTarget", "youhj" }, { "927saoqiangTarget", "saoqiang" }, { "927saoqiangHai", "suyuanHai" },
        { "927saoqiangcoyote", "suyuancoyote" }, { "927saoqiangbiaoping", "biaoping" }, { "wuchangdami", "wuchangdami" },
        { "beerDemoModeTarget", "beervideo" }, { "newvideo", "newvideo" }, { "DM_mark", "DM_mark" },
    };

    /// <summary>While PenguinRoot is built: its camera, canvas, GameManage and pictures by name,
    /// for the games' parts of the scene.</summary>
    public static GameObject ARCamera, UICanvas;
    public static GameManage Game;
    public static readonly System.Collections.Generic.Dictionary<string, GameObject> Target = new System.Collections.Generic.Dictionary<string, GameObject>();

    /// <summary>The AR scene: the camera, the pictures, the content chain's scripts, the Loading UI
    /// and the toasts, and each game's part; stopU3d tells the native app that AR is up and takes
    /// its cameraStop.</summary>
    private static void PenguinRoot()
    {
        new GameObject("stopU3d", typeof(stopU3d));
        GameObject camera = ARCamera = new GameObject("ARCamera", typeof(Camera));
        camera.tag = "MainCamera";
        for (int i = 0; i < Targets.GetLength(0); i++)
        {
            GameObject target = Target[Targets[i, 0]] = new GameObject(Targets[i, 0]);
            target.AddComponent<ImageTargetBehaviour>().mTrackableName = Targets[i, 1];
            target.AddComponent<DefaultTrackableEventHandler>();
            if (Targets[i, 1] == "youhj" || Targets[i, 1] == "SlotMachine")
            {
                // The picture's own plane: drawn and touchable only while the camera sees it.
                GameObject plane = new GameObject("Plane", typeof(MeshRenderer), typeof(BoxCollider));
                plane.GetComponent<MeshRenderer>().enabled = false;
                plane.GetComponent<BoxCollider>().enabled = false;
                plane.transform.SetParent(target.transform, false);
            }
        }
        // The slot machine's picture lies on the table to the right, below the eye.
        Target["SlotMachineTarget"].transform.position = new Vector3(2, -1, 3);
        GameManage game = Game = new GameObject("GameManage").AddComponent<GameManage>();
        foreach (System.Type script in new[] { typeof(LoadData), typeof(LoadAsset), typeof(LoadMarkDateList), typeof(Gameout), typeof(SetQQModes) })
        {
            new GameObject(script.Name, script);
        }
        new GameObject("AnimatorManage", typeof(AnimatorManage));
        AudioManage audio = new GameObject("AudioManage").AddComponent<AudioManage>();
        audio.Audio = Child(audio.gameObject, "Audio").AddComponent<AudioSource>();
        audio.Audioeffect = Child(audio.gameObject, "Audioeffect").AddComponent<AudioSource>();
        audio.Mp3 = Assets.Clips("Mp3", 9);
        QQGameModesManage games = new GameObject("QQGameModesManage").AddComponent<QQGameModesManage>();
        games.QQpos = Child(games.gameObject, "QQpos");
        games.QQpos.transform.position = new Vector3(0, 0, 3);
        // The slot machine stands on its picture, beside the picture's own plane.
        games.SlotMachine = Target["SlotMachineTarget"].transform;
        games.Trials = Child(games.gameObject, "Trials");
        games.Trials.SetActive(false);
        GameObject canvas = UICanvas = Canvas();
        QiuqiuUI(canvas, game);
        Loading loading = Child(canvas, "Loading").AddComponent<Loading>();
        loading.loadingImage = Child(loading.gameObject, "loadingImage").AddComponent<Image>();
        loading.loadingText = Child(loading.gameObject, "loadingText").AddComponent<Text>();
        loading.zhuoQQloading = Child(loading.gameObject, "zhuoQQloading").AddComponent<Image>();
        loading.redpackettwoloading = Child(loading.gameObject, "redpackettwoloading").AddComponent<Image>();
        loading.SlotMachineloading = Child(loading.gameObject, "SlotMachineloading").AddComponent<Image>();
        loading.beerDemoloading = Child(loading.gameObject, "beerDemoloading").AddComponent<Image>();
        loading.BwDqgloading = Child(loading.gameObject, "BwDqgloading").AddComponent<Image>();
        loading.BwDqgloading.gameObject.SetActive(false);
        BallToss.Scene();
        DefendEarth.Scene();
        Videos.Scene();
        Showcase.Scene();
    }

    /// <summary>The games' UI: the names, arrows and hints of the ball toss, and the coupon panels of
    /// the ball toss, the red packet and the slot machine, and defend the earth, with their buttons.</summary>
    private static void QiuqiuUI(GameObject canvas, GameManage game)
    {
        GameObject ui = Child(canvas, "qiuqiuUI");
        openqiuqiuUIManage manage = ui.AddComponent<openqiuqiuUIManage>();
        foreach (string image in new[] { "xiaokName", "Arrowsup", "Arrowsdown", "Arrowsleft", "Arrowsright", "jianbian", "weicaozl" })
        {
            Child(ui, image).AddComponent<Image>().gameObject.SetActive(false);
        }
        manage.weicaozl = ui.transform.Find("weicaozl").GetComponent<Image>();
        manage.lizi = Child(ui, "lizi");
        manage.lizi.SetActive(false);
        manage.cgyhj = Coupon(ui, "chenggong", "yhj", game.restartGame);
        manage.shibaiyhj = Coupon(ui, "shibai", null, game.restartGame);
        manage.redpackettwoCg = Coupon(ui, "redpackettwoCg", "redpackettwoCgyhj", game.restartRedpackettwo);
        manage.redpackettwoon = Coupon(ui, "redpackettwoon", null, game.restartRedpackettwo);
        manage.BwDqgCg = Coupon(ui, "BwDqgchenggong", "yhj", manage.BwDqgneverUI);
        manage.BwDqgon = Coupon(ui, "BwDqgon", null, manage.BwDqgneverUI);
    }

    /// <summary>A coupon panel, hidden: its image, the texts of a won coupon, and its button.</summary>
    private static Image Coupon(GameObject ui, string name, string texts, UnityEngine.Events.UnityAction onClick)
    {
        GameObject panel = Child(ui, name);
        if (texts != null)
        {
            GameObject yhj = Child(panel, texts);
            foreach (string text in new[] { "youhleix", "youhjinge", "youshuom", "y" }) Child(yhj, text).AddComponent<Text>();
        }
        Child(panel, "button").AddComponent<Button>().onClick.AddListener(onClick);
        panel.SetActive(false);
        return panel.AddComponent<Image>();
    }

    /// <summary>The older AR scene: the AR camera with Vuforia, the dataset loader and the focus;
    /// the other dataset loader, Vuforia_Template, ships switched off beside them.</summary>
    private static void ARdemo()
    {
        GameObject camera = new GameObject("ARCamera", typeof(Camera), typeof(VuforiaBehaviour), typeof(VuforiaManager_Template), typeof(SetFocusMode), typeof(Vuforia_Template));
        camera.tag = "MainCamera";
        camera.GetComponent<Vuforia_Template>().enabled = false;
    }

    /// <summary>The UI canvas with the toast (ToolTips and its Text) off screen.</summary>
    private static GameObject Canvas()
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        GameObject tips = Child(canvas, "ToolTips");
        tips.transform.position = new Vector3(-300 * Screen.width / 800, Screen.height / 2 / 2 / 2, 0);
        Child(tips, "Text").AddComponent<Text>();
        return canvas;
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
