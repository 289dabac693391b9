/*
 * The showcase and cart (J29) and the effects and tools (J30): their part of scene PenguinRoot and their assets.
 */
using System.IO;
using UnityEngine;
using static Assets;
using UnityEngine.UI;

public static class Showcase
{
    /// <summary>Where the showcase models land: the anchors that SetGameobj finds, side by side
    /// ahead of the camera, past the pictures' planes at the origin (taps need the phone moved
    /// off them, e.g. `camera 0 0 2` to look at 721_B01, x -10 and 10 for the boards).</summary>
    private static readonly string[] Anchors = { "721_B01Target", "721heibanTarget", "721heibanmianTarget" };
    private static readonly Vector3[] AnchorPositions = { new Vector3(0, 0, 8), new Vector3(-10, 0, 8), new Vector3(10, 0, 8) };

    /// <summary>Their part of scene PenguinRoot (see Scenes.PenguinRoot): SetGameobj and its
    /// anchors, cameraray on the AR camera, and the scene's effects and tools.</summary>
    public static void Scene()
    {
        new GameObject("SetGameobj", typeof(SetGameobj));
        for (int i = 0; i < Anchors.Length; i++) new GameObject(Anchors[i]).transform.position = AnchorPositions[i];
        Scenes.ARCamera.AddComponent<cameraray>();

        // The effects and tools that no model holds, each on an object of its own: a cube that
        // cubeTest fades, a mirrored sphere, the network label and a pulsing cart hint.
        GameObject tools = new GameObject("EffectsAndTools");
        Part(tools, "Cube", Vector3.zero, typeof(TransEffect), typeof(cubeTest));
        GameObject sphere = Part(tools, "Sphere", Vector3.zero, typeof(MeshFilter), typeof(SphereMirror));
        sphere.GetComponent<MeshFilter>().mesh = new Mesh { name = "Sphere", uv = new[] { new Vector2(0, 0), new Vector2(0.25f, 0.5f), new Vector2(1, 1) } };
        Part(tools, "Test", Vector3.zero, typeof(Test));
        GameObject guide = Scenes.Child(Scenes.UICanvas, "cartGuide");
        Image box = guide.AddComponent<Image>();
        box.material = new Material("cartGuide");
        guide.AddComponent<guidanceUI>().HeZi = box;
    }

    /// <summary>Their models: the showcase 721_B01 and the boards 721heiban and 721heibanmian.</summary>
    public static void Register()
    {
        AssetBundle.Register("721_B01", Build(B01));
        AssetBundle.Register("721heiban", Build(() =>
        {
            Board board = new Board("721heiban", "gowcheqqn", "Untagged");
            HbModesManage manage = board.Root.AddComponent<HbModesManage>();
            manage.animator = board.Animator;
            manage.moive_a = board.Moive;
            manage.hezi = board.Hezi;
            manage.guang = board.Guang;
            board.Root.AddComponent<HbMedaiPlayer>().scrMedia = board.Player;
            return board.Root;
        }));
        AssetBundle.Register("721heibanmian", Build(() =>
        {
            Board board = new Board("721heibanmian", "gowcheqqm", "addtocart_am");
            HbmModesManage manage = board.Root.AddComponent<HbmModesManage>();
            manage.animator = board.Animator;
            manage.moive_a = board.Moive;
            manage.hezi = board.Hezi;
            manage.guang = board.Guang;
            board.Root.AddComponent<HbmMedaiPlayer>().scrMedia = board.Player;
            // The author's export of the board's layout to D:\json.
            GenerateJson export = board.Root.AddComponent<GenerateJson>();
            export.g.Add(board.Moive.transform);
            export.g.Add(board.Hezi.transform);
            return board.Root;
        }));
    }

    /// <summary>The showcase: its screen and video, box, particles, UI effect, the chat objects,
    /// the photo wall with its exit, the buttons (that fade once added to the cart) and the clips.</summary>
    private static GameObject B01()
    {
        GameObject root = new GameObject("721_B01");
        ModesManage manage = root.AddComponent<ModesManage>();
        manage.animator = root.AddComponent<Animator>();
        manage.animator.runtimeAnimatorController = Controller(
            Clip("Start", 5, Event(1, "UIEstate"), Event(4, "moivefales")),
            Clip("addtup", 1), Clip("addcart", 1), Clip("exit", 1), Clip("back", 0.5f));
        for (int i = 1; i <= 8; i++)
        {
            string photo = "photo_00" + i;
            manage.animator.runtimeAnimatorController.states[photo + "go"] = Clip(photo + "go", 0.5f);
            manage.animator.runtimeAnimatorController.states[photo + "back"] = Clip(photo + "back", 0.5f);
            // From one enlarged photo to another: back, then the other's go.
            for (int j = 1; j <= 8; j++) manage.animator.runtimeAnimatorController.transitions.Add((photo + "back", photo + "_photo_00" + j, "photo_00" + j + "go"));
        }

        manage.moive = Part(root, "moive", new Vector3(0, 1, 0.5f));
        manage.moive.SetActive(false);
        root.AddComponent<MedaiPlayer>().scrMedia = VideoPlayer(manage.moive, "721_B01");
        manage.hezi = Part(root, "hezi", new Vector3(0, -1, -0.5f), typeof(heziRotateTo));
        manage.hezi.SetActive(false);
        manage.lizi = Part(root, "lizi", Vector3.zero, typeof(ScaleParticles));
        manage.lizi.GetComponent<ScaleParticles>().ScaleSize = 2;
        Part(manage.lizi, "lizi_a", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystem>().startSize = 0.5f;
        ParticleSystemRenderer trail = Part(manage.lizi, "lizi_b", Vector3.zero, typeof(ParticleSystem), typeof(ParticleSystemRenderer)).GetComponent<ParticleSystemRenderer>();
        trail.lengthScale = 2;
        trail.velocityScale = 0.5f;
        manage.lizi.SetActive(false);
        manage.UIE = Part(root, "UIE", new Vector3(0, 2.5f, 0));
        manage.UIE.SetActive(false);
        Part(root, "gowcheqq_1", new Vector3(-1.5f, -1.2f, 0)).tag = "gowcheqq";
        Part(root, "gowcheqq_2", new Vector3(1.5f, -1.2f, 0)).tag = "gowcheqq";

        manage.photo_plane = Part(root, "photo_plane", Vector3.zero);
        for (int i = 1; i <= 8; i++)
        {
            Vector3 at = new Vector3(-1.5f + (i - 1) % 4, i <= 4 ? 1.5f : 0.5f, 0);
            Tap(Part(manage.photo_plane, "photo_00" + i, at), 0.8f, 0.8f);
        }
        Tap(Part(manage.photo_plane, "exit", new Vector3(1.5f, 2.5f, 0)), 0.6f, 0.6f);
        manage.photo_plane.SetActive(false);
        manage.exit_plane = Tap(Part(root, "exit_plane", new Vector3(0, 1, 1)), 5, 4);
        manage.exit_plane.SetActive(false);
        Tap(Part(root, "photo preview", new Vector3(-1, -2.5f, 0), typeof(TransEffect)), 1.2f, 0.6f);
        Tap(Part(root, "add to cart", new Vector3(1, -2.5f, 0), typeof(TransEffect)), 1.2f, 0.6f);
        return root;
    }

    /// <summary>A board: its screen and video, box, light, chat objects (tagged chatTag) and its
    /// "add to cart_a" button (tagged cartTag); the Start and addtocart clips.</summary>
    private class Board
    {
        public GameObject Root, Moive, Hezi, Guang;
        public Animator Animator;
        public MediaPlayerCtrl Player;

        public Board(string name, string chatTag, string cartTag)
        {
            Root = new GameObject(name);
            Animator = Root.AddComponent<Animator>();
            Animator.runtimeAnimatorController = Controller(Clip("Start", 2), Clip("addtocart", 1));
            Moive = Part(Root, "moive_a", new Vector3(0, 0.5f, 0));
            Player = VideoPlayer(Moive, name);
            Moive.SetActive(false);
            Hezi = Part(Root, "hezi", new Vector3(0, -1, -0.5f));
            Hezi.SetActive(false);
            Guang = Part(Root, "guang", new Vector3(0, 2, 0));
            Part(Root, chatTag + "_1", new Vector3(-1.5f, -1.2f, 0)).tag = chatTag;
            Part(Root, chatTag + "_2", new Vector3(1.5f, -1.2f, 0)).tag = chatTag;
            Tap(Part(Root, "add to cart_a", new Vector3(0, -2.5f, 0)), 1.2f, 0.6f).tag = cartTag;
        }
    }

    /// <summary>The video screen's player: the model's own video, shipped with the run's content
    /// (the server data folder), played by the scripts, not on its own.</summary>
    private static MediaPlayerCtrl VideoPlayer(GameObject screen, string video)
    {
        MediaPlayerCtrl player = Part(screen, "player", Vector3.zero, typeof(MediaPlayerCtrl)).GetComponent<MediaPlayerCtrl>();
        player.m_strFileName = "file://" + Path.Combine(Host.Server.DataFolder, "files", video + ".mp4");
        player.m_bAutoPlay = false;
        player.GetComponent<Renderer>().sharedMaterial.mainTexture = new Texture2D { name = video };
        return player;
    }

    /// <summary>A child at a local position, drawn with a material of its own name, with components.</summary>
    private static GameObject Part(GameObject parent, string name, Vector3 at, params System.Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = at;
        foreach (System.Type t in components) go.AddComponent(t);
        if (go.GetComponent<Renderer>() == null) go.AddComponent<MeshRenderer>();
        go.GetComponent<Renderer>().sharedMaterial = new Material(name, "_MainTex");
        return go;
    }

    /// <summary>A tappable flat box of that size.</summary>
    private static GameObject Tap(GameObject go, float width, float height)
    {
        go.transform.localScale = new Vector3(width, height, 0.1f);
        go.AddComponent<BoxCollider>();
        return go;
    }

    private static GameObject Build(System.Func<GameObject> model)
    {
        GameObject root = null;
        Engine.Build(() => root = model());
        return root;
    }
}
