using UnityEngine;

public class Globla
{
    public static bool isDebug = true;
    /// <summary>
    /// 语种：zh,en
    /// </summary>
    public static string Language = "zh";

    /// <summary>
    /// 场景类型：1，2，3
    /// </summary>
    public static string SceneType = "1";

    /// <summary>
    /// 当前的版本
    /// </summary>
    public static string version = "0.1";


    public static string getPlatform()
    {
        return "android";
    }
}
