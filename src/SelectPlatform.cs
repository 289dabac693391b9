/*
 * Looks up a public AndroidInterface method by name through reflection and invokes it on the
 * shared instance with one string argument.
 */
using UnityEngine;
using System.Reflection;
using System;

public class SelectPlatform : MonoBehaviour
{
    public static AndroidInterface android = new AndroidInterface();
    public static void SendMessage(string funName, string data)
    {
        Type t = typeof(AndroidInterface);
        // GetMethod matches case-sensitively, so funName must be spelled exactly like the method.
        MethodInfo m = t.GetMethod(funName);
        m.Invoke(android, new object[] { data });
    }

}
