/*
 * The video scenes (J24-J28) with their teardown when the picture is lost (J19): the video walls,
 * the beer demo, the title card and DM, each from its found picture through the model and the
 * video that the content server sends; the older wall in its own scene.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class VideoTests
{
    /// <summary>
    /// Script prefix that sends Getenvironment and cameraStart as messages and waits 0.2 seconds;
    /// each test that tracks a picture in the AR scene runs it first.
    /// </summary>
    private const string EnterAR = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\n";

    /// <summary>A tap where the object shows on the screen, and the frame that sees it.</summary>
    private static string Tap(GameObject target)
    {
        // The projection uses Camera.main's pose at call time, so a test that moves the camera
        // must do so before building the tap.
        Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
        // InvariantCulture keeps a dot as the decimal separator, for example "touch began 512.5
        // 384", whatever the machine's culture is.
        return string.Format(CultureInfo.InvariantCulture, "touch began {0} {1}\nwait 0.1\n", p.x, p.y);
    }

    /// <summary>
    /// Two vectors match when their difference is shorter than 0.0001, so float rounding in
    /// transforms doesn't fail an exact compare.
    /// </summary>
    private static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-4f; }

    /// <summary>
    /// Counts the lines starting with "android: ", which lets a test require exactly one call per
    /// tap, or none.
    /// </summary>
    private static int AndroidCalls(string output) { return output.Split('\n').Count(l => l.StartsWith("android: ")); }

    [Fact]
    public void J24_the_saoqiang_wall_shows_its_mural_plays_its_video_and_goes_when_the_picture_is_lost()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // The camera sits at (0, 0, -3) before the picture is found, and Tap projects the button
        // through this pose.
        string output = Isolated.Run(EnterAR + "camera 0 0 -3\ntrack saoqiang found\nwait 1.4");

        GameObject model = Engine.FindAny("927saoqiangTarget/shaoqiang(Clone)");
        shaoqiangManage wall = model.GetComponent<shaoqiangManage>();
        GameObject button = wall.guangxianbutton.transform.Find("button").gameObject;
        Assert.True(Near(new Vector3(0.06f, 0.06f, 0.06f), model.transform.localScale));
        Assert.True(Near(new Vector3(0, 1.2f, 0), button.transform.position));
        Assert.Contains("sound: shaoqiang on shaoqiang(Clone)", output);
        Assert.True(wall.shipinqiang.activeSelf && wall.qiangdong.activeSelf && wall.lizil.activeSelf);
        Assert.Equal("bihua", wall.shipinqiang.transform.Find("dianshiqiang/bihua").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
        Assert.Contains("video: play shicai.mp4 on ship", output);
        // A tap right after the wall appears must not reach goGoodsDetail; only after one more
        // second does the same tap make one call.
        Assert.DoesNotContain("goGoodsDetail", Isolated.Run(Tap(button)));

        output = Isolated.Run("wait 1\n" + Tap(button));
        Assert.False(wall.qiangdong.activeSelf || wall.lizil.activeSelf);
        Assert.Contains("android: goGoodsDetail(加入购物车)", output);
        Assert.Equal(1, AndroidCalls(output));

        // Losing the picture must stop the video with no error lines, destroy the model and clear
        // both isGame and ModesTrue.
        output = Isolated.Run("track saoqiang lost\nwait 0.1");
        Assert.Contains("video: stop on ship", output);
        Assert.DoesNotContain("error:", output);
        // Unity's overloaded == reports a destroyed object as null although the C# reference
        // remains, so this checks the model was destroyed.
        Assert.True(model == null);
        Assert.False(GameManage.GetInstance().isGame || GameManage.GetInstance().ModesTrue);

        // Found again, the wall plays its video anew, so the teardown leaves the picture able to
        // place a new wall.
        Assert.Contains("video: play shicai.mp4 on ship", Isolated.Run("track saoqiang found\nwait 2"));
    }

    [Fact]
    public void J24_each_wall_picture_has_its_anchor_scale_mural_and_video()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(EnterAR);
        // Each row gives the picture, the anchor object the model goes under, the mural texture
        // name (null where the model keeps its own) and the video base name.
        string[,] walls =
        {
            // picture, anchor, mural (none: the model's own), video
            { "suyuanHai", "927saoqiangHai", "bihuaHai", "Hai" }, { "suyuancoyote", "927saoqiangcoyote", "bihuacoyote", "coyote" },
            { "biaoping", "927saoqiangbiaoping", "biaoping", "Beekeeper" }, { "wuchangdami", "wuchangdami", null, "wuchangdami" },
        };
        for (int i = 0; i < walls.GetLength(0); i++)
        {
            string output = Isolated.Run("track " + walls[i, 0] + " found\nwait 2");

            GameObject model = Engine.FindAny(walls[i, 1] + "/shaoqiang(Clone)");
            // wuchangdami is the only picture whose model is scaled to 0.042; the other pictures
            // use 0.06.
            float scale = walls[i, 0] == "wuchangdami" ? 0.042f : 0.06f;
            Assert.True(Near(new Vector3(scale, scale, scale), model.transform.localScale));
            Texture mural = model.transform.Find("shipinqiang/dianshiqiang/bihua").GetComponent<Renderer>().sharedMaterial.mainTexture;
            // A missing texture maps to null, so the wuchangdami row with no mural compares equal.
            Assert.Equal(walls[i, 2], mural == null ? null : mural.name);
            Assert.Contains("video: play " + walls[i, 3] + ".mp4 on ship", output);
            // Told again while its wall shows, the picture keeps the one model under its anchor.
            Isolated.Capture(() => EventCenter.SendEvent(new Events(EEvent.Foundgoshaoqiang, null)));
            Assert.Equal(1, Engine.FindAny(walls[i, 1]).transform.childCount);
            // Each row ends by losing its picture and checking that its model is destroyed, so the
            // next row starts with no wall in place.
            Isolated.Run("track " + walls[i, 0] + " lost\nwait 0.1");
            Assert.True(model == null);
        }
    }

    [Fact]
    public void J24_a_wall_picture_whose_content_is_only_a_video_places_no_wall()
    {
        if (Isolated.InParent()) return;
        string assets = Path.Combine(Isolated.ServerData(), "assets.json");
        // Before Boot, key 102 in the server's assets.json is mapped to wuchangdami instead of
        // shaoqiang; with that content the picture only downloads its video and its anchor gets no
        // model.
        File.WriteAllText(assets, File.ReadAllText(assets).Replace("\"102\": \"shaoqiang\"", "\"102\": \"wuchangdami\""));
        Isolated.Boot();
        Isolated.Run(EnterAR + "track newvideo found\nwait 1\ntrack newvideo lost\nwait 0.1");
        string output = Isolated.Run("track wuchangdami found\nwait 2");

        Assert.Contains("server: GET /files/wuchangdami.mp4", output);
        Assert.Equal(0, Engine.FindAny("wuchangdami").transform.childCount);
    }

    [Fact]
    public void J25_the_older_wall_in_its_scene_plays_its_video_and_its_button_asks_for_the_marketing_page()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // Loads the saoqiang scene directly, without EnterAR, and gives it three seconds to start
        // its video.
        string output = Isolated.Run("scene saoqiang\nwait 3");

        Assert.Contains("video: play shicai.mp4 on saoqiangship", output);
        saoqiangManage wall = saoqiangManage.GetInstance();
        Assert.True(wall.shipinqiang[0].activeSelf && wall.zhuan[0].activeSelf && wall.guangxian[0].activeSelf && wall.leihentwo.activeSelf);
        Assert.True(wall.dianshiqiang.enabled);
        // At this point the first wall pieces, the first frame parts and leihentwo show, while
        // qiangdong and leihenone stay hidden.
        Assert.False(wall.qiangdong.activeSelf || wall.leihenone.activeSelf);
        output = Isolated.Run(Tap(wall.transform.Find("button").gameObject));
        // The button's call carries a link and a caption joined by a comma, and it must be the
        // tap's only Android call.
        Assert.Contains("android: getMarketing(http://m.shop.example/m/html/activity/yingxiao/index.html?sectionId=74&formType=0,品质不打折 生活不掉价)", output);
        Assert.Equal(1, AndroidCalls(output));
    }

    [Fact]
    public void J26_the_beer_intro_runs_into_the_big_video_whose_exit_shows_the_intro_again()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        string output = Isolated.Run(EnterAR + "track beervideo found\nwait 0.5");

        beerDemoModeMangae intro = beerDemoModeMangae.GetInstance();
        // The intro is placed under the beerDemoMode object of beerDemoModeTarget, not directly
        // under the target.
        Assert.Equal(Engine.FindAny("beerDemoModeTarget/beerDemoMode").transform, intro.transform.parent);
        Assert.Contains("sound: beerDemoMode on beerDemoMode(Clone)", output);
        Assert.True(intro.LHJ_ChuChangParticles.activeSelf && intro.luoxializi.activeSelf);
        Assert.False(intro.person[0].activeSelf || intro.videoPlane.activeSelf);

        // Two seconds on, the people and Xiaoshilizi appear and the small video starts on
        // videoPlane.
        output = Isolated.Run("wait 2");
        Assert.True(intro.person[0].activeSelf && intro.person[1].activeSelf && intro.Xiaoshilizi.activeSelf);
        Assert.Contains("video: play beerVideo.mp4 on videoPlane", output);

        // Three more seconds hand over to the big player: the big video starts, the intro is
        // destroyed and the exit button shows.
        output = Isolated.Run("wait 3");
        beerbigDemoModeMedaiPlayer big = beerbigDemoModeMedaiPlayer.GetInstance();
        Assert.Contains("video: play beerVideo.mp4 on bigVideoPlane", output);
        Assert.True(intro == null);
        Assert.True(big.videoPlane.activeSelf && beerDemManage.GetInstance().beerDemoModeexit.gameObject.activeSelf);

        // The exit restarts the tracker: the picture, still in view, shows the intro again.
        output = Isolated.Run("click Canvas/beerDemoModeexit\nwait 0.5");
        // The exit must stop the big video, hide its plane and button, and let a new intro start
        // its sound and particles.
        Assert.Contains("video: stop on bigVideoPlane", output);
        Assert.Contains("sound: beerDemoMode on beerDemoMode(Clone)", output);
        Assert.False(big.videoPlane.activeSelf || beerDemManage.GetInstance().beerDemoModeexit.gameObject.activeSelf);
        // GetInstance is asked again because the earlier intro is destroyed; the instance shown
        // now is a new one.
        Assert.True(beerDemoModeMangae.GetInstance().LHJ_ChuChangParticles.activeSelf);
    }

    [Fact]
    public void J26_lost_removes_the_intro_and_a_tap_on_the_beer_button_plays_the_big_video_at_once()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // Found and then lost, the intro leaves no child under beerDemoMode and isGame is false.
        Isolated.Run(EnterAR + "camera 0 0 -3\ntrack beervideo found\nwait 0.5\ntrack beervideo lost\nwait 0.1");
        Assert.Equal(0, Engine.FindAny("beerDemoModeTarget/beerDemoMode").transform.childCount);
        Assert.False(GameManage.GetInstance().isGame);

        Isolated.Run("track beervideo found\nwait 0.5");
        beerDemoModeMangae intro = beerDemoModeMangae.GetInstance();
        // The intro's button skips the rest of the intro: the big video plays at once, no Android
        // call is made and the intro is destroyed.
        string output = Isolated.Run(Tap(intro.transform.Find("button").gameObject));

        Assert.Contains("video: play beerVideo.mp4 on bigVideoPlane", output);
        Assert.Equal(0, AndroidCalls(output));
        Assert.True(intro == null);
    }

    [Fact]
    public void J27_the_title_card_fades_in_plays_its_video_and_is_reset_when_lost()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        string output = Isolated.Run(EnterAR + "track newvideo found\nwait 0.5");

        title_effectManage card = title_effectManage.GetInstance();
        Assert.Equal(Engine.FindAny("newvideo").transform, card.transform.parent);
        Assert.Contains("sound: title_effect on title_effect(Clone)", output);
        // Right after found, the logo sits at (0, 0.26, 0) and pian's fade is running.
        Assert.True(Near(new Vector3(0, 0.26f, 0), card.logo.transform.localPosition));
        Assert.True(card.pian.GetComponent<titleTransEffect>()._alpha > -1);

        output = Isolated.Run("wait 0.9");
        GameObject screen = newvideoMedaiPlayer.GetInstance().newvideo;
        // The card's moive object and the player's newvideo are the same object, so the kaiping
        // video plays on the card's own screen.
        Assert.Equal(card.moive, screen);
        Assert.Contains("video: play kaiping.mp4 on moive", output);
        Assert.False(card.pian.activeSelf);
        Assert.True(card.lizi.activeSelf && screen.activeSelf);
        Assert.True(Near(new Vector3(1, 0.8f, 1), card.moive.transform.localScale));
        Assert.Equal(0.5215686f, card.moive.GetComponent<Renderer>().sharedMaterial.color.r, 5);

        // One second later jueshe, qiuqiulizi and the logo fade are on and lizi is off; 0.8
        // seconds after that the logo is hidden.
        Isolated.Run("wait 1");
        Assert.True(card.jueshe[0].activeSelf && card.qiuqiulizi.activeSelf && card.logo.GetComponent<TransEffect>()._isalpha);
        Assert.False(card.lizi.activeSelf);
        Isolated.Run("wait 0.8");
        Assert.False(card.logo.activeSelf);

        // Lost must stop the video, hide the card and its screen and clear isGame, while the logo
        // and pian are made visible again and jueshe hidden, ready for the next found.
        output = Isolated.Run("track newvideo lost");
        Assert.Contains("video: stop on moive", output);
        Assert.False(card.gameObject.activeSelf || screen.activeSelf || GameManage.GetInstance().isGame);
        Assert.True(card.logo.activeSelf && card.pian.activeSelf);
        Assert.False(card.jueshe[0].activeSelf);
        Assert.Equal(new Color(1, 1, 1, 0), card.pian.GetComponent<Renderer>().material.color); // pianopen(false)

        // Found again, the same card plays again on its screen; lost once its video is over, nothing stays.
        output = Isolated.Run("track newvideo found\nwait 1.5");
        Assert.Contains("sound: title_effect on title_effect(Clone)", output);
        Assert.True(screen.activeInHierarchy);
        // After 3.5 more seconds the log has "video: end", and a lost at that point still hides
        // both the screen and the card.
        output = Isolated.Run("wait 3.5\ntrack newvideo lost");
        Assert.Contains("video: end on moive", output);
        Assert.False(screen.activeInHierarchy || card.gameObject.activeInHierarchy);
    }

    [Fact]
    public void J28_DM_hands_its_DM_over_to_the_video_and_goes_when_the_picture_is_lost()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        string output = Isolated.Run(EnterAR + "track DM_mark found\nwait 1.5");

        DMManage model = DMManage.GetInstance();
        DMvideoMedaiPlayer player = DMvideoMedaiPlayer.GetInstance();
        Assert.Equal(Engine.FindAny("DM_mark").transform, model.transform.parent);
        // The model is placed under DM_mark at (-0.01, 0, -0.28) with uniform scale 0.165.
        Assert.True(Near(new Vector3(-0.01f, 0, -0.28f), model.transform.localPosition));
        Assert.True(Near(new Vector3(0.165f, 0.165f, 0.165f), model.transform.localScale));
        Assert.Contains("sound: DM_AR on DM_AR(Clone)", output);
        Assert.Contains("video: play DM_mark.mp4 on DM", output);
        // The player is a child of the model, and after lost both are null.
        Assert.Equal(model.transform, player.transform.parent);
        Assert.True(player.UIElizi.activeSelf && player.DM.activeSelf && model.accessory[0].activeSelf);
        // The model's own DM and DX stay hidden while the player's DM shows, which is the
        // hand-over the test checks.
        Assert.False(model.DM.activeSelf || model.DX.activeSelf);

        Isolated.Run("wait 0.5");
        // Half a second later the player's particles and the model's first two accessories are
        // off.
        Assert.False(player.UIElizi.activeSelf || model.accessory[0].activeSelf || model.accessory[1].activeSelf);

        output = Isolated.Run("track DM_mark lost\nwait 0.1");
        Assert.Contains("video: stop on DM", output);
        Assert.True(model == null && player == null);
        Assert.False(GameManage.GetInstance().isGame);
    }
}
