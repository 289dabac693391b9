/*
 * The ball-toss games (J20): the character, the guidance, throws, the prize and coupon, the arrows
 * and the restart.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BallTossTests
{
    /// <summary>
    /// The script sets the environment, starts the camera, waits, reports the youhj picture as
    /// found and waits again. It ends with a newline so that tests can append more commands to it,
    /// as in Found + SwipeUp.
    /// </summary>
    private const string Found = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\ntrack youhj found\nwait 0.5\n";
    /// <summary>
    /// The finger goes down at (540, 600) and moves up in four steps to y = 1000, a rise of 400
    /// pixels. The last two numbers of each moved line, 0 and 100, equal the change in position
    /// from the line before. The trailing newline lets a wait follow directly.
    /// </summary>
    private const string SwipeUp = "touch began 540 600\ntouch moved 540 700 0 100\ntouch moved 540 800 0 100\ntouch moved 540 900 0 100\ntouch moved 540 1000 0 100\ntouch ended 540 1000\n";

    /// <summary>
    /// Resolves a path under Canvas/qiuqiuUI. For example, UI("jianbian") looks up
    /// "Canvas/qiuqiuUI/jianbian" through Engine.FindAny.
    /// </summary>
    private static GameObject UI(string path) { return Engine.FindAny("Canvas/qiuqiuUI/" + path); }

    /// <summary>
    /// Reads the alpha of the renderer's shared material colour, so 0 is fully transparent and 1 is
    /// opaque; a test uses this to tell whether the box or its lid is visible.
    /// </summary>
    private static float Alpha(string path) { return Engine.FindAny(path).GetComponent<Renderer>().sharedMaterial.color.a; }

    [Fact]
    public void J20_first_find_shows_the_character_and_the_guidance_then_the_hint()
    {
        // Every test starts with this guard and returns at once when Isolated.InParent() is true.
        // The rest of the body, and its Boot, runs only when it is false.
        if (Isolated.InParent()) return;
        Isolated.Boot();

        // The returned text holds the "sound:", "log:" and "server:" lines that the assertions
        // search for.
        string output = Isolated.Run(Found);

        // On the first find the character stands at (0, 0, 3) with its name sprite UI/qiu and its
        // lid transparent. The guidance jianbian shows while the hint weicaozl stays hidden, and
        // PlayerScore is stored.
        Assert.Equal(new Vector3(0, 0, 3), Engine.FindAny("xiaokui_game(Clone)").transform.position);
        Assert.Contains("sound: Mp3[0] on Audio", output);
        Assert.Contains("sound: Mp3[1]", output);
        Assert.Equal("UI/qiu", UI("xiaokName").GetComponent<Image>().overrideSprite.name);
        Assert.Equal(0, Alpha("xiaokui_game(Clone)/hezi/hegai"));
        Assert.True(UI("jianbian").activeSelf);
        Assert.False(UI("weicaozl").activeSelf);
        Assert.True(PlayerPrefs.HasKey("PlayerScore"));

        // Leaving the guidance hides it and brings up the hint in its place.
        Isolated.Run("exit Canvas/qiuqiuUI/jianbian");
        Assert.False(UI("jianbian").activeSelf);
        Assert.True(UI("weicaozl").activeSelf);

        // A second find after stopping and restarting the camera goes straight to the hint,
        // without the guidance. Here PlayerScore is already stored by the first find.
        Isolated.Run("send stopU3d cameraStop x\nsend gotoU3d cameraStart x\nwait 0.2\ntrack youhj found\nwait 0.5");
        Assert.True(UI("weicaozl").activeSelf);
        Assert.False(UI("jianbian").activeSelf);
    }

    [Fact]
    public void J20_a_swipe_up_hits_the_character_opens_the_box_and_shows_the_won_coupon()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(Found);

        // After 1.45 seconds the contact log line and the prize-draw POST have appeared. After
        // another 0.7 seconds (2.15 in total) the box is opaque and XK_body is hidden.
        string output = Isolated.Run(SwipeUp + "wait 1.45");
        Assert.Contains("log: 开始接触", output);
        Assert.Contains("server: POST /ar-api/arMarker/v2/arDrawPrize", output);
        Isolated.Run("wait 0.7");
        Assert.Equal(1, Alpha("xiaokui_game(Clone)/hezi"));
        Assert.False(Engine.FindAny("xiaokui_game(Clone)/XK_body").activeSelf);

        // After a further 1.5 seconds (3.65 after the swipe) the character is gone and the won
        // coupon chenggong shows with lizi.
        output = Isolated.Run("wait 1.5");
        Assert.False(Engine.FindAny("xiaokui_game(Clone)").activeSelf);
        Assert.True(UI("chenggong").activeSelf);
        Assert.True(UI("lizi").activeSelf);
        Assert.Equal("UI/chenggong", UI("chenggong").GetComponent<Image>().overrideSprite.name);
        // These texts match the default prize reply. The lost-prize test rewrites prize.json to
        // reach the other branch.
        Assert.Equal("店铺券", UI("chenggong/yhj/youhleix").GetComponent<Text>().text);
        Assert.Equal("满50减5", UI("chenggong/yhj/youshuom").GetComponent<Text>().text);
        Assert.Equal("恭喜你获得5元优惠劵！", UI("chenggong/yhj/y").GetComponent<Text>().text);
        Assert.Contains("sound: Mp3[5] on Audioeffect", output);
    }

    [Fact]
    public void J20_a_lost_prize_shows_the_failure_coupon_and_its_sound()
    {
        if (Isolated.InParent()) return;
        // prize.json is written before Boot, so the draw replies success false with every other
        // field null.
        File.WriteAllText(Path.Combine(Isolated.ServerData(), "prize.json"), "{\"_data\":{\"success\":false,\"templateName\":null,\"templateTag\":null,\"deductionAmount\":null,\"batchDesc\":null}}");
        Isolated.Boot();
        Isolated.Run(Found);

        // Four seconds covers the whole 3.65-second sequence that the previous test steps through.
        string output = Isolated.Run(SwipeUp + "wait 4");

        Assert.True(UI("shibai").activeSelf);
        Assert.False(UI("chenggong").activeSelf);
        Assert.Contains("sound: Mp3[6]", output);
    }

    [Fact]
    public void J20_a_swipe_aside_misses_a_short_one_throws_nothing_and_keys_throw()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(Found + "exit Canvas/qiuqiuUI/jianbian");

        // A 200-pixel swipe to the left, from x = 540 to 340, with no wait after it plays no throw
        // sound.
        string output = Isolated.Run("touch began 540 600\ntouch moved 440 600 -100 0\ntouch moved 340 600 -100 0\ntouch ended 340 600");
        Assert.DoesNotContain("sound: Mp3[4]", output);

        // The same swipe followed by half a second logs "left" and leaves a ball(Clone) in the
        // scene.
        output = Isolated.Run("touch began 540 600\ntouch moved 440 600 -100 0\ntouch moved 340 600 -100 0\ntouch ended 340 600\nwait 0.5");
        Assert.Contains("log: left", output);
        Assert.NotNull(Engine.FindAny("ball(Clone)"));
        // The hint is hidden by hand so the test can see it come back. After 1.2 seconds the ball
        // is gone, the hint is active again and TouchTest still reports isGame.
        UI("weicaozl").SetActive(false);
        Isolated.Run("wait 1.2");
        Assert.Null(Engine.FindAny("ball(Clone)"));
        Assert.True(UI("weicaozl").activeSelf);
        Assert.True(TouchTest.GetInstance().isGame);

        // The g key logs "up" once. A second g logs nothing until t has been pressed, after which
        // g logs "up" again.
        Assert.Contains("log: up", Isolated.Run("key g"));
        Assert.DoesNotContain("log: up", Isolated.Run("key g"));
        Isolated.Run("key t");
        Assert.Contains("log: up", Isolated.Run("key g"));
    }

    [Fact]
    public void J20_a_plain_tap_throws_nothing_when_DQxiaokui_opens_again_after_a_throw()
    {
        if (Isolated.InParent()) return;
        string assets = Path.Combine(Isolated.ServerData(), "assets.json");
        // Maps marker 101 in assets.json to DQxiaokui instead of xiaokui_game before Boot, so the
        // found picture loads that model.
        File.WriteAllText(assets, File.ReadAllText(assets).Replace("\"101\": \"xiaokui_game\"", "\"101\": \"DQxiaokui\""));
        Isolated.Boot();
        // Plays a whole round, closes the coupon with its button and waits. The DQxiaokui model is
        // then active again.
        Isolated.Run(Found + SwipeUp + "wait 4\nclick Canvas/qiuqiuUI/chenggong/button\nwait 0.5");
        Assert.True(Engine.FindAny("DQxiaokui(Clone)").activeSelf);

        // A tap that begins and ends at the same point, with no moved lines, plays no throw sound
        // and creates no ball.
        string output = Isolated.Run("touch began 540 960\ntouch ended 540 960\nwait 0.5");
        Assert.DoesNotContain("sound: Mp3[4]", output);
        Assert.Null(Engine.FindAny("ball(Clone)"));
    }

    [Fact]
    public void J20_the_arrow_of_the_side_the_character_left_by_points_at_it()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(Found);
        // The left arrow stands in the middle of the left edge, level with the character.
        UI("Arrowsleft").transform.position = new Vector3(0, 960, 0);

        // Only the fifth number of the camera command changes between the three runs: 60, then
        // -60, then 0.
        Isolated.Run("camera 0 0 0 0 60 0");
        Assert.True(UI("Arrowsleft").activeSelf);
        Assert.False(UI("Arrowsright").activeSelf || UI("Arrowsup").activeSelf || UI("Arrowsdown").activeSelf);
        // Turning Vector3.right by the arrow's rotation gives the way it points. An x of -1, to
        // three decimals, means it points straight left.
        Assert.Equal(-1, (UI("Arrowsleft").transform.rotation * Vector3.right).x, 3);
        Isolated.Run("camera 0 0 0 0 -60 0");
        Assert.True(UI("Arrowsright").activeSelf);
        Assert.False(UI("Arrowsleft").activeSelf);

        // With that number at 0, neither side arrow shows.
        Isolated.Run("camera 0 0 0 0 0 0");
        Assert.False(UI("Arrowsright").activeSelf || UI("Arrowsleft").activeSelf);
    }

    [Fact]
    public void J20_restart_closes_the_coupon_and_each_character_plays_with_its_own_art()
    {
        if (Isolated.InParent()) return;
        string assets = Path.Combine(Isolated.ServerData(), "assets.json");
        Isolated.Boot();
        Isolated.Run(Found + SwipeUp + "wait 4");
        // Each row holds the model name to load, the name sprite it should show and the sprite the
        // won coupon should use.
        foreach (string[] c in new[]
        {
            new[] { "zhima_jump", "UI/zhima", "UI/chenggongzhima" }, new[] { "huami_jump", "UI/huami", "UI/chenggonghuami" },
            new[] { "DQxiaokui", "UI/qiu", "UI/chenggong" }, new[] { "DQhuami", "UI/huami", "UI/chenggonghuami" },
            new[] { "DQzhima", "UI/zhima", "UI/chenggongzhima" },
        })
        {
            // Replaces whichever model marker 101 currently maps to, read from ModelObj's gallery
            // object, so each pass chains from the previous one. The first pass, for example,
            // replaces xiaokui_game with zhima_jump.
            File.WriteAllText(assets, File.ReadAllText(assets).Replace("\"101\": \"" + ModelObj.GetInstance().getGalleryObj().name + "\"", "\"101\": \"" + c[0] + "\""));
            // The button restarts the tracker: youhj, still in view, is found anew with no second track.
            Isolated.Run("click Canvas/qiuqiuUI/chenggong/button\nwait 0.5");
            // After the restart the coupon is closed and the name sprite and active clone belong
            // to the new model.
            Assert.False(UI("chenggong").activeSelf);
            Assert.Equal(c[1], UI("xiaokName").GetComponent<Image>().overrideSprite.name);
            Assert.True(Engine.FindAny(c[0] + "(Clone)").activeSelf);
            // A full round with that model ends on a coupon drawn with its own sprite.
            Isolated.Run(SwipeUp + "wait 4");
            Assert.Equal(c[2], UI("chenggong").GetComponent<Image>().overrideSprite.name);
        }
    }
}
