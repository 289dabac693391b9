/*
 * Stand-in for the AR content server: a small HTTP server on 127.0.0.1 that answers from the JSON
 * files of its data folder. It answers the marker list (markers.json), the asset info for the
 * posted markerId (assets.json: marker id -> material -> its _data), the prize draw (prize.json)
 * and the app version (version.json), and serves the files of files/ by name. Files are read on
 * every request, so a change to the data shows at once. Each request prints one line.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class ArServer
{
    private readonly HttpListener listener = new HttpListener();
    public string DataFolder { get; private set; }
    public int Port { get; private set; }

    public ArServer(string dataFolder)
    {
        DataFolder = dataFolder;
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    private void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException) { return; }
            try { Answer(context); }
            catch (Exception e) { Reply(context.Response, 500, Encoding.UTF8.GetBytes(e.Message)); }
        }
    }

    private void Answer(HttpListenerContext context)
    {
        string path = context.Request.Url.AbsolutePath;
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        Console.WriteLine("server: " + context.Request.HttpMethod + " " + path);
        if (path.Contains("getMarkerList") || path.Contains("export-image-json"))
        {
            ReplyFile(context.Response, "markers.json");
        }
        else if (path.Contains("getMarkerAndTemplateAndMaterialInfo") || path.Contains("export-3dui-json"))
        {
            ReplyAsset(context.Response, body);
        }
        else if (path.Contains("arDrawPrize") || path.Contains("drawPrize"))
        {
            ReplyFile(context.Response, "prize.json");
        }
        else if (path.Contains("getVersion") || path.Contains("export-dependencies-json"))
        {
            ReplyFile(context.Response, "version.json");
        }
        else
        {
            ReplyFile(context.Response, Path.Combine("files", Path.GetFileName(path)));
        }
    }

    /// <summary>The material of the posted markerId, as {"_data": ...}; an unknown id is 404.</summary>
    private void ReplyAsset(HttpListenerResponse response, string body)
    {
        string markerId = JsonDocument.Parse(body).RootElement.GetProperty("markerId").ToString();
        using (JsonDocument assets = JsonDocument.Parse(File.ReadAllText(Path.Combine(DataFolder, "assets.json"))))
        {
            JsonElement name, material;
            if (!assets.RootElement.GetProperty("markers").TryGetProperty(markerId, out name)
                || !assets.RootElement.GetProperty("materials").TryGetProperty(name.GetString(), out material))
            {
                Reply(response, 404, Encoding.UTF8.GetBytes("{\"message\":\"no marker " + markerId + "\"}"));
                return;
            }
            Reply(response, 200, Encoding.UTF8.GetBytes("{\"_data\":" + material.GetRawText() + "}"));
        }
    }

    private void ReplyFile(HttpListenerResponse response, string name)
    {
        string file = Path.Combine(DataFolder, name);
        if (File.Exists(file)) Reply(response, 200, File.ReadAllBytes(file));
        else Reply(response, 404, Encoding.UTF8.GetBytes("not found"));
    }

    private static void Reply(HttpListenerResponse response, int status, byte[] bytes)
    {
        response.StatusCode = status;
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
        response.Close();
    }
}
