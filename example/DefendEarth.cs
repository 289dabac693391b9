/*
 * The defend-the-earth game, BwDqg (J23): their part of scene PenguinRoot and their assets.
 */
using UnityEngine;
using UnityEngine.UI;

public static class DefendEarth
{
    /// <summary>The game's sounds: 0 loading, 1 tutorial, 2 the model's animation, 3 a tutorial
    /// tap, 4 a hit (coin), 5 the round, 6 game over.</summary>
    public static AudioClip[] Mp3;

    /// <summary>Their part of scene PenguinRoot (see Scenes.PenguinRoot): the place of the model on
    /// the picture, the tutorial's monster, and the game's manager with its sounds.</summary>
    public static void Scene()
    {
        Transform picture = Scenes.Target["BwDqgTarget"].transform;
        GameObject pos = new GameObject("BwDqgPos");
        pos.transform.SetParent(picture, false);
        pos.transform.localPosition = new Vector3(0, 0, 3);

        BwdqgNewbieManage newbie = new GameObject("BwdqgNewbieManage").AddComponent<BwdqgNewbieManage>();
        newbie.transform.SetParent(picture, false);
        newbie.qxdr = new GameObject("qxdr");
        newbie.qxdr.transform.SetParent(newbie.transform, false);
        newbie.qxdr.transform.localPosition = new Vector3(0, 0, 3);
        newbie.qxdr.SetActive(false);

        BwDqgManage manage = new GameObject("BwDqgManage").AddComponent<BwDqgManage>();
        manage.BwDqgMp3 = Mp3;
        // Audio is public though hidden in the inspector, so still saved with the scene; no script sets it.
        manage.Audio = manage.gameObject.AddComponent<AudioSource>();
        manage.Audio.playOnAwake = false;
    }

    /// <summary>Their model (dqbwz_dh with its clips), the tutorial, score, timer and game-over
    /// panels, the round's spawn point, knife, shield and energy effect, and the three monsters.</summary>
    public static void Register()
    {
        Mp3 = Assets.Clips("BwDqgMp3", 7);
        Sprite[] digits = new Sprite[10];
        for (int i = 0; i < 10; i++) digits[i] = new Sprite { name = i.ToString() };

        GameObject model = Assets.Model("dqbwz_dh");
        RuntimeAnimatorController controller = new RuntimeAnimatorController();
        foreach (string state in new[] { "one", "three" }) controller.states[state] = new AnimationClip { name = state };
        model.AddComponent<Animator>().runtimeAnimatorController = controller;
        AssetBundle.Register("dqbwz_dh", model);

        Resources.Register("BwDqg/UI/BwDqgNewbie", Prefab("BwDqgNewbie", true, ui =>
        {
            BwDqgNewbieUI newbie = ui.AddComponent<BwDqgNewbieUI>();
            newbie.BwDqgNewbieone = Panel(ui, "BwDqgNewbieone", "twoin");
            newbie.BwDqgNewbietwo = Panel(ui, "BwDqgNewbietwo", null);
            newbie.BwDqgNewbiethree = Panel(ui, "BwDqgNewbiethree", "threeb");
            newbie.BwDqgNewbiefour = Panel(ui, "BwDqgNewbiefour", null);
        }));
        Resources.Register("BwDqg/UI/BwDqgScoreManage", Prefab("BwDqgScoreManage", true, ui =>
        {
            BwDqgScoreManage score = ui.AddComponent<BwDqgScoreManage>();
            score.CoinValue = Scenes.Child(ui, "CoinValue").AddComponent<Text>();
            score.CoinValue.text = "0";
            score.imgCoinAone = Scenes.Child(ui, "imgCoinAone").AddComponent<Image>();
            score.imgCoinTen = Scenes.Child(ui, "imgCoinTen").AddComponent<Image>();
            score.textureArray = digits;
        }));
        Resources.Register("BwDqg/UI/BwDqgTimeManage", Prefab("BwDqgTimeManage", true, ui =>
        {
            BwDqgTimeManage time = ui.AddComponent<BwDqgTimeManage>();
            time.Fenmiao = Scenes.Child(ui, "Fenmiao").AddComponent<Image>();
            time.shimiao = Scenes.Child(ui, "shimiao").AddComponent<Image>();
            time.miao = Scenes.Child(ui, "miao").AddComponent<Image>();
            time.textureArray = digits;
        }));
        Resources.Register("BwDqg/UI/BwDqgGameover", Prefab("BwDqgGameover", true, ui =>
        {
            BwDqgGameoverUI over = ui.AddComponent<BwDqgGameoverUI>();
            over.NumAI = Scenes.Child(ui, "NumAI").AddComponent<Text>();
            over.GameTime = Scenes.Child(ui, "GameTime").AddComponent<Text>();
        }));

        Resources.Register("BwDqg/Particle/BwDqgposObj", Assets.Model("BwDqgposObj"));
        Resources.Register("BwDqg/Particle/BwDqgKnife", Prefab("BwDqgKnife", false, knife =>
        {
            knife.AddComponent<BwDqgKnife>().swordSlashSounds = Assets.Clips("swordSlash", 1);
            knife.AddComponent<TrailRenderer>().enabled = false;
        }));
        Resources.Register("BwDqg/Particle/BwDqgoenz", Prefab("BwDqgoenz", false, shield =>
        {
            // A wall across the view just in front of the lens.
            shield.AddComponent<BoxCollider>();
            shield.transform.localScale = new Vector3(3, 3, 0.2f);
        }));
        Resources.Register("BwDqg/Particle/energy", Prefab("energy", false, energy => energy.AddComponent<BwDqgParticle>()));

        string[] monsters = { "fxdr", "sjxdr", "qxdr" };
        for (int i = 0; i < monsters.Length; i++)
        {
            string name = monsters[i];
            float speed = 3 + i;
            Resources.Register("BwDqg/Modes/father" + name, Prefab("father" + name, false, monster =>
            {
                monster.AddComponent<BwDqgAI>().moveSpeed = speed;
                GameObject body = new GameObject(name, typeof(MeshCollider));
                body.layer = 9;
                body.transform.SetParent(monster.transform, false);
            }));
        }
    }

    /// <summary>A prefab built outside the scenes: a UI panel (RectTransform) or a plain object.</summary>
    private static GameObject Prefab(string name, bool ui, System.Action<GameObject> fill)
    {
        GameObject root = null;
        Engine.Build(() =>
        {
            root = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
            fill(root);
        });
        return root;
    }

    /// <summary>A tutorial step, hidden, with its button if it has one.</summary>
    private static GameObject Panel(GameObject ui, string name, string button)
    {
        GameObject panel = Scenes.Child(ui, name);
        if (button != null) Scenes.Child(panel, button).AddComponent<Button>();
        panel.SetActive(false);
        return panel;
    }
}
