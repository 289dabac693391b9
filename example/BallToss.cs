/*
 * The ball-toss games (J20): their part of scene PenguinRoot and their assets. The character
 * stands at QQpos, three metres in front of the camera; the throw targets stand beside it (up
 * above it, left and right two metres to the sides).
 */
using UnityEngine;
using UnityEngine.UI;

public static class BallToss
{
    /// <summary>The six characters: model, manager, the state it stands in, its bone collider,
    /// the body part that its box animation hides, and whether it carries the box.</summary>
    private static readonly (string model, System.Type manager, string stand, string bone, string hide, bool box)[] Characters =
    {
        ("xiaokui_game", typeof(xioaokuiManage), "down", "XK_Bip001", "offXK_body", true),
        ("zhima_jump", typeof(zhimaManage), "left", "ZM_Bip001", null, false),
        ("huami_jump", typeof(huamiManage), "right", "HM_Bip001", "offHM_leg", false),
        ("DQxiaokui", typeof(DQxiaokuiManage), "down", "XK_Bip001", "offXK_body", false),
        ("DQhuami", typeof(DQhuamiManage), "right", "HM_Bip001", "offHM_leg", false),
        ("DQzhima", typeof(DQzhimaManage), "left", "ZM_Bip001", null, true),
    };

    private static GameObject Ball;

    /// <summary>TouchTest on the AR camera with the ball and the throw targets, the guidance and
    /// its button on jianbian.</summary>
    public static void Scene()
    {
        Transform games = Scenes.Game.transform;
        TouchTest touch = Scenes.ARCamera.AddComponent<TouchTest>();
        touch.ARcam = Scenes.ARCamera;
        touch.boxprbofs = Ball;
        touch.up = Target("up", new Vector3(0, 0, 3));
        touch.left = Target("left", new Vector3(-2, 0, 3));
        touch.right = Target("right", new Vector3(2, 0, 3));
        new GameObject("GuidancePlayer", typeof(GuidancePlayer));
        Scenes.UICanvas.transform.Find("qiuqiuUI/jianbian").gameObject.AddComponent<guidanceButton>();
        // The picture lies below the character.
        Scenes.Target["927youhjTarget"].transform.position = new Vector3(0, -2, 3);
    }

    private static Transform Target(string name, Vector3 position)
    {
        GameObject target = new GameObject(name);
        target.transform.position = position;
        return target.transform;
    }

    /// <summary>The ball, the characters' models and the sprites of their names and coupons.</summary>
    public static void Register()
    {
        Engine.Build(() =>
        {
            Ball = new GameObject("ball", typeof(MeshRenderer), typeof(BoxCollider), typeof(HeziManage));
            Ball.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        });
        Engine.MarkAsset(Ball);
        foreach (string sprite in new[] { "qiu", "zhima", "huami", "chenggong", "shibai", "chenggongzhima", "shibaizhima", "chenggonghuami", "shibaihuami" })
        {
            Resources.Register("UI/" + sprite, new Sprite { name = "UI/" + sprite });
        }
        foreach (var c in Characters) AssetBundle.Register(c.model, Character(c));
    }

    private static GameObject Character((string model, System.Type manager, string stand, string bone, string hide, bool box) c)
    {
        GameObject model = null;
        Engine.Build(() =>
        {
            model = new GameObject(c.model, typeof(MeshRenderer), typeof(ArrowsManage));
            GameObject bone = Part(model, c.bone);
            bone.transform.localPosition = new Vector3(0, 0.5f, 0);
            bone.transform.localScale = new Vector3(0.6f, 1, 1);
            bone.AddComponent<BoxCollider>();
            GameObject head = Part(Part(Part(Part(bone, c.bone + " Pelvis"), c.bone + " Spine"), c.bone + " Neck"), c.bone + " Head");
            Part(head, "cap");
            Part(head, "haidaomaozhi");
            Part(model, "XK_body");
            Part(model, "HM_leg");
            if (c.box)
            {
                GameObject hezi = Part(model, "hezi"), hegai = Part(hezi, "hegai"), hudiejie = Part(hegai, "hudiejie");
                foreach (GameObject part in new[] { hezi, hegai, hudiejie })
                {
                    part.AddComponent<MeshRenderer>().sharedMaterial = new Material(part.name, "_Color");
                    part.AddComponent<trans>();
                }
            }
            model.AddComponent(c.manager);
            AnimationClip colog = new AnimationClip { name = "colog", length = 1.5f };
            if (c.box) colog.events.Add(new AnimationEvent { time = 0.3f, functionName = "openhezi" });
            if (c.hide != null) colog.events.Add(new AnimationEvent { time = 0.6f, functionName = c.hide });
            colog.events.Add(new AnimationEvent { time = 1.5f, functionName = "Gameovre" });
            RuntimeAnimatorController controller = new RuntimeAnimatorController { name = c.model };
            controller.states[c.stand] = new AnimationClip { name = c.stand };
            controller.states["colog"] = colog;
            model.AddComponent<Animator>().runtimeAnimatorController = controller;
        });
        return model;
    }

    private static GameObject Part(GameObject parent, string name)
    {
        GameObject part = new GameObject(name);
        part.transform.SetParent(parent.transform, false);
        return part;
    }
}
