/*
 * Stand-in for the Unity engine: WWW, WWWForm and AssetBundle (downloads).
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWWForm { }

    public class AssetBundle : Object
    {
        public Object mainAsset { get; internal set; }
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class WWW
    {
        public WWW(string url) { throw new NotImplementedException("WWW"); }
        public WWW(string url, WWWForm form) { throw new NotImplementedException("WWW"); }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) { throw new NotImplementedException("WWW"); }
        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public string error { get; private set; }
        public string text { get; private set; }
        public byte[] bytes { get; private set; }
        public AssetBundle assetBundle { get; private set; }
        public Texture2D texture { get; private set; }
        public AudioClip audioClip { get; private set; }
    }
}
