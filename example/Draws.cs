/*
 * The red packet and slot machine draws (J21, J22): their assets. In scene PenguinRoot they need no
 * more than the shared parts: QQGameModesManage (QQpos, the SlotMachine anchor, Trials), the
 * red-packet coupon panels of openqiuqiuUIManage, AudioManage's clips and the Loading figures.
 */
using UnityEngine;
using static Assets;

public static class Draws
{
    /// <summary>Their models, prefabs, sprites and clips.</summary>
    public static void Register()
    {
        AssetBundle.Register("redpackettwo", RedPacket());
        AssetBundle.Register("SlotMachine", SlotMachine());
    }

    /// <summary>The red packet: RedpackettwoManage with its effects and packets, and the clips
    /// Succeed and Defeated whose events show the packet and the magic, hide Export and at the
    /// end call HeadpacketManage(1) (which opens the coupon and removes the packet).</summary>
    private static GameObject RedPacket()
    {
        GameObject model = null;
        Engine.Build(() =>
        {
            model = new GameObject("redpackettwo");
            RedpackettwoManage manage = model.AddComponent<RedpackettwoManage>();
            manage.MagicGust01_blue = Part(model, "MagicGust01_blue", false);
            manage.Export = Part(model, "Export", false);
            manage._Headpacket = Part(model, "Headpacket", false);
            manage._HeadpacketManage = new[] { Part(model, "HeadpacketManage0", false), Part(model, "HeadpacketManage1", false) };
            manage.defaatedfasle = new[] { Part(model, "defaatedfasle0", true), Part(model, "defaatedfasle1", true) };
            model.AddComponent<Animator>().runtimeAnimatorController = Controller(
                Clip("Succeed", 3, Event(0.3f, "MagicGust01_blueTrue"), Event(1, "Headpacket", 2), Event(2, "Particlefalse", 1), Event(3, "HeadpacketManage", 1)),
                Clip("Defeated", 3, Event(0.3f, "MagicGust01_blueTrue"), Event(1, "Headpacket", 2), Event(2, "Particlefalse", 1), Event(3, "HeadpacketManage", 1)));
        });
        return model;
    }

    /// <summary>The slot machine: SlotMachineManage with three wheels in the machine's group, the
    /// lights group, two people, the entrance particles, its five sounds and its AudioSource; clip
    /// Start starts the particles, clips true and false end with SlotMachineRedpacke.</summary>
    private static GameObject SlotMachine()
    {
        GameObject model = null;
        Engine.Build(() =>
        {
            model = new GameObject("SlotMachine");
            SlotMachineManage manage = model.AddComponent<SlotMachineManage>();
            GameObject machine = Part(model, "SlotMachine1", true);
            manage.lun1 = Part(machine, "lun1", true);
            manage.lun2 = Part(machine, "lun2", true);
            manage.lun3 = Part(machine, "lun3", true);
            manage.SlotMachine = new[] { machine, Part(model, "SlotMachine2", true) };
            manage.person = new[] { Part(model, "person1", true), Part(model, "person2", true) };
            manage.LHJ_ChuChangParticles = Part(model, "LHJ_ChuChangParticles", false);
            manage.Mp3 = Assets.Clips("SlotMachineMp3", 5);
            manage.clip = model.AddComponent<AudioSource>();
            manage.clip.playOnAwake = false;
            model.AddComponent<Animator>().runtimeAnimatorController = Controller(
                Clip("Start", 2.5f, Event(0.5f, "LHJ_ChuChangParticlesstart")),
                Clip("true", 2, Event(2, "SlotMachineRedpacke")),
                Clip("false", 2, Event(2, "SlotMachineRedpacke")));
        });
        return model;
    }

    private static GameObject Part(GameObject parent, string name, bool active)
    {
        GameObject part = new GameObject(name);
        part.transform.SetParent(parent.transform, false);
        part.SetActive(active);
        return part;
    }
}
