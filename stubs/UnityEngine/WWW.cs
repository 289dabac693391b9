/*
 * Stand-in for the Unity engine: WWW (downloads), WWWForm and AssetBundle. Requests are real HTTP
 * through HttpClient (GET; POST of a form; POST of bytes with headers) and file:// reads. The
 * setting AR_HOSTS ("name=127.0.0.1:PORT;..." ) sends the hosts that the code names to this
 * machine. The engine waits for requests in flight before each frame. An asset bundle's bytes
 * name its main asset (UTF-8 text), a model that the host registered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm { }

    public class AssetBundle : Object
    {
        private static readonly Dictionary<string, Object> models = new Dictionary<string, Object>();

        /// <summary>The host: the model that a bundle naming it holds.</summary>
        public static void Register(string name, Object model)
        {
            if (model is GameObject go) Engine.MarkAsset(go);
            models[name] = model;
        }

        internal static AssetBundle FromBytes(byte[] bytes)
        {
            string name = Encoding.UTF8.GetString(bytes).Trim();
            Object model;
            if (!models.TryGetValue(name, out model))
            {
                Debug.LogError("The AssetBundle can't be loaded: no asset " + (name.Length > 40 ? name.Substring(0, 40) : name));
                return null;
            }
            return new AssetBundle { name = name, mainAsset = model };
        }

        public Object mainAsset { get; private set; }
        /// <summary>
        /// The argument is ignored: only this bundle is marked destroyed and its main asset stays,
        /// whereas Unity with true also destroys the objects loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string url;
        private AssetBundle _bundle;

        public WWW(string url) : this(url, null, null, false) { }
        /// <summary>
        /// The form is ignored: the body is empty and only the form content type is sent, whereas
        /// Unity posts the form's fields.
        /// </summary>
        public WWW(string url, WWWForm form) : this(url, new byte[0], new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }, true) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, true) { }

        private WWW(string url, byte[] postData, Dictionary<string, string> headers, bool post)
        {
            this.url = url;
            Task task = url.StartsWith("file://") ? Task.Run(() => ReadFile(url)) : Send(Map(url), postData, headers, post);
            Engine.pending.Add(task);
        }

        /// <summary>The URL with its host replaced as the setting AR_HOSTS says.</summary>
        internal static string Map(string url)
        {
            string hosts = Environment.GetEnvironmentVariable("AR_HOSTS");
            Uri uri;
            if (string.IsNullOrEmpty(hosts) || !Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
            foreach (string pair in hosts.Split(';'))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2 && kv[0].Trim() == uri.Host)
                {
                    string[] target = kv[1].Trim().Split(':');
                    UriBuilder b = new UriBuilder(uri) { Host = target[0], Port = int.Parse(target[1]) };
                    return b.Uri.AbsoluteUri;
                }
            }
            return url;
        }

        private void ReadFile(string fileUrl)
        {
            string path = "/" + fileUrl.Substring("file://".Length).TrimStart('/');
            if (File.Exists(path)) bytes = File.ReadAllBytes(path);
            else error = "Couldn't open file " + path;
            Done();
        }

        private async Task Send(string target, byte[] postData, Dictionary<string, string> headers, bool post)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(post ? HttpMethod.Post : HttpMethod.Get, target);
                if (post)
                {
                    request.Content = new ByteArrayContent(postData);
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (HttpRequestException e)
            {
                error = e.Message;
            }
            Done();
        }

        private void Done()
        {
            if (bytes == null) bytes = new byte[0];
            // Progress jumps straight from 0 to 1, whereas Unity reports intermediate progress
            // while downloading.
            progress = 1;
            isDone = true;
        }

        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }
        public AssetBundle assetBundle { get { return _bundle ?? (_bundle = AssetBundle.FromBytes(bytes)); } }
        /// <summary>
        /// Builds an empty texture named after the URL's file name without decoding the downloaded
        /// bytes, unlike Unity. Each read gives a new object.
        /// </summary>
        public Texture2D texture { get { return new Texture2D { name = FileName() }; } }
        /// <summary>
        /// Like texture, this is a new empty clip named after the file, not audio decoded from the
        /// bytes as in Unity.
        /// </summary>
        public AudioClip audioClip { get { return new AudioClip { name = FileName() }; } }

        private string FileName()
        {
            string path = url.Split('?')[0];
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
