/*
 * The jobs that the native app starts in scene Initialize (J1-J8), through the example host.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Boots the host in a child process, sends the native app's messages as host commands, and checks
/// the printout, the active scene, SceneCenter's history, PlayerPrefs, the model caches, and user
/// and URL state. J5 calls SceneCenter directly and runs Engine.Frame after each call so the scene
/// load has happened before its checks. J8 does not boot: it captures only what SelectPlatform
/// prints.
/// </summary>
public class NativeAppTests
{
    [Fact]
    public void J1_cameraStart_enters_AR_from_Initialize()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // The score is set beforehand so that its removal by cameraStart can be seen.
        PlayerPrefs.SetInt("BwDqgScore", 3);

        string output = Isolated.Run("send gotoU3d cameraStart x");

        Assert.Contains("scene: PenguinRoot", output);
        Assert.False(PlayerPrefs.HasKey("BwDqgScore"));
        Assert.Equal("PenguinRoot", SceneCenter.GetInstance().getCurrentSceneName());
        // Going back from PenguinRoot makes Initialize active after one frame.
        SceneCenter.GetInstance().backToLastScene(false, false);
        Engine.Frame();
        Assert.Equal("Initialize", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J2_cameraStop_returns_to_Initialize_and_AR_start_stops_the_splash()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        string output = Isolated.Run("send gotoU3d cameraStart x\nsend stopU3d cameraStop x");

        // The splashStop call and the Initialize load must both be printed after the AR scene
        // line.
        int ar = output.IndexOf("scene: PenguinRoot");
        Assert.True(ar >= 0, output);
        Assert.True(output.IndexOf("android: splashStop()", ar) > ar, output);
        Assert.True(output.IndexOf("scene: Initialize", ar) > ar, output);
        Assert.Equal("Initialize", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J3_LoadCreateType_runs_ARScenes()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        string output = Isolated.Run("scene LoadCreateType\nwait 0.1");

        Assert.Contains("scene: ARScenes", output);
        Assert.Equal("ARScenes", SceneManager.GetActiveScene().name);
        Assert.Equal("ARScenes", SceneCenter.GetInstance().getCurrentSceneName());
    }

    [Fact]
    public void J4_messgae_shows_its_text_and_quti_clears_the_caches_and_loads_kong()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // Each cache is filled first so that clearing it by quti shows up as null.
        ModelObj.GetInstance().setGalleryObj(new GameObject("model").transform);
        AudioObj.GetInstance().setBackMusicAsset(new GameObject("music").AddComponent<AudioSource>());
        TextureObj.GetInstance().settextureObj(new Texture2D());
        Isolated.Run("send gotoU3d cameraStart x\nsend stopU3d cameraStop x");

        string output = Isolated.Run("send Messagedemo messgae 再见\nshow Messagedemo/Text\nsend Messagedemo quti");

        Assert.Contains("show Messagedemo/Text: shown at (0.0, 0.0, 0.0) text \"再见\"", output);
        Assert.Null(ModelObj.GetInstance().getGalleryObj());
        Assert.Null(AudioObj.GetInstance().getBackMusicAsset());
        Assert.Null(TextureObj.GetInstance().gettextureObj());
        Assert.Contains("scene: kong", output);
    }

    [Fact]
    public void J5_scene_history_runs_directly_through_the_transition_scene_and_back()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        SceneCenter center = SceneCenter.GetInstance();

        // With both flags false, the current name becomes PenguinRoot while Initialize remains the
        // active scene after the frame.
        center.runScene("PenguinRoot", false, false);
        Engine.Frame();
        Assert.Equal("Initialize", SceneManager.GetActiveScene().name);
        Assert.Equal("PenguinRoot", center.getCurrentSceneName());

        center.runScene("kong", false, false);
        Engine.Frame();
        Assert.Equal("kong", SceneManager.GetActiveScene().name);

        // The default call passes through Initialize: kong stays current and ARScenes waits as
        // next until loadingFinish moves it to current and clears next.
        center.runScene("ARScenes");
        Engine.Frame();
        Assert.Equal("Initialize", SceneManager.GetActiveScene().name);
        Assert.Equal("kong", center.getCurrentSceneName());
        Assert.Equal("ARScenes", center.getNextSceneName());
        center.loadingFinish();
        Assert.Equal("ARScenes", center.getCurrentSceneName());
        Assert.Null(center.getNextSceneName());

        // Each back returns one entry, ARScenes to kong to PenguinRoot; a further back with
        // nothing earlier stays on PenguinRoot.
        center.backToLastScene(false, false);
        Engine.Frame();
        Assert.Equal("kong", SceneManager.GetActiveScene().name);
        center.backToLastScene(false, false);
        Engine.Frame();
        Assert.Equal("PenguinRoot", SceneManager.GetActiveScene().name);
        center.backToLastScene(false, false);
        Engine.Frame();
        Assert.Equal("PenguinRoot", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J6_user_shop_and_environment_from_the_native_app()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // The channel is 218 before any message arrives.
        Assert.Equal(218, UserModel.GetInstance().getchannel());

        // "abc" is not a number, so GetUserId prints a FormatException and the member id keeps
        // 1001.
        string output = Isolated.Run(@"
            send ReceiveMessage GetUserId 1001
            send ReceiveMessage GetShopId 7
            send ReceiveMessage GetUserId abc
            send ReceiveMessage Getenvironment test");

        Assert.Equal(1001, UserModel.GetInstance().getmemberId());
        Assert.Equal(7, UserModel.GetInstance().getShopId());
        Assert.Contains("exception: FormatException", output);
        Assert.Equal("test", UrlPath.isenvironment);
        Assert.Equal("http://203.0.113.10/ar-api/arMarker/v2/getVersion", UrlPath.UpdateVersion);

        // An unknown environment name leaves the test environment and its URLs in place.
        Isolated.Run("send ReceiveMessage Getenvironment staging");
        Assert.Equal("test", UrlPath.isenvironment);
        Assert.StartsWith("http://203.0.113.10/", UrlPath.Markjson);

        // In production, the androidMessage call prints no log line.
        output = Isolated.Run("send ReceiveMessage Getenvironment production\nsend androidMessage message hidden");
        Assert.Equal("production", UrlPath.isenvironment);
        Assert.Equal("http://api.arservice.example/ar-api/arMarker/v2/arDrawPrize", UrlPath.arDrawPrize);
        Assert.DoesNotContain("log: ", output);
    }

    [Fact]
    public void J7_toast_slides_in_with_the_text_and_out_again()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Transform tips = GameObject.Find("Canvas/ToolTips").transform;

        string output = Isolated.Run("send androidMessage message 你好");

        Assert.Contains("log: 你好", output);
        Assert.Equal("你好", tips.GetChild(0).GetComponent<Text>().text);
        // Mid-slide, x lies between -405 and 539; after 1 s the toast rests at 540, and 2.5 s
        // later it has moved off to 1485.
        Assert.InRange(tips.position.x, -405f, 539f);
        Isolated.Run("wait 1");
        Assert.Equal(new Vector3(540, 240, 0), tips.position);
        Isolated.Run("wait 2.5");
        Assert.Equal(new Vector3(1485, 240, 0), tips.position);
    }

    [Fact]
    public void J8_calls_reach_the_native_app_with_their_data()
    {
        if (Isolated.InParent()) return;

        string output = Isolated.Capture(() =>
        {
            foreach (string call in new[] { "splashStop", "addToCart", "getGoodsId", "getMarketing", "goGoodsDetail" })
            {
                // Each call is sent with its own name plus "-data", so the check below can match
                // both name and data.
                SelectPlatform.SendMessage(call, call + "-data");
            }
        });

        foreach (string call in new[] { "splashStop", "addToCart", "getGoodsId", "getMarketing", "goGoodsDetail" })
        {
            Assert.Contains("android: " + call + "(" + call + "-data)", output);
        }
        // AddToCart, which differs only in case from addToCart, throws NullReferenceException
        // instead of printing a call.
        Assert.Throws<NullReferenceException>(() => SelectPlatform.SendMessage("AddToCart", "x"));
    }
}
