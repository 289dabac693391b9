/*
 * Calls a method of the Android activity that hosts the Unity player, with one string.
 */
using UnityEngine;

public class MyAndroidPlayer
{
    public static void SendMessage(string method, string data)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(method, data);
    }
}
