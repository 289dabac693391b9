/*
 * The showcase and cart (J29) and the effects and tools (J30), through the example host: picture
 * youhj (marker 101) given the material 721_B01, 721heiban or 721heibanmian, the phone moved to
 * look at the model, taps on it, and the effects and tools of the scene and the models.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Points marker 101 at a chosen material in a copy of the server data, boots, enters AR with the
/// camera at a given x, and finds the picture so that the model spawns under its target. A tap is
/// made by projecting a named part of the model to screen coordinates. The animator's non-public
/// current clip and bool table are read by reflection to see what plays. Time then advances through
/// waits while the tests check visibility, video, cart calls and animation states. The GenerateJson
/// test changes the working directory so that its D:\json folder is created in a temp folder.
/// </summary>
public class ShowcaseTests
{
    private const string EnterAR = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\n";

    /// <summary>Gives the picture the material in the server data, boots, enters AR, moves the
    /// phone to look at x and finds the picture.</summary>
    private static string Found(string material, int x)
    {
        // ServerData runs before Boot so the host reads the rewritten assets.json; the camera is
        // placed before the track command, so the model that spawns is the one in view.
        Point(Isolated.ServerData(), material);
        Isolated.Boot();
        return Isolated.Run(EnterAR + "camera " + x + " 0 2\ntrack youhj found\nwait 1");
    }

    private static void Point(string data, string material)
    {
        string assets = Path.Combine(data, "assets.json");
        // Replaces whatever quoted value key "101" has, so "101": "old" becomes "101":
        // "721heiban"; other keys are untouched.
        File.WriteAllText(assets, Regex.Replace(File.ReadAllText(assets), "\"101\": \"[^\"]*\"", "\"101\": \"" + material + "\""));
    }

    /// <summary>
    /// A spawned model is a child named Name(Clone) under an object named NameTarget.
    /// </summary>
    private static GameObject Model(string name) { return GameObject.Find(name + "Target/" + name + "(Clone)"); }

    /// <summary>A tap on the model's part where the camera sees it.</summary>
    private static string Tap(GameObject model, string part)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(model.transform.Find(part).position);
        // Invariant culture keeps a dot as the decimal separator on any locale, and the trailing
        // newline lets taps be joined with other commands.
        return string.Format(CultureInfo.InvariantCulture, "touch began {0} {1}\n", p.x, p.y);
    }

    /// <summary>The state the model's animator plays (its clip is named after it) and its bools.</summary>
    private static string State(GameObject model)
    {
        // The state's name is read from the clip the animator plays, since each clip is named
        // after its state.
        object clip = typeof(Animator).GetField("current", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model.GetComponent<Animator>());
        return ((AnimationClip)clip).name;
    }

    private static bool Bool(GameObject model, string name)
    {
        var bools = (Dictionary<string, bool>)typeof(Animator).GetField("bools", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model.GetComponent<Animator>());
        // A bool that was never set counts as false.
        return bools.TryGetValue(name, out bool value) && value;
    }

    [Fact]
    public void J29_the_showcase_lands_under_its_anchor_plays_and_found_again_replays_without_a_second_model()
    {
        if (Isolated.InParent()) return;
        string output = Found("721_B01", 0);

        GameObject b01 = Model("721_B01");
        ModesManage manage = b01.GetComponent<ModesManage>();
        // The target holds exactly one model.
        Assert.Equal(1, GameObject.Find("721_B01Target").transform.childCount);
        Assert.Contains("sound: Mp3[0] on Audio", output);
        Assert.Contains("android: getGoodsId(10955)", output);
        Assert.Equal("Start", State(b01));
        // Every fade effect starts opaque and not fading.
        Assert.All(b01.GetComponentsInChildren<TransEffect>(), t => Assert.True(!t._isalpha && t._alpha == 1));
        Assert.False(GameObject.Find("721_B01Target/721_B01(Clone)/gowcheqq_1"));

        // The UIE shows at 3.2 s; 0.8 s later the video has started once and the UIE has been
        // hidden again.
        output = Isolated.Run("wait 3.2\nshow 721_B01Target/721_B01(Clone)/UIE\nwait 0.8");
        Assert.Contains("show 721_B01Target/721_B01(Clone)/UIE: shown", output);
        Assert.Single(Regex.Matches(output, "video: play 721_B01.mp4 on player"));
        Assert.True(manage.moive.activeSelf);
        Assert.False(manage.UIE.activeSelf);
        // ScaleParticles on the particles that the video brings: scale 2, sizes twice theirs.
        Assert.Equal(new Vector3(2, 2, 2), manage.lizi.transform.localScale);
        ParticleSystem[] particles = manage.lizi.GetComponentsInChildren<ParticleSystem>();
        Assert.Equal(1, particles[0].startSize, 4);
        Assert.Equal(2, particles[1].startSize, 4);
        Assert.Equal(4, particles[1].GetComponent<ParticleSystemRenderer>().lengthScale, 4);
        Assert.Equal(1, particles[1].GetComponent<ParticleSystemRenderer>().velocityScale, 4);

        GameManage.GetInstance().isGame = false; // as a game's restart leaves it
        // Losing and finding the picture again keeps one model, repeats the sound and the goods
        // call, and restarts the animation near its start.
        output = Isolated.Run("track youhj lost\ntrack youhj found\nwait 0.5");
        Assert.Equal(1, GameObject.Find("721_B01Target").transform.childCount);
        Assert.Contains("sound: Mp3[0] on Audio", output);
        Assert.Contains("android: getGoodsId(10955)", output);
        Assert.True(manage.animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.2f);
    }

    [Fact]
    public void J29_taps_add_to_cart_once_Start_has_played_preview_zoom_switch_and_exit()
    {
        if (Isolated.InParent()) return;
        Found("721_B01", 0);
        GameObject b01 = Model("721_B01");
        ModesManage manage = b01.GetComponent<ModesManage>();
        cameraray ray = cameraray.GetInstance();
        TransEffect fade = b01.transform.Find("add to cart").GetComponent<TransEffect>();

        // During Start a tap does nothing; the 4.5 s wait lets Start finish.
        Assert.DoesNotContain("addToCart", Isolated.Run(Tap(b01, "add to cart") + "wait 4.5"));
        Assert.False(manage.hezi.activeSelf);
        string output = Isolated.Run(Tap(b01, "add to cart") + "wait 0.5");
        Assert.Contains("android: addToCart(加入购物车)", output);
        Assert.Equal("addcart", State(b01));
        Assert.True(manage.hezi.activeSelf);
        Assert.All(manage.gowcheqq, g => Assert.True(g.activeSelf));
        Assert.True(fade._isalpha);
        // Half a second into the fade, the alpha is near 0.5 and the renderer's colour shows the
        // same value.
        Assert.InRange(fade._alpha, 0.45f, 0.55f);
        Assert.Equal(fade._alpha, fade.GetComponent<Renderer>().material.color.a);
        Vector3 before = manage.hezi.transform.forward;
        Isolated.Run("wait 0.033");
        // The angle between the two forward vectors comes from the arccos of their dot product,
        // clamped so that rounding cannot take it outside [-1, 1].
        float turned = (float)System.Math.Acos(Mathf.Clamp(Vector3.Dot(before, manage.hezi.transform.forward), -1, 1)) * Mathf.Rad2Deg;
        Assert.InRange(turned, 14.9f, 15.1f); // heziRotateTo: 450 degrees a second

        // The photo preview pauses the video, resets the fade, shows the photo and exit planes,
        // and hides the box, video and cart.
        output = Isolated.Run(Tap(b01, "photo preview"));
        Assert.Contains("video: pause on player", output);
        Assert.True(!fade._isalpha && fade._alpha == 1);
        Assert.True(manage.photo_plane.activeSelf && manage.exit_plane.activeSelf);
        Assert.False(manage.hezi.activeSelf || manage.moive.activeSelf || manage.gowcheqq[0].activeSelf);
        Assert.Equal("addtup", State(b01));
        Assert.False(ray.isphoto);

        Isolated.Run("wait 1.1\n" + Tap(b01, "photo_plane/photo_001") + Tap(b01, "photo_plane/photo_002"));
        Assert.Equal("photo_001go", State(b01)); // the second tap came before the zoom had finished
        Assert.Equal("photo_001", ray.curBig);
        // Tapping the enlarged photo again sends it back and clears curBig.
        Isolated.Run("wait 0.6\n" + Tap(b01, "photo_plane/photo_001"));
        Assert.Equal("photo_001back", State(b01));
        Assert.Null(ray.curBig);
        // Tapping photo_002 while photo_001 is enlarged sends photo_001 back, sets the
        // photo_001_photo_002 bool and makes photo_002 curBig at once.
        Isolated.Run("wait 0.6\n" + Tap(b01, "photo_plane/photo_001") + "wait 0.6\n" + Tap(b01, "photo_plane/photo_002"));
        Assert.Equal("photo_001back", State(b01));
        Assert.True(Bool(b01, "photo_001_photo_002"));
        Assert.Equal("photo_002", ray.curBig);
        Isolated.Run("wait 0.6");
        Assert.Equal("photo_002go", State(b01)); // the controller's transition on photo_001_photo_002

        // Exit first sends the enlarged photo back; 0.8 s later the exit state plays, the planes
        // hide and the bool and curBig are cleared.
        Isolated.Run("wait 0.6\n" + Tap(b01, "photo_plane/exit"));
        Assert.Equal("photo_002back", State(b01));
        Isolated.Run("wait 0.8");
        Assert.Equal("exit", State(b01));
        Assert.False(manage.photo_plane.activeSelf || manage.exit_plane.activeSelf);
        Assert.False(Bool(b01, "photo_001_photo_002"));
        Assert.Null(ray.curBig);
        // 3.2 s after exit the video plays again and photo taps are allowed again.
        output = Isolated.Run("wait 3.2");
        Assert.Contains("video: play 721_B01.mp4 on player", output);
        Assert.True(manage.moive.activeSelf && ray.isphoto);
    }

    [Fact]
    public void J29_the_boards_play_their_video_and_their_add_to_cart_is_told_apart_by_its_tag()
    {
        if (Isolated.InParent()) return;
        // With the camera at x = -10, the board model is the one in view.
        string output = Found("721heiban", -10);
        GameObject heiban = Model("721heiban");
        HbModesManage hb = heiban.GetComponent<HbModesManage>();
        Assert.Contains("video: play 721heiban.mp4 on player", output);
        Assert.Contains("android: getGoodsId(10955)", output);
        Assert.True(hb.moive_a.activeSelf);

        // Before Start has played: the cart and the chat, but not the box.
        output = Isolated.Run(Tap(heiban, "add to cart_a"));
        Assert.Contains("android: addToCart(加入购物车)", output);
        Assert.True(hb.gowcheqq.Length == 2 && hb.gowcheqq.All(g => g.activeSelf));
        Assert.False(hb.hezi.activeSelf);
        Assert.Equal("Start", State(heiban));
        // After 2 s Start has played, so the tap plays addtocart and shows the box, while the
        // light stays hidden.
        Isolated.Run("wait 2\n" + Tap(heiban, "add to cart_a"));
        Assert.Equal("addtocart", State(heiban));
        Assert.True(hb.hezi.activeSelf);
        Assert.False(hb.guang.activeSelf);

        // Rewrites the server data already in use, found through AR_SERVER_DATA, so the next find
        // spawns 721heibanmian; the camera moves to x = 10 to look at it.
        Point(System.Environment.GetEnvironmentVariable("AR_SERVER_DATA"), "721heibanmian");
        GameManage.GetInstance().isGame = false;
        output = Isolated.Run("camera 10 0 2\ntrack youhj lost\ntrack youhj found\nwait 2.1");
        GameObject mian = Model("721heibanmian");
        Assert.Contains("video: play 721heibanmian.mp4 on player", output);
        Assert.Contains("android: getGoodsId(10954)", output);
        output = Isolated.Run(Tap(mian, "add to cart_a"));
        Assert.Contains("android: addToCart(加入购物车)", output);
        Assert.Equal("addtocart", State(mian));
        Assert.True(mian.GetComponent<HbmModesManage>().hezi.activeSelf);
        Assert.True(hb.animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1); // the other board's button was not pressed
    }

    [Fact]
    public void J30_the_scenes_effects_fade_pulse_mirror_spin_and_label_the_network()
    {
        if (Isolated.InParent()) return;
        string output = Found("721_B01", 0);

        // With the default reachability the label reads wifi.
        Assert.Contains("label: wifi", output);
        Transform tools = GameObject.Find("EffectsAndTools").transform;
        TransEffect cube = tools.Find("Cube").GetComponent<TransEffect>();
        Assert.True(cube._isalpha); // cubeTest
        // The cube's alpha has faded below zero.
        Assert.True(cube._alpha < 0);
        Assert.Equal(new[] { new Vector2(1, 0), new Vector2(0.75f, 0.5f), new Vector2(0, 1) }, tools.Find("Sphere").GetComponent<MeshFilter>().mesh.uv);
        // The Loading spinner, shown as a slow download shows it, turns once every 1.5 s.
        Loading.Instance.loadingImage.gameObject.SetActive(true);
        Isolated.Run("wait 0.5");
        // A third of a 1.5 s turn is 120 degrees; a z of 240 shows the spinner turning by negative
        // angles, since localEulerAngles reports -120 as 240.
        Assert.Equal(240, Loading.Instance.loadingImage.transform.localEulerAngles.z, 1);

        Material guide = GameObject.Find("Canvas/cartGuide").GetComponent<guidanceUI>().HeZi.material;
        List<float> pulse = new List<float>();
        // Within 30 frames the guide's alpha reaches both at most 0.1 and at least 0.9.
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
            pulse.Add(guide.color.a);
        }
        Assert.InRange(pulse.Min(), 0, 0.1f);
        Assert.InRange(pulse.Max(), 0.9f, 1);

        Application.internetReachability = NetworkReachability.NotReachable;
        // Loading PenguinRoot again relabels the network from the reachability set just before it.
        Assert.Contains("label: duan wang", Isolated.Run("scene PenguinRoot\nwait 0.1"));
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Assert.Contains("label: 2G/3G/4G", Isolated.Run("scene PenguinRoot\nwait 0.1"));
    }

    [Fact]
    public void J30_GenerateJson_needs_its_D_json_folder_then_writes_each_listed_hierarchy()
    {
        if (Isolated.InParent()) return;
        string work = Path.Combine(Path.GetTempPath(), "ar-json-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(work);
        // The working directory is a fresh temp folder, so the D:\json folder under it does not
        // exist yet.
        Directory.SetCurrentDirectory(work);

        string output = Found("721heibanmian", 10);
        Assert.Contains("exception: DirectoryNotFoundException", output);
        // The missing folder ends in DirectoryNotFoundException and no file is written.
        Assert.Empty(Directory.GetFiles(work, "*", SearchOption.AllDirectories));

        Directory.CreateDirectory(Path.Combine(work, "D:\\json"));
        // Entering AR again spawns the model anew, so GenerateJson runs with the folder in place.
        output = Isolated.Run("send stopU3d cameraStop x\n" + EnterAR + "camera 10 0 2\ntrack youhj found\nwait 1");
        Assert.DoesNotContain("exception:", output);
        // Each listed hierarchy is written as its name plus .json, with positions and rotations in
        // Vector ToString form and children keyed by name.
        var moive = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(work, "D:\\json", "moive_a.json")));
        Assert.Equal("moive_a", moive["Name"]);
        Assert.Equal("(0.0, 0.5, 0.0)", moive["Position"]);
        var player = (Dictionary<string, object>)moive["player"];
        Assert.Equal("(0.0, 0.0, 0.0, 1.0)", player["Rotation"]);
        Assert.Equal("721heibanmian", player["_MainTex"]);
        Assert.True(File.Exists(Path.Combine(work, "D:\\json", "hezi.json")));

        // Children of one name, or named like a key of the root's own, keep the first.
        GameObject shelf = new GameObject("shelf");
        foreach (string name in new[] { "box", "box", "Name" }) new GameObject(name).transform.SetParent(shelf.transform, false);
        shelf.AddComponent<GenerateJson>().g.Add(shelf.transform);
        // The new GenerateJson writes its file within a 0.1 s wait.
        Assert.DoesNotContain("exception:", Isolated.Run("wait 0.1"));
        var json = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(work, "D:\\json", "shelf.json")));
        // The child named Name does not replace the root's own Name, and the first of the two box
        // children is kept.
        Assert.Equal("shelf", json["Name"]);
        Assert.Equal("box", ((Dictionary<string, object>)json["box"])["Name"]);
        Directory.Delete(work, true);
    }

    [Fact]
    public void J30_GameUtil_decodes_unicode_breaks_lines_and_tells_empty_values()
    {
        if (Isolated.InParent()) return;
        Assert.Equal("你好", GameUtil.UniconToString("\\u4f60\\u597d"));
        Assert.Equal("", GameUtil.UniconToString(null));
        Assert.NotEqual("", GameUtil.UniconToString("\\u4f6x")); // not hex: the parser's message
        // A line break goes after every three characters, with none at the end: abcdef gives
        // abc\ndef, and a string shorter than three stays as it is.
        Assert.Equal("abc\ndef\ng", GameUtil.changeLine("abcdefg", 3));
        Assert.Equal("abc\ndef", GameUtil.changeLine("abcdef", 3));
        Assert.Equal("ab", GameUtil.changeLine("ab", 3));
        // JSON values come back as strings, so 7 reads as "7".
        Assert.Equal("7", GameUtil.JsonStringDics("{\"shopId\":7,\"name\":\"hezi\"}")["shopId"]);
        // null, "", 0 and -1 count as empty; the string "0" and the number 2 do not.
        Assert.True(GameUtil.isEmpty(null) && GameUtil.isEmpty("") && GameUtil.isEmpty(0) && GameUtil.isEmpty(-1));
        Assert.False(GameUtil.isEmpty("0") || GameUtil.isEmpty(2));
    }
}
