/*
 * The defend-the-earth game (J23): the tutorial the first time, the round straight away later, the
 * round (monsters, swipes, knife, shield, timer), game over with the prize draw and the coupon.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DefendEarthTests
{
    private const string EnterAR = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\n";
    /// <summary>
    /// Path prefix for the tutorial's panels under the canvas.
    /// </summary>
    private const string Newbie = "Canvas/BwDqgNewbie(Clone)/";

    private static GameObject Find(string path) { return Engine.FindAny(path); }
    private static string Text(string path) { return Find(path).GetComponent<Text>().text; }
    private static string Sprite(string path) { return Find(path).GetComponent<Image>().sprite.name; }

    /// <summary>The state the model's animator plays.</summary>
    private static string Playing(GameObject model)
    {
        // Reads Animator's non-public instance field named current and casts it to an
        // AnimationClip. If the field were absent, GetField would return null and the next line
        // would throw.
        FieldInfo current = typeof(Animator).GetField("current", BindingFlags.NonPublic | BindingFlags.Instance);
        return ((AnimationClip)current.GetValue(model.GetComponent<Animator>())).name;
    }

    /// <summary>After entering AR with a stored BwDqgScore (a tutorial already seen): the picture
    /// found, the round on.</summary>
    private static string StartRound()
    {
        Isolated.Boot();
        Isolated.Run(EnterAR);
        // Storing BwDqgScore after entering AR but before the find skips the tutorial. The
        // first-time test shows the key is stored only at the tutorial's end.
        PlayerPrefs.SetInt("BwDqgScore", 0);
        return Isolated.Run("track BwDqg found\nwait 1");
    }

    /// <summary>The game's music: the clip BwDqgManage plays, looping or once.</summary>
    private static string Music()
    {
        // Asserts that the music is playing, so every call also checks that it runs.
        AudioSource audio = Find("BwDqgManage").GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        return audio.clip.name + (audio.loop ? " looping" : " once");
    }

    /// <summary>The timer's three digit sprites: minutes, tens of seconds, seconds.</summary>
    private static string Clock()
    {
        string time = "Canvas/BwDqgTimeManage(Clone)/";
        // The three digit sprites are joined into one string. For example, a remaining allTime
        // that rounds to 29 shows as "029".
        return Sprite(time + "Fenmiao") + Sprite(time + "shimiao") + Sprite(time + "miao");
    }

    private static GameObject NewestMonster()
    {
        // Wolfslist can keep destroyed entries. LastOrDefault uses Unity's null check to pick the
        // newest live monster, or null when none is left.
        return BwDqgMosterPos.Wolfslist.LastOrDefault(m => m != null);
    }

    /// <summary>A finger moving over the monster's body (or a screen point).</summary>
    private static string Swipe(Vector3 screen)
    {
        // Prints the coordinates as whole numbers in the invariant culture, so the command parses
        // the same in any locale. Each move reports a fixed delta of 10, 10.
        return Isolated.Run(string.Format(CultureInfo.InvariantCulture, "touch moved {0:F0} {1:F0} 10 10", screen.x, screen.y));
    }
    private static string Swipe(GameObject monster)
    {
        // Aims at the screen point of the monster's first child, the body the swipe must cross.
        return Swipe(Camera.main.WorldToScreenPoint(monster.transform.GetChild(0).position));
    }

    [Fact]
    public void J23_first_time_the_tutorial_walks_four_steps_into_the_round()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        string output = Isolated.Run(EnterAR + "track BwDqg found\nwait 1");

        Assert.Contains("sound: BwDqgMp3[0] on BwDqgManage", output);
        Assert.False(Loading.Instance.BwDqgloading.gameObject.activeSelf);
        GameObject model = Find("BwDqgTarget/BwDqgPos/dqbwz_dh(Clone)");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), model.transform.localScale);
        Assert.Equal(Find("BwDqgPos").transform.position, model.transform.position);
        Assert.True(Find(Newbie + "BwDqgNewbieone").activeSelf);
        Assert.Equal("BwDqgMp3[1] looping", Music());

        output = Isolated.Run("click " + Newbie + "BwDqgNewbieone/twoin");
        Assert.False(Find(Newbie + "BwDqgNewbieone").activeSelf);
        Assert.True(Find(Newbie + "BwDqgNewbietwo").activeSelf);
        Assert.Equal("one", Playing(model));
        Assert.Contains("sound: BwDqgMp3[3]\nsound: BwDqgMp3[2]", output);

        // The third panel appears between 4.9 and 5.0 seconds after the click, when qxdr shows and
        // the model hides.
        Isolated.Run("wait 4.9");
        Assert.False(Find(Newbie + "BwDqgNewbiethree").activeSelf);
        Isolated.Run("wait 0.1");
        GameObject qxdr = Find("BwDqgTarget/BwdqgNewbieManage/qxdr");
        Assert.True(Find(Newbie + "BwDqgNewbiethree").activeSelf);
        Assert.False(Find(Newbie + "BwDqgNewbietwo").activeSelf);
        Assert.True(qxdr.activeSelf);
        Assert.False(model.activeSelf);

        // Clicking threeb hides qxdr and spawns energy at its position with sound 4.
        output = Isolated.Run("click " + Newbie + "BwDqgNewbiethree/threeb\nwait 0.1");
        Assert.False(qxdr.activeSelf);
        Assert.Contains("sound: BwDqgMp3[4]", output);
        Assert.Equal(qxdr.transform.position, Find("energy(Clone)").transform.position);
        Assert.False(Find(Newbie + "BwDqgNewbiethree").activeSelf);

        // One second later the fourth panel shows the model again playing three. Three seconds
        // after that the tutorial is gone, the score panel is up and BwDqgScore is finally stored.
        Isolated.Run("wait 1");
        Assert.True(Find(Newbie + "BwDqgNewbiefour").activeSelf);
        Assert.True(model.activeSelf);
        Assert.Equal("three", Playing(model));
        Assert.False(PlayerPrefs.HasKey("BwDqgScore"));

        Isolated.Run("wait 3");
        Assert.Null(Find("Canvas/BwDqgNewbie(Clone)"));
        Assert.False(model.activeSelf);
        Assert.NotNull(Find("Canvas/BwDqgScoreManage(Clone)"));
        Assert.Equal("BwDqgMp3[5] looping", Music());
        Assert.True(PlayerPrefs.HasKey("BwDqgScore"));
    }

    [Fact]
    public void J23_later_the_round_starts_at_once()
    {
        if (Isolated.InParent()) return;

        string output = StartRound();

        Assert.Null(Find("Canvas/BwDqgNewbie(Clone)"));
        // With the tutorial skipped, no model is placed under BwDqgPos, and the first tutorial
        // music never plays.
        Assert.Equal(0, Find("BwDqgPos").transform.childCount);
        Assert.Equal("BwDqgMp3[5] looping", Music());
        Assert.DoesNotContain("BwDqgMp3[1]", output);
        Assert.True(BwDqgMosterPos.isGmae && BwDqgTimeManage.isGame);
    }

    [Fact]
    public void J23_the_round_spawns_monsters_that_a_swipe_kills_and_the_shield_stops()
    {
        if (Isolated.InParent()) return;
        StartRound();
        GameObject camera = Find("ARCamera");
        // The spawn point, knife and shield are children of the AR camera. The knife's local z of
        // 3.4 is the depth the knife test later uses.
        Assert.Equal(new Vector3(0, 0, 19.5f), Find("ARCamera/BwDqgposObj(Clone)").transform.localPosition);
        Assert.Equal(new Vector3(-0.36f, 0, 3.4f), Find("ARCamera/BwDqgKnife(Clone)").transform.localPosition);
        Assert.Equal(new Vector3(0, 0, 0.59f), Find("ARCamera/BwDqgoenz(Clone)").transform.localPosition);
        Assert.NotNull(camera.GetComponent<BwDqgTouch>());
        Assert.NotNull(camera.GetComponent<BwDqgMosterPos>());
        Assert.Equal("0", Text("Canvas/BwDqgScoreManage(Clone)/CoinValue"));
        Assert.Equal("029", Clock());

        // Monsters come every one or two seconds near the spawn point and fly at the camera.
        Isolated.Run("wait 2");
        GameObject monster = NewestMonster();
        Vector3 spawn = Find("ARCamera/BwDqgposObj(Clone)").transform.position;
        // A new monster lies within -3 to 2 in x and -6 to 5 in y of the spawn point.
        Assert.InRange(monster.transform.position.x - spawn.x, -3, 2);
        Assert.InRange(monster.transform.position.y - spawn.y, -6, 5);
        float before = monster.transform.position.magnitude;
        Isolated.Run("wait 0.5");
        // In half a second it gets more than 1 unit closer to the world origin, and it faces the
        // origin: a dot product above 0.999 is within about 2.6 degrees.
        Assert.True(monster.transform.position.magnitude < before - 1);
        Assert.True(Vector3.Dot(monster.transform.forward, -monster.transform.position.normalized) > 0.999f);

        // A swipe over nothing scores nothing; over a monster it kills it and counts.
        Assert.DoesNotContain("击杀怪物", Swipe(new Vector3(5, 5, 0)));
        // The body position is saved before the kill because the monster is destroyed.
        Vector3 place = monster.transform.GetChild(0).position;
        string output = Swipe(monster) + Isolated.Run("wait 0.1");
        // Compares with Unity's null, which is true once the object is destroyed. The ones digit
        // sprite then shows 1 and the tens digit 0.
        Assert.True(monster == null);
        Assert.Equal("1", Text("Canvas/BwDqgScoreManage(Clone)/CoinValue"));
        Assert.Equal("1", Sprite("Canvas/BwDqgScoreManage(Clone)/imgCoinAone"));
        Assert.Equal("0", Sprite("Canvas/BwDqgScoreManage(Clone)/imgCoinTen"));
        Assert.Equal(1, BwDqgTouch.coinValue);
        Assert.Contains("sound: BwDqgMp3[4]", output);
        Assert.True((Find("energy(Clone)").transform.position - place).magnitude < 0.2f);

        // The knife follows the finger with its trail and slash sound; the trail hides after.
        GameObject knife = Find("ARCamera/BwDqgKnife(Clone)");
        // Three moves to (700, 960) put the knife where ScreenToWorldPoint maps that point at
        // depth 3.4, turn on its trail and play a slash sound.
        output = string.Concat(Enumerable.Range(0, 3).Select(i => Swipe(new Vector3(700, 960, 0))));
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(700, 960, 3.4f)), knife.transform.position);
        Assert.True(knife.GetComponent<TrailRenderer>().enabled);
        Assert.Contains("sound: swordSlash[0]", output);
        // The trail is still on 0.2 seconds after the touch ends and off by 0.3 seconds.
        Isolated.Run("touch ended 700 960\nwait 0.2");
        Assert.True(knife.GetComponent<TrailRenderer>().enabled);
        Isolated.Run("wait 0.1");
        Assert.False(knife.GetComponent<TrailRenderer>().enabled);

        // A monster left alone is destroyed at the shield, before it reaches the camera.
        monster = NewestMonster();
        Vector3 last = monster.transform.position;
        // Steps about 30 frames a second until the monster is destroyed. Its last position is
        // still 0.3 to 2 units from the origin, and the score has not changed.
        while (monster != null)
        {
            last = monster.transform.position;
            Isolated.Run("wait 0.0333");
        }
        Assert.InRange(last.magnitude, 0.3f, 2f);
        Assert.Equal("1", Text("Canvas/BwDqgScoreManage(Clone)/CoinValue"));
        // The clock always equals the remaining allTime rounded and padded to three digits.
        Assert.Equal(Mathf.RoundToInt(Find("Canvas/BwDqgTimeManage(Clone)").GetComponent<BwDqgTimeManage>().allTime).ToString("D3"), Clock());
    }

    [Fact]
    public void J23_at_zero_game_over_shows_the_score_then_the_won_coupon_that_closes()
    {
        if (Isolated.InParent()) return;
        StartRound();
        // One monster is killed three seconds in, so the final score is 1.
        Isolated.Run("wait 3");
        Swipe(NewestMonster());
        GameObject camera = Find("ARCamera");

        // No game over 29 seconds in, but one appears a second later, matching the 00:30 time
        // shown. It clears the monsters, the camera's children and components, and both panels.
        Isolated.Run("wait 26");
        Assert.Null(Find("Canvas/BwDqgGameover(Clone)"));
        string output = Isolated.Run("wait 1");

        Assert.All(BwDqgMosterPos.Wolfslist, m => Assert.True(m == null));
        Assert.All(new[] { "BwDqgposObj(Clone)", "BwDqgKnife(Clone)", "BwDqgoenz(Clone)" }, n => Assert.Null(camera.transform.Find(n)));
        Assert.Null(camera.GetComponent<BwDqgTouch>());
        Assert.Null(camera.GetComponent<BwDqgMosterPos>());
        Assert.Null(Find("Canvas/BwDqgScoreManage(Clone)"));
        Assert.Null(Find("Canvas/BwDqgTimeManage(Clone)"));
        Assert.Equal("1", Text("Canvas/BwDqgGameover(Clone)/NumAI"));
        Assert.Equal("00:30", Text("Canvas/BwDqgGameover(Clone)/GameTime"));
        Assert.Contains("sound: BwDqgMp3[6]", output);
        Assert.Equal("BwDqgMp3[6] once", Music());

        // Five seconds later the game-over panel is gone, the coin count is back to 0, the draw
        // has been posted and the won coupon shows.
        output = Isolated.Run("wait 5");
        Assert.Null(Find("Canvas/BwDqgGameover(Clone)"));
        Assert.Equal(0, BwDqgTouch.coinValue);
        Assert.Contains("server: POST /ar-api/arMarker/v2/arDrawPrize", output);
        string won = "Canvas/qiuqiuUI/BwDqgchenggong";
        Assert.True(Find(won).activeSelf);
        // Pairs each coupon text field with its expected value: type, amount, terms and message.
        Assert.Equal(new[] { "店铺券", "5", "满50减5", "恭喜你获得5元优惠劵！" }, new[] { "youhleix", "youhjinge", "youshuom", "y" }.Select(t => Text(won + "/yhj/" + t)));
        Assert.False(Find("Canvas/qiuqiuUI/BwDqgon").activeSelf);

        // Closing the coupon ends the round: the monster, timer and game flags are all false.
        Isolated.Run("click " + won + "/button");
        Assert.False(Find(won).activeSelf);
        Assert.False(BwDqgMosterPos.isGmae || BwDqgTimeManage.isGame || GameManage.GetInstance().isGame);
    }

    [Fact]
    public void J23_a_lost_draw_shows_the_lost_coupon()
    {
        if (Isolated.InParent()) return;
        // prize.json is written before Boot, so the draw at game over replies with a lost prize.
        File.WriteAllText(Path.Combine(Isolated.ServerData(), "prize.json"), "{\"_data\":{\"success\":false,\"templateName\":null,\"templateTag\":null,\"deductionAmount\":null,\"batchDesc\":null}}");
        StartRound();

        // 35.2 seconds covers the round and the five-second game-over screen seen in the previous
        // test, so the lost coupon is up.
        Isolated.Run("wait 35.2");

        Assert.True(Find("Canvas/qiuqiuUI/BwDqgon").activeSelf);
        Assert.False(Find("Canvas/qiuqiuUI/BwDqgchenggong").activeSelf);
        Isolated.Run("click Canvas/qiuqiuUI/BwDqgon/button");
        Assert.False(Find("Canvas/qiuqiuUI/BwDqgon").activeSelf);
        Assert.False(GameManage.GetInstance().isGame);
    }

    [Fact]
    public void J23_only_a_moving_finger_kills_and_the_score_stops_at_999()
    {
        if (Isolated.InParent()) return;
        StartRound();
        Isolated.Run("wait 3");
        GameObject monster = NewestMonster();
        Vector3 screen = Camera.main.WorldToScreenPoint(monster.transform.GetChild(0).position);

        // A touch that begins and ends on the monster without moving leaves it alive.
        Isolated.Run(string.Format(CultureInfo.InvariantCulture, "touch began {0:F0} {1:F0}\ntouch ended {0:F0} {1:F0}", screen.x, screen.y));
        Assert.True(monster != null);

        // With the score text set to 999, a kill still destroys the monster and plays sound 4, but
        // the count stays at 999.
        Find("Canvas/BwDqgScoreManage(Clone)/CoinValue").GetComponent<Text>().text = "999";
        string output = Swipe(monster);
        Assert.True(monster == null);
        Assert.Contains("sound: BwDqgMp3[4]", output);
        Assert.Equal("999", Text("Canvas/BwDqgScoreManage(Clone)/CoinValue"));
    }
}
