/*
 * The content chain (J9, J11-J16, J18, J19): marker ids, the version check, a found picture's
 * download through the server stand-in, the pools, the HTTP queue and the prize draw.
 */
using System.Collections.Generic;
using System.IO;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ContentTests
{
    /// <summary>
    /// The same first three commands as the ball-toss Found script, without a track line, so each
    /// test picks its own picture.
    /// </summary>
    private const string EnterAR = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\n";

    [Fact]
    public void J9_entering_AR_loads_the_marker_ids_that_the_next_found_picture_uses()
    {
        if (Isolated.InParent()) return;
        string data = Isolated.ServerData();
        Isolated.Boot();

        // Entering AR and finding youhj posts getMarkerList and fetches BwDqg.txt. The marker id
        // for BwDqg becomes 117 and the found picture takes 101.
        string output = Isolated.Run(EnterAR + "track youhj found");

        Assert.Contains("server: POST /ar-api/arMarker/v2/getMarkerList", output);
        Assert.Contains("server: GET /files/BwDqg.txt", output);
        Assert.Equal(117, MarkIDTxtdate.GetInstance().GetBwDqg());
        Assert.Equal(101, UserModel.GetInstance().getmarkerId());

        // An empty marker list is served for the second entry. The find must not throw, and it
        // still posts getMarkerAndTemplateAndMaterialInfo.
        File.WriteAllText(Path.Combine(data, "markers.json"), "{\"_data\": []}");
        output = Isolated.Run("send stopU3d cameraStop x\n" + EnterAR + "track youhj found");
        Assert.DoesNotContain("exception:", output);
        Assert.Contains("server: POST /ar-api/arMarker/v2/getMarkerAndTemplateAndMaterialInfo", output);
    }

    [Fact]
    public void J11_the_version_check_reply_is_read_and_logged()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        string output = Isolated.Run(EnterAR);

        // The version-check POST appears, and the version from its reply shows up as a log line.
        Assert.Contains("server: POST /ar-api/arMarker/v2/getVersion", output);
        Assert.Contains("log: 1.0.3", output);
    }

    [Fact]
    public void J18_a_found_picture_turns_on_and_asks_for_its_content()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // Without the Getenvironment message first, finding youhj leaves the marker id at 0 and
        // isGame false.
        Isolated.Run("send gotoU3d cameraStart x\nwait 0.2\ntrack youhj found");
        Assert.Equal(0, UserModel.GetInstance().getmarkerId());
        Assert.False(GameManage.GetInstance().isGame);

        // With the environment set, the same find enables the plane's renderer and collider. It
        // also sets marker 101, the trackable name, isGame and a loading number of 100 with
        // progress 0.
        Isolated.Run("send stopU3d cameraStop x\n" + EnterAR + "track youhj found");

        GameObject plane = GameObject.Find("927youhjTarget/Plane");
        Assert.True(plane.GetComponent<MeshRenderer>().enabled);
        Assert.True(plane.GetComponent<BoxCollider>().enabled);
        Assert.Equal(101, UserModel.GetInstance().getmarkerId());
        Assert.Equal("youhj", GameManage.GetInstance().TrackableName);
        Assert.True(GameManage.GetInstance().isGame);
        Assert.Equal(100, Loading.Instance.loadingNumber);
        Assert.Equal(0, Loading.Instance.LoadProgress);
    }

    [Fact]
    public void J18_each_picture_takes_its_marker_id_from_the_txt_or_the_environment_default()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(EnterAR);
        var expected = new Dictionary<string, int[]>
        {
            // picture: txt id, test default, production default
            { "BwDqg", new[] { 117, 53, 40 } }, { "SlotMachine", new[] { 114, 49, 40 } }, { "redpackettwo", new[] { 113, 48, 39 } },
            { "youhj", new[] { 101, 24, 25 } }, { "saoqiang", new[] { 102, 25, 26 } }, { "suyuanHai", new[] { 102, 25, 26 } },
            { "suyuancoyote", new[] { 102, 25, 26 } }, { "biaoping", new[] { 102, 25, 26 } }, { "wuchangdami", new[] { 102, 25, 26 } },
            { "beervideo", new[] { 115, 51, 41 } }, { "newvideo", new[] { 105, 28, 29 } }, { "DM_mark", new[] { 110, 33, 34 } },
        };
        // Pass 0 reads the ids from the txt. Pass 1 clears them with an empty dictionary, so the
        // test defaults apply. Pass 2 switches to production and clears them again. For youhj, the
        // three passes give 101, 24 and 25.
        for (int pass = 0; pass < 3; pass++)
        {
            // Production is sent only after a camera stop and before a restart, then followed by a
            // wait, like the first entry.
            if (pass == 2) Isolated.Run("send stopU3d cameraStop x\nsend ReceiveMessage Getenvironment production\nsend gotoU3d cameraStart x\nwait 0.2");
            if (pass > 0) MarkIDTxtdate.GetInstance().initDate(new Dictionary<string, object>());
            foreach (KeyValuePair<string, int[]> picture in expected)
            {
                // These three values are reset before each find so that every picture is found
                // from the same state, whatever the previous one left behind.
                GameManage.GetInstance().isGame = false;
                QQGameModesManage.GetInstance().QQobj = null;
                ModelObj.GetInstance().LoadAsset = true;
                Isolated.Run("track " + picture.Key + " found");
                Assert.Equal(picture.Value[pass], UserModel.GetInstance().getmarkerId());
                Assert.Equal(picture.Key, GameManage.GetInstance().TrackableName);
                // Losing the picture and waiting before the next find keeps the finds apart.
                Isolated.Run("track " + picture.Key + " lost\nwait 0.5");
            }
        }
    }

    [Fact]
    public void J12_the_found_picture_downloads_its_model_then_reads_the_saved_copy_until_a_new_version()
    {
        if (Isolated.InParent()) return;
        string data = Isolated.ServerData();
        // The show command at the end reports whether the loading image is visible; here it is
        // expected to be hidden.
        string found = EnterAR + "track youhj found\nwait 0.5\nshow Canvas/Loading/loadingImage\n";

        // The three host runs share the files saved under AR_PERSISTENT_DATA_PATH. The first run
        // fetches goods id 10001, downloads the bundle and saves it with a Version.txt that
        // records version 1.
        string first = Isolated.RunHost(found);

        Assert.Contains("android: getGoodsId(10001)", first);
        Assert.Contains("server: GET /files/xiaokui_game.assetbundle", first);
        Assert.Contains("log: 模型名字=xiaokui_game", first);
        Assert.Contains("show Canvas/Loading/loadingImage: hidden", first);
        string saved = System.Environment.GetEnvironmentVariable("AR_PERSISTENT_DATA_PATH");
        Assert.Equal("xiaokui_game\n", File.ReadAllText(Path.Combine(saved, "xiaokui_game.assetbundle")));
        Assert.Equal("{\"xiaokui_game\":\"1\"}", File.ReadAllText(Path.Combine(saved, "Version.txt")).Trim());

        // The second run finds the saved copy with a matching version and reads it without a GET,
        // yet loads the same model name.
        string second = Isolated.RunHost(found);
        Assert.Contains("log: 读取本地模型", second);
        Assert.DoesNotContain("server: GET /files/xiaokui_game.assetbundle", second);
        Assert.Contains("log: 模型名字=xiaokui_game", second);

        string assets = Path.Combine(data, "assets.json");
        // Raising the version in assets.json to 2 makes the third run download again and rewrite
        // Version.txt with the new version.
        File.WriteAllText(assets, File.ReadAllText(assets).Replace("\"version\": \"1\"", "\"version\": \"2\""));
        string third = Isolated.RunHost(found);
        Assert.Contains("server: GET /files/xiaokui_game.assetbundle", third);
        Assert.Equal("{\"xiaokui_game\":\"2\"}", File.ReadAllText(Path.Combine(saved, "Version.txt")).Trim());
    }

    [Fact]
    public void J12_a_video_picture_loads_its_model_then_the_second_marker_id_and_its_video()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        List<string> assets = new List<string>();
        // Records "gallery object name/material name" each time LoadAss is raised, so the test can
        // see which model and material each load used.
        EventCenter.AddEventListener(EEvent.LoadAss, e => assets.Add(ModelObj.GetInstance().getGalleryObj().name + "/" + AssetUrlModel.GetInstance().getmaterialName()));

        // After loading, wuchangdami ends on marker id 111, unlike the 102 it takes at the find in
        // J18. It fetches goods id 27298 and saves wuchangdami.mp4.
        string output = Isolated.Run(EnterAR + "track wuchangdami found\nwait 1");

        Assert.Equal(111, UserModel.GetInstance().getmarkerId());
        Assert.Contains("android: getGoodsId(27298)", output);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "wuchangdami.mp4")));
        Assert.Equal(new[] { "shaoqiang/wuchangdami" }, assets);

        assets.Clear();
        // After losing wuchangdami, finding beervideo raises LoadAss once more, with
        // beerDemoMode/beerVideo.
        Isolated.Run("track wuchangdami lost\nwait 0.5\ntrack beervideo found\nwait 1");
        Assert.Equal(new[] { "beerDemoMode/beerVideo" }, assets);
    }

    [Fact]
    public void J13_textures_and_audio_download_and_the_bundle_cache_clears()
    {
        if (Isolated.InParent()) return;
        string data = Isolated.ServerData();
        // The files are written into the server's data before Boot so that they can be downloaded
        // by name.
        File.WriteAllText(Path.Combine(data, "files", "poster.jpg"), "jpg");
        File.WriteAllText(Path.Combine(data, "files", "bgm.mp3"), "mp3");
        Isolated.Boot();
        DownLoadCenter down = InitModel.GetInstance().getDownLoadObj();
        Isolated.Run(EnterAR);
        List<string> loaded = new List<string>();
        // Logs each finished load as "type:asset name", or "type:null" when no asset came back.
        down.CallBack = (type, asset) => loaded.Add(type + ":" + (asset == null ? "null" : asset.name));

        // Each load gets its own 0.1-second wait, so the callbacks come in call order. missing.mp3
        // has no file and yields audio:null.
        foreach (string[] load in new[] { new[] { "poster.jpg", "texture" }, new[] { "bgm.mp3", "audio" }, new[] { "missing.mp3", "audio" }, new[] { "redpackettwo.assetbundle", "assetbundle" } })
        {
            down.LoadAsset("http://ar.service.example/files/", load[0], load[1]);
            Isolated.Run("wait 0.1");
        }

        Assert.Equal(new[] { "texture:poster", "audio:bgm", "audio:null", "assetbundle:redpackettwo" }, loaded);
        // Audio that was downloaded is also saved to the persistent data path.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "bgm.mp3")));
        AssetBundle bundle = down.getLoadedBundle("redpackettwo.assetbundle");
        Assert.Equal("redpackettwo", bundle.mainAsset.name);
        // After the cache is cleared, the lookup returns null. The old reference also compares
        // equal to null, because Unity's == treats an unloaded object as null.
        down.ClearBundleCache();
        Assert.Null(down.getLoadedBundle("redpackettwo.assetbundle"));
        Assert.True(bundle == null);

        // Loaded with an id: saved under the id, and read back from there once the version matches.
        loaded.Clear();
        File.WriteAllText(Path.Combine(data, "files", "card.jpg"), "jpg");
        File.WriteAllText(Path.Combine(data, "files", "tune.mp3"), "mp3");
        foreach (string[] load in new[] { new[] { "card.jpg", "texture", "card7" }, new[] { "tune.mp3", "audio", "tune7" }, new[] { "SlotMachine.assetbundle", "assetbundle", "slot7" } })
        {
            // Setting the id's new version to "1" lets the second load of the pair find a matching
            // saved copy. The texture and audio come back named by the file the first time and by
            // the id the second; the bundle is named SlotMachine both times.
            VersionModel.GetInstance().NewVersion[load[2]] = "1";
            for (int i = 0; i < 2; i++)
            {
                down.LoadAsset("http://ar.service.example/files/", load[0], load[1], load[2]);
                Isolated.Run("wait 0.1");
                // Clearing the cache after each load keeps the second bundle load from being
                // served from memory.
                down.ClearBundleCache();
            }
        }
        Assert.Equal(new[] { "texture:card", "texture:card7", "audio:tune", "audio:tune7", "assetbundle:SlotMachine", "assetbundle:SlotMachine" }, loaded);
    }

    [Fact]
    public void J14_http_replies_arrive_as_dictionaries_or_text_and_a_failure_toasts_and_moves_on()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Http http = InitModel.GetInstance().getHttpObj();
        List<object> replies = new List<object>();
        EventCenter.AddEventListener(EEvent.getMarkdat, e => replies.Add(e.Data));
        EventCenter.AddEventListener(EEvent.getAsseData, e => replies.Add(e.Data));

        // All four requests are queued before a single wait. nothing.txt fails, so only three
        // replies reach the listeners.
        http.send("http://ar.service.example/files/youhj.txt", EEvent.getMarkdat);
        http.send("http://ar.service.example/files/youhj.xml", EEvent.getMarkdat);
        http.send("http://ar.service.example/files/nothing.txt", EEvent.getMarkdat);
        // The POST reply comes third and is read as a dictionary whose _data.param1 is "10001".
        // The XML reply arrives as plain text.
        http.sendpos("http://ar.service.example/export-3dui-json/{0}/1/3dui/ar/entry", EEvent.getAsseData, "{\"markerId\":24}");
        Isolated.Run("wait 0.1");

        Assert.Equal(3, replies.Count);
        Assert.IsType<Dictionary<string, object>>(replies[0]);
        Assert.StartsWith("<?xml", (string)replies[1]);
        Assert.Equal("10001", ((Dictionary<string, object>)((Dictionary<string, object>)replies[2])["_data"])["param1"]);
        // The failed request puts a text on the first child of Canvas/ToolTips, and the queue
        // moves on to the POST.
        Assert.Equal("网络异常", GameObject.Find("Canvas/ToolTips").transform.GetChild(0).GetComponent<Text>().text);

        // With the server stopped, a request adds no reply and logs an HTTP error line instead.
        Host.Server.Stop();
        // Capture collects what the direct send call prints, and Run adds the output of the wait
        // that follows.
        string output = Isolated.Capture(() => http.send("http://ar.service.example/files/youhj.txt", EEvent.getMarkdat)) + Isolated.Run("wait 0.1");
        Assert.Equal(3, replies.Count);
        Assert.Contains("log: 错误!Http错误代码:", output);
    }

    [Fact]
    public void J15_pools_hand_out_and_take_back_instances()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Assert.NotNull(InitModel.GetInstance().getHttpObj());
        Assert.NotNull(InitModel.GetInstance().getDownLoadObj());
        Assert.NotNull(InitModel.GetInstance().getBackMusic());
        PoolCenter pools = PoolCenter.GetInstance();
        GameObject prefab = null;
        Engine.Build(() => prefab = new GameObject("coin"));
        Engine.MarkAsset(prefab);

        // The pool preloads one coin and is limited to two. A third getObject therefore returns
        // null, and the pool then reports a Count of 3.
        pools.AddPool("prefabPool", prefab.transform, new Dictionary<string, string> { { "preloadAmount", "1" }, { "limitAmount", "2" } });
        Transform a = pools.getObject("prefabPool", "coin"), b = pools.getObject("prefabPool", "coin");
        Assert.Null(pools.getObject("prefabPool", "coin"));
        Assert.Equal(3, pools.GetSpawnPool("prefabPool").Count);
        // clearObject deactivates the instances it hands back, such as b.
        pools.clearObject("prefabPool");
        Assert.False(b.gameObject.activeSelf);
        // Passes only when the next getObject returns b: that makes the ternary yield a, which is
        // not null.
        Assert.Equal(a, pools.getObject("prefabPool", "coin") == b ? a : null);
        // clearAllPool empties the pool, and clearAllSpawnPool also removes it from poolArray.
        pools.clearAllPool("prefabPool");
        Assert.Equal(0, pools.GetSpawnPool("prefabPool").Count);
        pools.clearAllSpawnPool("prefabPool");
        Assert.Empty(pools.poolArray);
        // A limitAmount that is not a number makes AddPool throw a FormatException.
        Assert.Throws<System.FormatException>(() => pools.AddPool("HttpPool", prefab.transform, new Dictionary<string, string> { { "limitAmount", "two" } }));
    }

    [Fact]
    public void J16_the_prize_draw_posts_the_user_and_tells_the_current_game()
    {
        if (Isolated.InParent()) return;
        string data = Isolated.ServerData();
        Isolated.Boot();
        // The user id 1001 and shop id 7 are sent before entering AR, and both appear later in the
        // prize-draw JSON.
        Isolated.Run("send ReceiveMessage GetUserId 1001\nsend ReceiveMessage GetShopId 7\n" + EnterAR);
        List<EEvent> told = new List<EEvent>();
        foreach (EEvent e in new[] { EEvent.setredpackettwo, EEvent.setSlotMachine, EEvent.BwDqgCoupon })
        {
            // Each listener captures its own copy of the loop variable, so it records the event it
            // was added for.
            EEvent heard = e;
            EventCenter.AddEventListener(e, evt => told.Add(heard));
        }

        // Every game posts arDrawPrize. redpackettwo, SlotMachine and BwDqg each raise their own
        // event, while youhj raises none of the three, so told ends with exactly three entries in
        // that order.
        foreach (string game in new[] { "redpackettwo", "SlotMachine", "BwDqg", "youhj" })
        {
            GameManage.GetInstance().TrackableName = game;
            string output = Isolated.Capture(() =>
            {
                EventCenter.SendEvent(EEvent.getyouhui);
                Host.Command("wait 0.1");
            });
            Assert.Contains("server: POST /ar-api/arMarker/v2/arDrawPrize", output);
        }

        Assert.Contains("\"memberId\":1001", Gameout.GetInstance().jsondata);
        Assert.Contains("\"shopId\":7", Gameout.GetInstance().jsondata);
        Assert.Equal(new[] { EEvent.setredpackettwo, EEvent.setSlotMachine, EEvent.BwDqgCoupon }, told);
        Assert.True(Drawprozedata.GetInstance().getsuccess());
        Assert.Equal("满50减5", Drawprozedata.GetInstance().getbatchDesc());

        // A lost reply with null fields leaves success false and the deduction amount as an empty
        // string.
        File.WriteAllText(Path.Combine(data, "prize.json"), "{\"_data\":{\"success\":false,\"templateName\":null,\"templateTag\":null,\"deductionAmount\":null,\"batchDesc\":null}}");
        EventCenter.SendEvent(EEvent.getyouhui);
        Isolated.Run("wait 0.1");
        Assert.False(Drawprozedata.GetInstance().getsuccess());
        Assert.Equal("", Drawprozedata.GetInstance().getdeductionAmount());
    }

    [Fact]
    public void J19_a_lost_picture_turns_off_and_clears_the_game_state_as_the_code_has_it()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(EnterAR + "track youhj found\nwait 0.5");

        // Losing youhj disables the plane's renderer and collider, but isGame stays true.
        Isolated.Run("track youhj lost");

        GameObject plane = Engine.FindAny("927youhjTarget/Plane");
        Assert.False(plane.GetComponent<MeshRenderer>().enabled);
        Assert.False(plane.GetComponent<BoxCollider>().enabled);
        Assert.True(GameManage.GetInstance().isGame);

        // With isGame cleared by hand and LoadAsset set false after finding saoqiang, losing
        // saoqiang clears both isGame and ModesTrue.
        GameManage.GetInstance().isGame = false;
        Isolated.Run("track saoqiang found");
        ModelObj.GetInstance().LoadAsset = false;
        Isolated.Run("track saoqiang lost");
        Assert.False(GameManage.GetInstance().isGame);
        Assert.False(GameManage.GetInstance().ModesTrue);
    }
}
