/*
 * Static helpers shared by the game. They cover MiniJSON wrappers that turn objects into JSON text
 * and back into dictionaries or lists, a decoder for backslash-u escape sequences, emptiness
 * checks, a slide-in tooltip animated with iTween on a fixed Canvas path, and a fixed-width line
 * breaker. The JSON methods build on each other: JsonStringDics calls JsonDeserializeDics and
 * flattens its values to strings. None of the methods keep state; the tooltip finds its scene
 * object afresh on each call.
 */
using LitJson;
using MiniJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏工具类
/// </summary>
public class GameUtil
{
    //============================Json解析=================================

    /// <summary>
    /// 序列化Json
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    public static String JsonSerialize(object o)
    {
        return Json.Serialize(o);
    }


    /// <summary>
    /// 反序化查询
    /// </summary>
    /// <param name="Str"></param>
    /// <returns></returns>
    public static Dictionary<string, object> JsonDeserializeDics(string Str)
    {
        // The as-cast yields null whenever the top-level JSON value is not an object, such as an
        // array or a number.
        return Json.Deserialize(Str) as Dictionary<string, object>;
    }

    /// <summary>
    /// 反序化查询
    /// </summary>
    /// <param name="Str"></param>
    /// <returns></returns>
    public static Dictionary<string, string> JsonStringDics(string Str)
    {
        Dictionary<string, object> dic = JsonDeserializeDics(Str);
        // A null parse result is passed on as null, not turned into an empty dictionary.
        if (dic == null)
        {
            return null;
        }
        Dictionary<string, string> dics = new Dictionary<string, string>();
        foreach (KeyValuePair<string, object> item in dic)
        {
            // Each value becomes its ToString text by concatenation with an empty string, and a
            // null value becomes an empty string.
            dics.Add(item.Key, item.Value + "");
        }
        return dics;
    }

    /// <summary>
    /// 添加JsonString
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    public static String JsonDeserializeString(Dictionary<string, object> dic)
    {
        return Json.Serialize(dic);
    }


    /// <summary>
    /// 反序化
    /// </summary>
    /// <param name="Str"></param>
    /// <returns></returns>
    public static List<object> JsonDeserializeList(string Str)
    {
        // Like JsonDeserializeDics, this gives null unless the top-level JSON value is an array.
        return Json.Deserialize(Str) as List<object>;
    }

    //垃圾回收
    public static void GarbageCollection()
    {
        // Only writes the bytes used by Unity's Caching store to the log.
        Debug.Log("缓存使用情况：" + Caching.spaceOccupied);
    }

    /// <summary>
    /// unicon编码转String
    /// </summary>
    /// <param name="unicode"></param>
    /// <returns></returns>
    public static string UniconToString(string str)
    {
        string returnStr = string.Empty;
        if (!string.IsNullOrEmpty(str))
        {
            string[] strlist = str.Replace("\\", string.Empty).Split('u');
            try
            {
                for (int i = 1; i < strlist.Length; i++)
                {
                    //将unicode字符转为10进制整数，然后转为char中文字符  
                    returnStr += (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch (FormatException ex)
            {
                // A piece that is not valid hex replaces the whole result with the exception
                // message, including characters already decoded.
                returnStr = ex.Message;
            }

        }

        return returnStr;
    }


    /// <summary>
    /// 判断是否有空
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool isEmpty(System.Object value)
    {
        // True for null or an empty string; any other value is checked through its own Equals
        // against "".
        if (value == null || value == "" || value.Equals(""))
        {
            return true;
        }
        return false;
    }

    public static bool isEmpty(int value)
    {
        // Both 0 and -1 count as empty, so callers cannot pass either as a real value here.
        if (value == 0
            || value == -1
            || value == System.Double.NaN
            )
        {
            return true;
        }
        return false;
    }

    #region loading画面

    public static void Gameshader()
    {
    }

    //负责显示tooltip提示
    public static void showToolTips(string content)
    {
        //tooltip：生成|销毁相关
        GameObject tooltips = GameObject.Find("Canvas/ToolTips");
        if (tooltips != null)
        {
            // Stopping tweens on the panel and its first child lets a new call restart the
            // sequence instead of stacking on one still running.
            iTween.Stop(tooltips);
            iTween.Stop(tooltips.transform.GetChild(0).gameObject);
            //生成时的初始位置在屏幕外
            tooltips.transform.position = new Vector3(-300 * Screen.width / 800, Screen.height / 2 / 2 / 2, 0);
            // The first child must carry the Text component that shows the message.
            Text tooltipsText = tooltips.transform.GetChild(0).GetComponent<Text>();
            tooltipsText.text = content;
            Hashtable ht = new Hashtable();
            ht.Add("easeType",iTween.EaseType.easeOutBack);
            ht.Add("time",0.5f );
            ht.Add("x",Screen.width/2);
            ht.Add("y",Screen.height/2/2/2);
            // Three MoveTo tweens are queued: a 0.5 s slide to the centre, a second move to the
            // same point after 1.5 s, then from 2 s a 1 s slide past the right edge by the same
            // scaled 300.
            iTween.MoveTo(tooltips,ht);

            Hashtable ht2 = new Hashtable();
            ht2.Add("delay",1.5f);
            ht2.Add("x",Screen.width/2);
            ht2.Add("y",Screen.height/2/2/2);
            
            iTween.MoveTo(tooltips,ht2);


            Hashtable ht3 = new Hashtable();
            ht3.Add("easeType",iTween.EaseType.easeOutBack);
            ht3.Add("delay",2f);
            ht3.Add("time",1f);
            ht3.Add("x",Screen.width + 300 * Screen.width / 800);
            ht3.Add("y",Screen.height/2/2/2);
            iTween.MoveTo(tooltips,ht3);
        }
    }


    public static string changeLine(string text, int _length)
    {
        string newString = string.Empty;
        string tmpText = text;
        // _length must be positive, because zero throws DivideByZeroException; a text shorter than
        // _length gives count 0 and is returned unchanged.
        int count = text.Length  / _length;
        for (int i = 0; i < count; i++)
        {
            newString += tmpText.Substring(0, _length);
            // The rest is cut from the original text at the next multiple of _length, and a
            // newline is added only if text remains. For example, "abcdefg" with 3 becomes abc,
            // def, g on three lines, while "abcdef" gives two lines with no trailing newline.
            tmpText = text.Substring((i + 1) * _length);
            if (tmpText.Length > 0)
            {
                newString += "\n";
            }
        }

        if (newString != string.Empty)
        {
            newString += tmpText;
            return newString;
        }
        else
        {
            return text;
        }
    }
    #endregion // Loading画面
}
