/*
 * The video scenes: video walls, beer demo, title card, DM (J24-J28): their part of scene PenguinRoot,
 * the older wall's scene and their assets.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Videos
{
    /// <summary>Their part of scene PenguinRoot (see Scenes.PenguinRoot): the managers that place
    /// each model on its picture, the beer demo's big video, the taps on the AR camera and the beer
    /// demo's exit button.</summary>
    public static void Scene()
    {
        shaoqiangModeManage walls = new GameObject("shaoqiangModeManage").AddComponent<shaoqiangModeManage>();
        walls.shaoqingTrack = Scenes.Target["927saoqiangTarget"].transform;
        walls.saoqiangHai = Scenes.Target["927saoqiangHai"].transform;
        walls.saoqiangcoyote = Scenes.Target["927saoqiangcoyote"].transform;
        walls.saoqiangbiaoping = Scenes.Target["927saoqiangbiaoping"].transform;
        walls.wuchangdami = Scenes.Target["wuchangdami"].transform;
        Scenes.ARCamera.AddComponent<ShaoqiangCameraray>();

        // The beer demo: its model's anchor on the picture, the full-size video in front of the
        // camera and the exit button on the canvas.
        GameObject anchor = Part(Scenes.Target["beerDemoModeTarget"], "beerDemoMode");
        beerDemManage beer = new GameObject("beerDemManage").AddComponent<beerDemManage>();
        beer.beerDemoMode = anchor.transform;
        GameObject exit = Scenes.Child(Scenes.UICanvas, "beerDemoModeexit");
        exit.AddComponent<Image>();
        beer.beerDemoModeexit = exit.AddComponent<Button>();
        exit.SetActive(false);
        GameObject big = Part(Scenes.ARCamera, "beerbigDemoModeMedaiPlayer");
        beerbigDemoModeMedaiPlayer bigPlayer = big.AddComponent<beerbigDemoModeMedaiPlayer>();
        bigPlayer.videoPlane = Surface(big, "bigVideoPlane", new Vector3(0, 0, 1), false);
        bigPlayer.scrMedia = bigPlayer.videoPlane.AddComponent<MediaPlayerCtrl>();

        // The title card and DM, placed on the newvideo and DM_mark pictures.
        new GameObject("title_effectModeManage").AddComponent<title_effectModeManage>().title_effectTrack = Scenes.Target["newvideo"].transform;
        new GameObject("DMModeManage").AddComponent<DMModeManage>().DMTrack = Scenes.Target["DM_mark"].transform;
    }

    /// <summary>Scene saoqiang, the older video wall of another version of the app: the camera that
    /// taps it and the wall ahead; its default clip shows the wall and plays the scene's wall video;
    /// its "button" asks for the marketing page.</summary>
    public static void OlderWall()
    {
        GameObject camera = new GameObject("Camera", typeof(Camera), typeof(SaoqiangCameraray));
        camera.tag = "MainCamera";
        GameObject root = new GameObject("saoqiangManage");
        root.transform.position = new Vector3(0, 0, 3);
        saoqiangManage wall = root.AddComponent<saoqiangManage>();
        saoqiangMedaiPlayer player = root.AddComponent<saoqiangMedaiPlayer>();
        GameObject shipinqiang = Part(root, "shipinqiang");
        wall.shipinqiang = new[] { shipinqiang };
        wall.dianshiqiang = Surface(shipinqiang, "dianshiqiang", Vector3.zero, true).GetComponent<MeshRenderer>();
        player.scrMedia = Surface(shipinqiang, "saoqiangship", Vector3.zero, true).AddComponent<MediaPlayerCtrl>();
        player.scrMedia.m_strFileName = "file://" + Path.Combine(Host.Server.DataFolder, "files", "shicai.mp4");
        player.scrMedia.m_bAutoPlay = false;
        wall.zhuan = new[] { Part(root, "zhuan") };
        wall.jueshe = new[] { Part(root, "jueshe") };
        wall.guangxian = new[] { Part(root, "guangxian") };
        wall.leihenone = Part(root, "leihenone");
        wall.leihentwo = Part(root, "leihentwo");
        wall.qiangdong = Part(root, "qiangdong");
        wall.qiangdong.SetActive(false);
        Part(root, "button", typeof(BoxCollider)).transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Animate(root, "Start", Clip("Start", 3, 0.5f, "shipinqiangtrue", 1f, "qiangtrue", 1.5f, "guangtrue", 2f, "leihenonetrue", 2.5f, "leihentwotrue"));
    }

    /// <summary>Their models (replacing the plain ones) and the walls' mural textures.</summary>
    public static void Register()
    {
        AssetBundle.Register("shaoqiang", Build(Wall));
        AssetBundle.Register("beerDemoMode", Build(BeerDemo));
        AssetBundle.Register("title_effect", Build(TitleCard));
        AssetBundle.Register("DM_AR", Build(DMModel));
        foreach (string mural in new[] { "bihua", "bihuaHai", "bihuacoyote", "biaoping" })
        {
            Resources.Register("Mark/" + mural, new Texture2D { name = mural });
        }
    }

    /// <summary>Model shaoqiang: the video wall with its player, frame, particles, lights and the
    /// light button; its Start clip shows them one after another.</summary>
    private static GameObject Wall()
    {
        GameObject root = new GameObject("shaoqiang");
        shaoqiangManage wall = root.AddComponent<shaoqiangManage>();
        Sound(root, "shaoqiang");
        wall.shipinqiang = Part(root, "shipinqiang");
        GameObject dianshiqiang = Surface(wall.shipinqiang, "dianshiqiang", Vector3.zero, true);
        wall.dianshiqiang = dianshiqiang.GetComponent<MeshRenderer>();
        Surface(dianshiqiang, "bihua", Vector3.zero, true);
        wall.ship = Surface(wall.shipinqiang, "ship", Vector3.zero, true);
        root.AddComponent<shaoqiangMedaiPlayer>().scrMedia = wall.ship.AddComponent<MediaPlayerCtrl>();
        wall.zhuan = Part(root, "zhuan");
        wall.zhuanzu = new[] { Part(root, "zhuanzu") };
        wall.guangxianbutton = Part(root, "guangxianbutton");
        // Up from the wall, clear of the picture: 1.2 above it at the model's scale of 0.06.
        wall.guangxianbutton.transform.localPosition = new Vector3(0, 0, 20);
        Part(wall.guangxianbutton, "button", typeof(BoxCollider)).transform.localScale = new Vector3(5, 5, 5);
        wall.leihenone = Part(root, "leihenone");
        wall.leihentwo = Part(root, "leihentwo");
        wall.jueshe = new[] { Part(root, "jueshe") };
        wall.lizil = Part(root, "lizil", typeof(ParticleSystem));
        wall.lizil.SetActive(false);
        wall.qiangdong = Part(root, "qiangdong");
        wall.qiangdong.SetActive(false);
        Animate(root, "Awake", Clip("Awake", 1), Clip("Start", 4, 0.5f, "shipinqiangtrue", 1f, "playmedai", 2f, "guangxianbuttontrue",
            2.5f, "guangtrue", 3f, "leihenonetrue", 3.5f, "leihentwotrue"));
        return root;
    }

    /// <summary>Model beerDemoMode: the intro with its people, particles, small video and the
    /// button that starts the big video; its Start clip runs the intro into the big video.</summary>
    private static GameObject BeerDemo()
    {
        GameObject root = new GameObject("beerDemoMode");
        beerDemoModeMangae intro = root.AddComponent<beerDemoModeMangae>();
        Sound(root, "beerDemoMode");
        intro.videoPlane = Surface(root, "videoPlane", Vector3.zero, true);
        root.AddComponent<beerDemoModeMedaiPlayer>().scrMedia = intro.videoPlane.AddComponent<MediaPlayerCtrl>();
        intro.person = new[] { Part(root, "person1"), Part(root, "person2") };
        intro.bigbutton = Part(root, "bigbutton");
        intro.luoxializi = Hidden(root, "luoxializi");
        intro.Xiaoshilizi = Hidden(root, "Xiaoshilizi");
        intro.LHJ_ChuChangParticles = Hidden(root, "LHJ_ChuChangParticles");
        GameObject button = Part(root, "button", typeof(BoxCollider));
        button.tag = "beerDemoModebutton";
        // Beside the intro, clear of the picture.
        button.transform.localPosition = new Vector3(-1, 0, 0);
        button.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        Animate(root, null, Clip("Start", 5, 1f, "persontrue", 1.5f, "xiaoshilzii", 2f, "playVideo", 2f, "setManitex", 5f, "PlayVideo"));
        return root;
    }

    /// <summary>Model title_effect: the card with its logo (fading), the fade-in panel pian, the
    /// video screen moive with the card's video player, particles and the jueshe group.</summary>
    private static GameObject TitleCard()
    {
        GameObject root = new GameObject("title_effect");
        title_effectManage card = root.AddComponent<title_effectManage>();
        Sound(root, "title_effect");
        card.logo = Surface(root, "logo", Vector3.zero, true);
        card.logo.AddComponent<TransEffect>();
        card.moive = Surface(root, "moive", Vector3.zero, false);
        newvideoMedaiPlayer player = root.AddComponent<newvideoMedaiPlayer>();
        player.newvideo = card.moive;
        player.scrMedia = card.moive.AddComponent<MediaPlayerCtrl>();
        card.pian = Surface(root, "pian", Vector3.zero, true);
        card.lizi = Hidden(root, "lizi");
        card.qiuqiulizi = Hidden(root, "qiuqiulizi");
        card.jueshe = new[] { Part(root, "jueshe") };
        Animate(root, "Awake", Clip("Awake", 1), Clip("Start", 2.5f, 1f, "videoPlayer", 2f, "qiuqiutrue"));
        return root;
    }

    /// <summary>Model DM_AR: the DM with its accessories and DX, and the video player with its own
    /// DM screen and particles; its Start clip hands the DM over to the video and takes the
    /// accessories off.</summary>
    private static GameObject DMModel()
    {
        GameObject root = new GameObject("DM_AR");
        DMManage dm = root.AddComponent<DMManage>();
        Sound(root, "DM_AR");
        dm.accessory = new[] { Part(root, "accessory1"), Part(root, "accessory2") };
        dm.DM = Surface(root, "DM", Vector3.zero, true);
        dm.DX = Surface(root, "DX", Vector3.zero, true);
        DMvideoMedaiPlayer player = Part(root, "DMvideoMedaiPlayer").AddComponent<DMvideoMedaiPlayer>();
        player.DM = Surface(player.gameObject, "DM", Vector3.zero, false);
        player.scrMedia = player.DM.AddComponent<MediaPlayerCtrl>();
        player.UIElizi = Hidden(player.gameObject, "UIElizi");
        Animate(root, "Awake", Clip("Awake", 1), Clip("Start", 2, 1f, "videoPlayer", 1.5f, "accessoryfalse"));
        return root;
    }

    private static GameObject Build(Func<GameObject> model)
    {
        GameObject root = null;
        Engine.Build(() => root = model());
        return root;
    }

    private static GameObject Part(GameObject parent, string name, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>Particles, off until the scripts show them.</summary>
    private static GameObject Hidden(GameObject parent, string name)
    {
        GameObject go = Part(parent, name, typeof(ParticleSystem));
        go.SetActive(false);
        return go;
    }

    /// <summary>A drawn plane with its own blank material (texture and tint).</summary>
    private static GameObject Surface(GameObject parent, string name, Vector3 position, bool shown)
    {
        GameObject go = Part(parent, name, typeof(MeshRenderer));
        go.transform.localPosition = position;
        go.GetComponent<MeshRenderer>().sharedMaterial = new Material(name, "_MainTex", "_Color");
        go.SetActive(shown);
        return go;
    }

    /// <summary>The model's sound, played by the scripts (not on awake).</summary>
    private static void Sound(GameObject go, string clip)
    {
        AudioSource audio = go.AddComponent<AudioSource>();
        audio.clip = new AudioClip { name = clip };
        audio.playOnAwake = false;
    }

    /// <summary>An Animator with these states (a clip each); the default state plays when it comes on.</summary>
    private static void Animate(GameObject go, string defaultState, params AnimationClip[] clips)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController { name = go.name, defaultState = defaultState };
        foreach (AnimationClip clip in clips) controller.states[clip.name] = clip;
        go.AddComponent<Animator>().runtimeAnimatorController = controller;
    }

    /// <summary>A clip of that length with its events: time, method, time, method ...</summary>
    private static AnimationClip Clip(string name, float length, params object[] events)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        for (int i = 0; i < events.Length; i += 2)
        {
            clip.events.Add(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
        }
        return clip;
    }
}
