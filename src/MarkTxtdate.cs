/*
 * Shared registry of txt-file entries keyed by name; cleardata empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarkTxtdate
{
    /// <summary>
    /// Keys must be unique, because Add throws for a name that already exists.
    /// </summary>
    public Dictionary<string, MarkTxt> Name = new Dictionary<string, MarkTxt>();
    private MarkTxtdate() { }
    private static MarkTxtdate _instance = null;
    public static MarkTxtdate GetInstance()
    {
         if (_instance==null)
         {
             _instance = new MarkTxtdate();
         }
         return _instance;
    }

    public void cleardata()
   {
      Name.Clear();
    }




}
