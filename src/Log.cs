/*
 * Both methods print through Debug.Log only while Globla.isDebug is true; errors get a prefix.
 */
using UnityEngine;
using LitJson;

public class Log
{
    public static void trace(object log)
    {
        if (Globla.isDebug)
        {
            Debug.Log(log.ToString());
        }
    }

    public static void errorTrace(object log)
    {
        if (Globla.isDebug)
        {
            Debug.Log("错误!" + log.ToString());
        }
    }

}
