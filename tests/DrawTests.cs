/*
 * The red packet and slot machine draws (J21, J22): a found picture draws a prize as soon as its
 * model arrives, shows the draw and then the red-packet coupon.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the red-packet and slot-machine draws with scripted host commands, then checks which
/// objects are active, which logs and sounds were printed, and where the wheels stopped. Angle
/// reads a wheel's rest angle from its rotation. Spin steps frames and adds up each wheel's signed
/// turn, so a test can check the number of full revolutions as well as the final pose. Each test
/// returns at once in the runner process and boots the host only in its child process. The
/// lost-prize test writes its server data before Boot so that the draw reads it.
/// </summary>
public class DrawTests
{
    /// <summary>
    /// Sets the environment to test and enters AR, then waits 0.2 s so the scene has loaded before
    /// any picture is tracked; each test puts it before its first track command.
    /// </summary>
    private const string EnterAR = "send ReceiveMessage Getenvironment test\nsend gotoU3d cameraStart x\nwait 0.2\n";
    /// <summary>
    /// A prize reply with success false and null prize fields; once written as prize.json, every
    /// draw in that process is a loss.
    /// </summary>
    private const string LostPrize = "{\"_data\":{\"success\":false,\"templateName\":null,\"templateTag\":null,\"deductionAmount\":null,\"batchDesc\":null}}";

    /// <summary>
    /// Prefixes the path with Canvas/qiuqiuUI/ so each check names only the panel below it.
    /// </summary>
    private static GameObject UI(string path) { return Engine.FindAny("Canvas/qiuqiuUI/" + path); }

    /// <summary>The symbol angle a wheel shows: its turn about its own X axis, 0 to 360.</summary>
    private static float Angle(GameObject wheel)
    {
        // Turning forward by the local rotation gives (0, -sin θ, cos θ) for a turn of θ about X,
        // and atan2(-y, z) returns θ; for example, θ = 60 gives (0, -0.866, 0.5) and atan2(0.866,
        // 0.5) = 60.
        Vector3 f = wheel.transform.localRotation * Vector3.forward;
        float a = Mathf.Atan2(-f.y, f.z) * Mathf.Rad2Deg;
        // Results below -0.01 wrap by 360, so -60 becomes 300; values just under zero are made
        // positive, so a rest at -0.0 reads 0 and not 360. Rounding to one decimal lets callers
        // compare angles exactly with 0, 60, 180, 240 and 300.
        return (float)System.Math.Round(a < -0.01f ? a + 360 : System.Math.Abs(a), 1);
    }

    /// <summary>Runs frames until the machine's people show ("true" or "false"), adding up how far
    /// each wheel turned; returns the turns and what was printed.</summary>
    private static float[] Spin(SlotMachineManage machine, ref string output)
    {
        GameObject[] wheels = { machine.lun1, machine.lun2, machine.lun3 };
        float[] turned = new float[3], last = new float[3];
        for (int i = 0; i < 3; i++) last[i] = Angle(wheels[i]);
        // Ends when the first person object turns active or after 400 frames of 0.0333 s (about
        // 13.3 s), so a draw that never finishes still ends the loop.
        for (int frame = 0; frame < 400 && !machine.person[0].activeSelf; frame++)
        {
            // Every wait's printout is appended, so callers can count and order the sounds played
            // during the spin.
            output += Isolated.Run("wait 0.0333");
            for (int i = 0; i < 3; i++)
            {
                float now = Angle(wheels[i]), d = now - last[i];
                // Unwraps each frame's change into (-180, 180]: going from 350 to 10 gives d =
                // -340, which counts as +20. This holds only while a wheel turns less than 180
                // degrees per frame.
                turned[i] += d > 180 ? d - 360 : d <= -180 ? d + 360 : d;
                last[i] = now;
            }
        }
        return turned;
    }

    [Fact]
    public void J21_a_won_red_packet_opens_then_shows_the_coupon_and_restart_starts_over()
    {
        // In the runner this starts the assembly again for this one test and returns, so the body
        // below runs only in that child process.
        if (Isolated.InParent()) return;
        Isolated.Boot();

        // 0.2 s after the picture is found, the draw's reply has come back and the packet model
        // has been placed.
        string output = Isolated.Run(EnterAR + "track redpackettwo found\nwait 0.2");

        Assert.Contains("log: 中奖", output);
        Assert.Contains("sound: Mp3[7]", output);
        GameObject packet = QQGameModesManage.GetInstance().QQobj;
        RedpackettwoManage manage = packet.GetComponent<RedpackettwoManage>();
        Assert.Same(QQGameModesManage.GetInstance().QQpos.transform, packet.transform.parent);
        // The packet sits under QQpos at z = 3 in world space.
        Assert.Equal(new Vector3(0, 0, 3), packet.transform.position);
        Assert.All(manage._HeadpacketManage, p => Assert.True(p.activeSelf));
        Assert.True(manage.Export.activeSelf);
        Assert.All(manage.defaatedfasle, p => Assert.True(p.activeSelf));

        // After 2 s the opened packet and its blue effect show and Export is gone, but the coupon
        // panel is not up yet.
        Isolated.Run("wait 2");
        Assert.True(manage._Headpacket.activeSelf);
        Assert.True(manage.MagicGust01_blue.activeSelf);
        Assert.False(manage.Export.activeSelf);
        Assert.False(UI("redpackettwoCg").activeSelf);

        output = Isolated.Run("wait 1\nshow Canvas/qiuqiuUI/redpackettwoCg/redpackettwoCgyhj/youhleix\nshow Canvas/qiuqiuUI/redpackettwoCg/redpackettwoCgyhj/youhjinge\nshow Canvas/qiuqiuUI/redpackettwoCg/redpackettwoCgyhj/youshuom");
        // Unity's == reports a destroyed object as null, so this proves the packet was destroyed
        // by now; the manage reference still gives access to its fields.
        Assert.True(packet == null);
        Assert.All(manage._HeadpacketManage, p => Assert.False(p.activeSelf));
        // The coupon's type, amount and description texts come from the prize reply in the server
        // data.
        Assert.Contains("youhleix: shown at (0.0, 0.0, 0.0) text \"店铺券\"", output);
        Assert.Contains("youhjinge: shown at (0.0, 0.0, 0.0) text \"5\"", output);
        Assert.Contains("youshuom: shown at (0.0, 0.0, 0.0) text \"满50减5\"", output);
        Assert.False(UI("redpackettwoon").activeSelf);

        // The button restarts the tracker: the picture still in view is found anew, with no second track.
        output = Isolated.Run("click Canvas/qiuqiuUI/redpackettwoCg/button\nwait 0.2");
        Assert.False(UI("redpackettwoCg").activeSelf);
        Assert.False(UI("redpackettwoCg/redpackettwoCgyhj/youhleix").activeSelf);
        // The POST to arDrawPrize shows that the restart made a second draw request.
        Assert.Contains("server: POST /ar-api/arMarker/v2/arDrawPrize", output);
        Assert.NotNull(QQGameModesManage.GetInstance().QQobj);
    }

    [Fact]
    public void J22_a_won_slot_machine_stops_all_wheels_on_one_symbol_then_shows_the_coupon()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();

        // With the default server data this draw is a win.
        string output = Isolated.Run(EnterAR + "track SlotMachine found\nwait 0.2");

        Assert.Contains("log: 中奖", output);
        GameObject trials = QQGameModesManage.GetInstance().Trials;
        SlotMachineManage machine = SlotMachineManage.GetInstance();
        Assert.Same(QQGameModesManage.GetInstance().SlotMachine, machine.transform.parent);
        Assert.True(trials.activeSelf);
        // The machine is placed under the SlotMachine anchor while Trials shows, and its
        // SlotMachine parts stay hidden until Trials ends.
        Assert.All(machine.SlotMachine, g => Assert.False(g.activeSelf));

        // Trials lasts between 0.8 s and 1.0 s; when it goes, the parts show and the start sound
        // plays.
        Isolated.Run("wait 0.8");
        Assert.True(trials.activeSelf);
        output = Isolated.Run("wait 0.2");
        Assert.False(trials.activeSelf);
        Assert.All(machine.SlotMachine, g => Assert.True(g.activeSelf));
        Assert.Contains("sound: SlotMachineMp3[0] on SlotMachine(Clone)", output);

        float[] turned = Spin(machine, ref output);

        // TrueRandomdish indexes this angle table, where indexes 0 and 1 both give 0; for example,
        // 3 gives 180.
        float symbol = new[] { 0f, 0, 60, 180, 240, 300 }[machine.TrueRandomdish];
        Assert.Equal(new[] { symbol, symbol, symbol }, new[] { Angle(machine.lun1), Angle(machine.lun2), Angle(machine.lun3) });
        // Each wheel turns ten full revolutions plus the symbol's angle: for symbol 180 that is
        // 3780, within 0.5.
        Assert.All(turned, t => Assert.Equal(3600 + symbol, t, 0.5f));
        Assert.True(machine.LHJ_ChuChangParticles.activeSelf);
        Assert.All(machine.person, p => Assert.True(p.activeSelf));
        // Split yields one more piece than the number of matches, so this asserts that
        // SlotMachineMp3[2] was printed exactly three times.
        Assert.Equal(3, output.Split("sound: SlotMachineMp3[2]\n").Length - 1);
        Assert.EndsWith("sound: SlotMachineMp3[3] on SlotMachine(Clone)\n", output);

        // Two seconds after the win the coupon amount is shown and the machine has been destroyed.
        output = Isolated.Run("wait 2\nshow Canvas/qiuqiuUI/redpackettwoCg/redpackettwoCgyhj/youhjinge");
        Assert.Contains("youhjinge: shown at (0.0, 0.0, 0.0) text \"5\"", output);
        Assert.True(machine == null);
    }

    [Fact]
    public void A_lost_prize_ends_either_draw_on_redpackettwoon_and_the_wheels_never_match()
    {
        if (Isolated.InParent()) return;
        // ServerData copies the server data and points AR_SERVER_DATA at the copy; the losing
        // reply must be written before Boot.
        File.WriteAllText(Path.Combine(Isolated.ServerData(), "prize.json"), LostPrize);
        Isolated.Boot();

        string output = Isolated.Run(EnterAR + "track redpackettwo found\nwait 0.2");
        Assert.Contains("log: 未中奖", output);
        Assert.Contains("sound: Mp3[8]", output);
        RedpackettwoManage packet = QQGameModesManage.GetInstance().QQobj.GetComponent<RedpackettwoManage>();
        // On a loss the defaatedfasle parts stay hidden while Export shows.
        Assert.All(packet.defaatedfasle, p => Assert.False(p.activeSelf));
        Assert.True(packet.Export.activeSelf);
        Isolated.Run("wait 3");
        Assert.True(UI("redpackettwoon").activeSelf);
        Assert.False(UI("redpackettwoCg").activeSelf);
        // The picture is lost before the panel's button is pressed, so the next found starts a new
        // draw.
        Isolated.Run("track redpackettwo lost\nclick Canvas/qiuqiuUI/redpackettwoon/button");
        Assert.False(UI("redpackettwoon").activeSelf);

        // Collects distinct FalseRandomdish values and loops until three have been seen; the
        // assertion below fails the test after ten draws.
        HashSet<int> layouts = new HashSet<int>();
        for (int draw = 0; layouts.Count < 3; draw++)
        {
            Assert.True(draw < 10, "three losing layouts in ten draws");
            output = Isolated.Run("track SlotMachine found\nwait 0.2");
            Assert.Contains("log: 未中奖", output);
            SlotMachineManage machine = SlotMachineManage.GetInstance();
            Spin(machine, ref output);
            float[] shown = { Angle(machine.lun1), Angle(machine.lun2), Angle(machine.lun3) };
            // Every losing wheel rests on one of the five symbol angles, and the three never all
            // match.
            Assert.All(shown, a => Assert.Contains(a, new[] { 0f, 60, 180, 240, 300 }));
            Assert.False(shown[0] == shown[1] && shown[1] == shown[2], string.Join(",", shown));
            Assert.EndsWith("sound: SlotMachineMp3[4] on SlotMachine(Clone)\n", output);
            layouts.Add(machine.FalseRandomdish);

            Isolated.Run("wait 2");
            Assert.True(UI("redpackettwoon").activeSelf);
            // Losing the picture and closing the panel returns to the state the next found
            // expects.
            Isolated.Run("track SlotMachine lost\nclick Canvas/qiuqiuUI/redpackettwoon/button");
        }
    }

    [Fact]
    public void J22_stopIEnumerator_stops_the_draw_and_the_wheels_not_yet_started()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        // 4.5 s after the picture is found, the wheels are mid-spin.
        Isolated.Run(EnterAR + "track SlotMachine found\nwait 4.5");
        SlotMachineManage machine = SlotMachineManage.GetInstance();

        machine.stopIEnumerator(); // as the lost handler does before it removes the machine
        // Eight seconds outlasts the rest of a normal draw, so any step that still ran would print
        // its sound.
        string output = Isolated.Run("wait 8");

        Assert.DoesNotContain("SlotMachineMp3[1]", output); // lun3 waited 1.5 s and never starts
        Assert.DoesNotContain("SlotMachineMp3[3]", output);
        // The people never show, so the draw did not finish.
        Assert.All(machine.person, p => Assert.False(p.activeSelf));
    }

    [Fact]
    public void J22_the_picture_lost_during_the_draw_stops_it_and_removes_the_machine()
    {
        if (Isolated.InParent()) return;
        Isolated.Boot();
        Isolated.Run(EnterAR);
        GameObject trials = QQGameModesManage.GetInstance().Trials;

        // Lost while Trials shows, then again while the wheels spin.
        foreach (string lostAfter in new[] { "0.5", "4.5" })
        {
            // Each pass finds the picture anew; the second pass follows the removal done by the
            // first.
            Isolated.Run("track SlotMachine found\nwait " + lostAfter);
            SlotMachineManage machine = SlotMachineManage.GetInstance();
            // The anchor still holds two children on the second pass, so the machine removed on
            // the first pass is not left beside the new one.
            Assert.Equal(2, machine.transform.parent.childCount);
            // Trials still shows at 0.5 s and has gone by 4.5 s.
            Assert.Equal(lostAfter == "0.5", trials.activeSelf);

            // Ten seconds is longer than any remaining draw step, so a step that kept running
            // would print a sound or an exception.
            string output = Isolated.Run("track SlotMachine lost\nwait 10");

            Assert.False(trials.activeSelf);
            Assert.True(machine == null);
            // Losing the picture also clears the game flag.
            Assert.False(GameManage.GetInstance().isGame);
            Assert.DoesNotContain("sound:", output);
            Assert.DoesNotContain("exception:", output); // the draw ends with its machine
            Assert.False(UI("redpackettwoCg").activeSelf);
        }
    }
}
