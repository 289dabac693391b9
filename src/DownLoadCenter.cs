/*
 * Loads asset bundles, textures, audio and mp4 files, either from persistentDataPath or from a
 * URL. LoadAsset derives a version key from the id or the name and reads the local copy only when
 * VersionModel's NewVersion and OldVersion agree for that key; otherwise it downloads. Both loader
 * coroutines add the result to the in-memory lists and pass it to CallBack. The download path also
 * writes the bytes to persistentDataPath, copies the new version into OldVersion and rewrites
 * Version.txt, so the next request for that version is read locally. The shared fields w and
 * loadStart let Update drive the Loading progress text and hide the indicators. CallBack must be
 * assigned before any load, because every path invokes it without a null check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class DownLoadCenter : MonoBehaviour
{
    /*********************************回调*********************************/
    public SetValueCallBack CallBack;

    /// <summary>
    /// type is the string the caller passed to LoadAsset. obj is an AssetBundle, Texture2D or
    /// AudioClip on success, and null on the failure paths described below.
    /// </summary>
    public delegate void SetValueCallBack(string type, Object obj);

    //已经缓存的Bundle列表
    public ArrayList _loadedBundle = new ArrayList();
    /// <summary>
    /// Each _loadedBundle entry is a one-key dictionary keyed by the name given to LoadAsset (for
    /// example "car.assetbundle"). _loadedBundleName holds the same names in the same order, so
    /// LoadAsset can test for a cached bundle with Contains.
    /// </summary>
    public ArrayList _loadedBundleName = new ArrayList();
    //已加载的音频
    ArrayList _loadeteaudio = new ArrayList();
    /// <summary>
    /// The audio, texture and video lists follow the same pattern. LoadAsset reuses only bundles
    /// from memory; these lists are filled on every load and emptied by ClearBundleCache.
    /// </summary>
    ArrayList _loadeteaudioName = new ArrayList();
    ArrayList _loadetetexture = new ArrayList();
    ArrayList _loadetetextureName = new ArrayList();
    ArrayList _loadetevideo = new ArrayList();
    ArrayList _loadetevideoName = new ArrayList();
    /// <summary>
    /// Set by each coroutine right after it creates its WWW, and cleared by Update once progress
    /// reaches its end value.
    /// </summary>
    bool loadStart = false;

    /// <summary>
    /// Every coroutine overwrites this field, so with overlapping loads Update reports only the
    /// most recently started request.
    /// </summary>
    WWW w;

    void Update()
    {
        if (loadStart)
        {
            // Example: with w.progress 0.42 and loadvide 0, LoadProgress is 0.42, and the text is
            // Mathf.RoundToInt(0.42 * loadingNumber) + "%" (42% when loadingNumber is 100).
            Loading.Instance.LoadProgress = w.progress + Loading.Instance.loadvide;
            // ModelObj's LoadAsset flag stays false on every frame of a load and turns true only
            // in the completion branch below.
            ModelObj.GetInstance().LoadAsset = false;
            Loading.Instance.loadingText.text = Mathf.RoundToInt(Loading.Instance.LoadProgress * Loading.Instance.loadingNumber) + "%";
            // Completion needs an exact value: loadvide 0 with progress 1 gives 1, and loadvide
            // 0.5 with progress 1 gives 1.5.
            if (Loading.Instance.LoadProgress == 1 || Loading.Instance.LoadProgress==1.5f)
            {            
                loadStart = false;
                Loading.Instance.loadingImage.gameObject.SetActive(false);
                Loading.Instance.loadingText.gameObject.SetActive(false);
                // Hides only the indicator matching the current TrackableName. For "beervideo"
                // nothing is hidden here; beerDemManage.beerDemoState hides beerDemoloading
                // instead.
                if (GameManage.GetInstance().TrackableName == "redpackettwo")
                {
                    Loading.Instance.redpackettwoloading.gameObject.SetActive(false);
                }
                if (GameManage.GetInstance().TrackableName == "youhj")
                {
                    Loading.Instance.zhuoQQloading.gameObject.SetActive(false);
                }
                if (GameManage.GetInstance().TrackableName == "SlotMachine")
                {//进度条消失
                    Loading.Instance.SlotMachineloading.gameObject.SetActive(false);
                }
                if (GameManage.GetInstance().TrackableName == "BwDqg")
                {
                    Loading.Instance.BwDqgloading.gameObject.SetActive(false);
                }
                if (GameManage.GetInstance().TrackableName == "beervideo")
                {
                }
                ModelObj.GetInstance().LoadAsset = true;
            }
        }
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <param name="url"></param>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <param name="isUnloadNow">加载完后立即将多余的资源缓存释放</param>
    public void LoadAsset(string url, string name, string type, string id = null, bool isUnloadNow = true)
    {
        Log.trace("路径=" + url + "资源名称=" + name + "资源类型=" + type + "id=" + id + "是否释放资源=" + isUnloadNow);

        // Cache hit: a bundle type whose name was loaded before calls CallBack synchronously with
        // the stored bundle and returns, so no coroutine starts and no progress is shown.
        if (type.IndexOf("assetbundle") > -1 && _loadedBundleName.Contains(name))
        {
            //**直接从缓存加载，不用重新再读一篇**
            for (int i = 0; i < _loadedBundle.Count; i++)
            {
                Dictionary<string, Object> data = _loadedBundle[i] as Dictionary<string, Object>;
                if (data.ContainsKey(name))
                {
                    CallBack(type, data[name] as AssetBundle); //最后返回数据结果即可  返回assetbundle
                    return;
                }
            }
        }
        // The four type tests below are separate ifs matched by substring, so a type string
        // containing more than one keyword starts more than one load.
        if (type.IndexOf("assetbundle") > -1)
        {
            string _name = name;
            if (id != null)
            {
                _name = id;
                Log.trace("模型id=" + _name);
            }
            // Split('.')[0] keeps the text before the first dot: "car.assetbundle" gives the key
            // "car".
            if (_name.IndexOf("assetbundle") > -1)
            {
                _name = _name.Split('.')[0];
                Log.trace("模型名称=" + _name);
            }

            if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))  //检测服务器上是否有这个资源
            {
                // Both values are turned into strings before comparing, so a stored 3 and "3"
                // count as equal. Example: NewVersion["car"]=5 and OldVersion["car"]=5 reads the
                // file; OldVersion 4, or no entry, downloads.
                if (VersionModel.GetInstance().OldVersion.ContainsKey(_name) && VersionModel.GetInstance().NewVersion[_name] + "" == VersionModel.GetInstance().OldVersion[_name] + "")
                {
                    Log.trace("读取本地模型");
                    // The local file path uses the id when one is given, else the full name, as
                    // LoadAssetFromWWW saves it.
                    StartCoroutine(LoadAssetFromLocal("file:///" + Application.persistentDataPath + "/" + (id != null ? id : name), type, name, id, isUnloadNow));
                }
                else
                {
                    Log.trace("读取网络模型");
                    StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
                }
            }
            else
            {
                Log.trace(name);
                Log.trace("服务器没有这个模型数据,所以读取网络模型");
                // A key missing from NewVersion is never recorded in OldVersion after download, so
                // such an item is downloaded on every request.
                StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
            }
        }

        if (type.IndexOf("mp4") > -1)
        {
            string _name = name;
            if (id != null)
            {
                _name = id;
                Log.trace("videoid=" + _name);
            }
            // For video, a name containing "mp4" is replaced by the current material name rather
            // than stripped: "promo.mp4" becomes getmaterialName().
            if (_name.IndexOf("mp4") > -1)
            {
                _name = AssetUrlModel.GetInstance().getmaterialName();
                Log.trace("video名称=" + _name);
            }

            if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))  //检测服务器上是否有这个资源
            {
                if (VersionModel.GetInstance().OldVersion.ContainsKey(_name) && VersionModel.GetInstance().NewVersion[_name] + "" == VersionModel.GetInstance().OldVersion[_name] + "")
                {
                    Log.trace("读取本地video");
                    StartCoroutine(LoadAssetFromLocal("file:///" + Application.persistentDataPath + "/" + _name + ".mp4", type, _name, id, isUnloadNow));
                }
                else
                {
                    Log.trace("读取网络video");
                    // The URL still uses the original name, but the coroutine receives the
                    // material name as its name, which becomes the saved file name.
                    StartCoroutine(LoadAssetFromWWW(url + name, type, _name, id, isUnloadNow));
                }
            }
            else
            {
                Log.trace(_name);
                Log.trace("服务器没有这个video数据,所以读取网络模型");
                StartCoroutine(LoadAssetFromWWW(url + name, type, _name, id, isUnloadNow));
            }

        }

        if (type.IndexOf("texture") > -1)
        {
            string _name = name;
            if (id != null)
            {
                _name = id;
            }
            // Only names containing "jpg" lose their extension: "bg.jpg" gives "bg", while
            // "bg.png" stays "bg.png" as the key.
            if (_name.IndexOf("jpg") > -1)
            {
                _name = _name.Split('.')[0];
                Log.trace("下载的图片名称"+_name);
            }
            if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))  //检测服务器上是否有这个资源
            {
                if (VersionModel.GetInstance().OldVersion.ContainsKey(_name) && VersionModel.GetInstance().NewVersion[_name] + "" == VersionModel.GetInstance().OldVersion[_name] + "")
                {
                    Log.trace("读取本地模型");
                    StartCoroutine(LoadAssetFromLocal("file:///" + Application.persistentDataPath + "/" + (id != null ? id : name), type, name, id, isUnloadNow));
                }
                else
                {
                    Log.trace("读取网络模型");
                    StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
                }
            }
            else
            {
                Log.trace(name);
                Log.trace("服务器没有这个模型数据,所以读取网络模型");
                StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
            }
        }

        if (type.IndexOf("audio") > -1)
        {
            string _name = name;
            Log.trace("音乐名称=" + _name);
            if (id != null)
            {
                _name = id;
                Debug.Log(id + "音乐");
            }
            // Audio keys are stripped only when the name contains "mp3", in the same way as the
            // jpg rule for textures.
            if (_name.IndexOf("mp3") > -1)
            {
                _name = _name.Split('.')[0];
                Log.trace("下载音乐名称=" + _name);
            }
            if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))  //检测服务器上是否有这个资源
            {
                if (VersionModel.GetInstance().OldVersion.ContainsKey(_name) && VersionModel.GetInstance().NewVersion[_name] + "" == VersionModel.GetInstance().OldVersion[_name] + "")
                {
                    Log.trace("读取本地模型");
                    StartCoroutine(LoadAssetFromLocal("file:///" + Application.persistentDataPath + "/" + (id != null ? id : name), type, name, id, isUnloadNow));
                }
                else
                {
                    Log.trace("读取网络模型");
                    StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
                }
            }
            else
            {
                Log.trace(name);
                Log.trace("服务器没有这个模型数据,所以读取网络模型");
                StartCoroutine(LoadAssetFromWWW(url + name, type, name, id, isUnloadNow));
            }
        }
    }
    IEnumerator LoadAssetFromLocal(string path, string type, string name, string id, bool isUnloadNow)
    {
        //如果有id 用id保存
        string _name = name;
        if (id != null)
        {
            _name = id;
        }
        Log.trace("本地获取路径:" + path);
        w = new WWW(path);
        loadStart = true;
        yield return w;
        // The success branch runs only when the request finished without an error string.
        if (w.isDone && w.error == null)
        {

            Dictionary<string, Object> _dic = new Dictionary<string, Object>();
            Object _asset = null;
            if (type.IndexOf("assetbundle") > -1)
            {
                _asset = w.assetBundle;
                _dic.Add(name, _asset);
                _loadedBundle.Add(_dic);
                _loadedBundleName.Add(name);
            }
            else if (type.IndexOf("texture") > -1)
            {
                _asset = w.texture;
                _dic.Add(name, _asset);
                _loadetetexture.Add(_dic);
                _loadetetextureName.Add(name);
            }
            else if (type == "audio")
            {
                _asset = w.audioClip;
                _dic.Add(name, _asset);
                _loadeteaudio.Add(_dic);
                _loadeteaudioName.Add(name);
            }
            else if (type == "mp4")
            {
                _asset = w.assetBundle;
                _dic.Add(name, _asset);
                _loadetevideo.Add(_dic);
                _loadetevideoName.Add(name);
            }
            else
            {
                // _asset is still null here, so the CallBack that follows delivers null.
                Log.errorTrace("资源加载类型错误:" + type);

            }
            CallBack(type, _asset);

            // Runs after CallBack, so anything the receiver kept a reference to is not counted as
            // unused. isUnloadNow defaults to true.
            if (isUnloadNow)
            {
                Resources.UnloadUnusedAssets();
            }
        }
        else
        {
            Log.errorTrace("资源加载出错:" + w.error.ToString());
            // IndexOf returns -1 when "assetbundle" is absent and 0 when the type begins with it,
            // so both cases get a null CallBack; only a type with "assetbundle" later in the
            // string gets none.
            if (type.IndexOf("assetbundle") <= 0)
            {
                CallBack(type, null);
            }

        }
    }

    IEnumerator LoadAssetFromWWW(string url, string type, string name, string id, bool isUnloadNow)
    {
        // The generic spinner and text are switched on first; the TrackableName checks then add a
        // themed indicator, and for SlotMachine, beervideo and BwDqg they hide the generic ones
        // again.
        Loading.Instance.loadingImage.gameObject.SetActive(true);
        Loading.Instance.loadingText.gameObject.SetActive(true);
        if (GameManage.GetInstance().TrackableName == "redpackettwo")
        {
            Loading.Instance.redpackettwoloading.gameObject.SetActive(true);
        }
        if (GameManage.GetInstance().TrackableName == "youhj")
        {
            Loading.Instance.zhuoQQloading.gameObject.SetActive(true);
        }
        // Update hides SlotMachineloading, BwDqgloading, redpackettwoloading and zhuoQQloading
        // when the load completes.
        if (GameManage.GetInstance().TrackableName == "SlotMachine")
        {
            Loading.Instance.loadingImage.gameObject.SetActive(false);
            Loading.Instance.loadingText.gameObject.SetActive(false);
            Loading.Instance.SlotMachineloading.gameObject.SetActive(true);
        }
        if (GameManage.GetInstance().TrackableName == "beervideo")
        {
            Loading.Instance.loadingImage.gameObject.SetActive(false);
            Loading.Instance.loadingText.gameObject.SetActive(false);
            Loading.Instance.beerDemoloading.gameObject.SetActive(true);
        }
        if (GameManage.GetInstance().TrackableName == "BwDqg")
        {
            Loading.Instance.loadingImage.gameObject.SetActive(false);
            Loading.Instance.loadingText.gameObject.SetActive(false);
            Loading.Instance.BwDqgloading.gameObject.SetActive(true);
            BwDqgManage.GetInstance().playaudio(true,0,true);
        }
        Log.trace(url);
        // w and loadStart are set before the yield, so Update shows progress from the first frame
        // of the download.
        w = new WWW(url);
        loadStart = true;
        yield return w;

        if (w.isDone && w.error == null)
        {

            Dictionary<string, Object> _dic = new Dictionary<string, Object>();
            Object _asset = null;
            if (type.IndexOf("assetbundle") > -1)
            {
                // Example: name "car.assetbundle", id null, NewVersion["car"]=5. The bundle is
                // cached, the bytes are written to persistentDataPath/car.assetbundle, and
                // OldVersion["car"] becomes 5, so the next LoadAsset for "car" reads the local
                // file.
                _asset = w.assetBundle;
                _dic.Add(name, _asset);
                _loadedBundle.Add(_dic);
                _loadedBundleName.Add(name);
                string _name = name;

                if (id != null)
                {
                    _name = id;
                }
                // w.bytes holds the raw downloaded data; it is saved as a file alongside the
                // decoded asset.
                byte[] assetByte = w.bytes;
                int length = assetByte.Length;
                CreateFile(Application.persistentDataPath + "/" + _name, assetByte, length);
                Log.trace("本地url:" + Application.persistentDataPath + "/" + _name);
                // The version key is the text before the first dot of the saved name, which
                // matches the key LoadAsset derives for bundle names.
                _name = _name.Split('.')[0];
                //存入素材的更新ID和资源包的更新ID做对比
                if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))
                {
                    // OldVersion is updated only after the file has been written, and SaveVersion
                    // persists the whole OldVersion map straight away.
                    VersionModel.GetInstance().OldVersion[_name] = VersionModel.GetInstance().NewVersion[_name];
                    SaveVersion();
                    Debug.Log(VersionModel.GetInstance().OldVersion[_name]+"存入模型版本号");
                }
            }
            else if (type.IndexOf("texture") > -1)
            {
                _asset = w.texture;
                System.Collections.Generic.Dictionary<string, UnityEngine.Object> _dict = new System.Collections.Generic.Dictionary<string, UnityEngine.Object>();
                    _dict.Add(name, _asset);
                    _loadetetexture.Add(_dict);
                    _loadetetextureName.Add(name);
                    string _name = name;
                    if (id != null)
                    {
                        _name = id;
                    }

                    byte[] assetbyte = w.bytes;
                    int length = assetbyte.Length;
                    // The texture is saved under the id, or under the name with its extension
                    // kept, at the path LoadAsset later reads it from.
                    CreateFile(Application.persistentDataPath + "/" + _name, assetbyte, length);
                    _name = _name.Split('.')[0];
                
                //存入素材的更新ID和资源包的更新ID做对比
                if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))
                {
                    VersionModel.GetInstance().OldVersion[_name] = VersionModel.GetInstance().NewVersion[_name];
                    SaveVersion();
                    Debug.Log(VersionModel.GetInstance().OldVersion[_name] + "存入音乐版本号");
                }
                
            }
            else if (type == "audio")
            {
                _asset = w.audioClip;
                System.Collections.Generic.Dictionary<string, UnityEngine.Object> _dict = new System.Collections.Generic.Dictionary<string, UnityEngine.Object>();
                _dict.Add(name, _asset);
                _loadeteaudio.Add(_dict);
                _loadeteaudioName.Add(name);
                string _name = name;
                if (id != null)
                {
                    _name = id;
                }

                byte[] assetbyte = w.bytes;
                int length = assetbyte.Length;
                CreateFile(Application.persistentDataPath + "/" + _name, assetbyte, length);
                _name = _name.Split('.')[0];
                //存入素材的更新ID和资源包的更新ID做对比
                if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))
                {
                    VersionModel.GetInstance().OldVersion[_name] = VersionModel.GetInstance().NewVersion[_name];
                    SaveVersion();
                    Debug.Log(VersionModel.GetInstance().OldVersion[_name] + "存入音乐版本号");
                }
            }
            else if (type == "mp4")
            {
                _asset = w.assetBundle;
                System.Collections.Generic.Dictionary<string, UnityEngine.Object> _dict = new System.Collections.Generic.Dictionary<string, UnityEngine.Object>();
                _dict.Add(name, _asset);
                _loadetevideo.Add(_dict);
                _loadetevideoName.Add(name);
                string _name = name;

                if (id != null)
                {
                    _name = id;
                }

                byte[] assetbyte = w.bytes;
                int length = assetbyte.Length;
                // The video is saved as (id or name) + ".mp4". With no id, name is the material
                // name, giving the file the media players open.
                CreateFile(Application.persistentDataPath + "/" + _name + ".mp4", assetbyte, length);//存视频的本地路径
                _name = _name.Split('.')[0];
                //存入素材的更新ID和资源包的更新ID做对比
                if (VersionModel.GetInstance().NewVersion.ContainsKey(_name))
                {
                    VersionModel.GetInstance().OldVersion[_name] = VersionModel.GetInstance().NewVersion[_name];
                    SaveVersion();
                    Debug.Log(VersionModel.GetInstance().OldVersion[_name] + "存入视频版本号");
                }
            }
            else
            {
                // A type outside the four branches shows the network tooltip and logs the type.
                // _asset stays null for the CallBack below.
                GameUtil.showToolTips("网络异常");
                Log.errorTrace("资源加载类型错误:" + type);

            }
            // Every success path reaches this call, including the unmatched type case with a null
            // asset.
            CallBack(type, _asset);
            if (isUnloadNow)
            {
                Resources.UnloadUnusedAssets();
            }
        }
        else
        {
            GameUtil.showToolTips("网络异常");
            Log.errorTrace("资源加载失败:" + url);
            // The same null-callback rule applies as in LoadAssetFromLocal: only a type with
            // "assetbundle" past its first character gets no CallBack.
            if (type.IndexOf("assetbundle") <= 0)
            {
                CallBack(type, null);
                Log.trace("2222");
            }
            else
            {
                Log.trace("111");
            }

        }
    }
    public void SaveVersion()
    {
        // Rewrites Version.txt with the JSON of the entire OldVersion map. It is called after each
        // recorded download, so the file always holds every version stored so far.
        CreateVersionFile(Application.persistentDataPath + "/", "Version.txt", GameUtil.JsonSerialize(VersionModel.GetInstance().OldVersion));//刚开始下载旧版资源存放
    }

    /*********************************文件的读取与保存*********************************/
    void CreateVersionFile(string path, string name, string info)
    {
        StreamWriter sw;
        // FileInfo.Delete does nothing when the file is missing, so the first save works.
        // CreateText then writes a new UTF-8 file, and WriteLine adds a trailing newline.
        FileInfo fi = new FileInfo(path + "/" + name);
        fi.Delete();
        sw = fi.CreateText();
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
        Debug.Log(path + name + "存入");
    }

    void CreateFile(string path, byte[] info, int length)
    {
        Stream sw;
        FileInfo fi = new FileInfo(path);
        fi.Delete();
        sw = fi.Create();
        // Writes the first length bytes of info, replacing any earlier file at that path. The
        // callers pass the full array length.
        sw.Write(info, 0, length); //第二个参数为0，第三个参数为流的长度  
        sw.Close();
        sw.Dispose();
        Debug.Log(path + this.name + "存入");
    }
    void CreateTextFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo fi = new FileInfo(path + "/" + name);
        fi.Delete();
        sw = fi.CreateText();
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    /*********************************文件的读取与保存*********************************/

    /// <summary>
    /// 清除资源缓存
    /// </summary>
    public void ClearBundleCache()
    {
        // The count is read once before the loop, and every stored bundle dictionary is visited.
        int numcount= _loadedBundle.Count;
        Log.trace("清理内存第一步");
        Log.trace("清理数量" + numcount);
        for (int i = 0; i < numcount; i++)
        {
           Log.trace("清理内存第二步"); 
            Dictionary<string, Object> data = _loadedBundle[i] as Dictionary<string, Object>;
            foreach (string str in data.Keys)
            {
                AssetBundle assetb = data[str] as AssetBundle; // 对象名字
                Log.trace("清理内存第三步");
                if (assetb != null)
                {
                    // Unload(false) frees the bundle's own data but keeps objects already loaded
                    // from it alive.
                    assetb.Unload(false);
                    Log.trace("清理内存第四步");
                }
            }
            Log.trace("清理内存第五步"+"数量"+ numcount);
        }
        _loadedBundle.Clear();
        _loadedBundleName.Clear();

        // Textures, audio and video are only dropped from the lists here. The UnloadUnusedAssets
        // call below frees those that nothing else still references.
        _loadetetexture.Clear();
        _loadetetextureName.Clear();

        _loadeteaudio.Clear();
        _loadeteaudioName.Clear();

        _loadetevideo.Clear();
        _loadetevideoName.Clear();

        Resources.UnloadUnusedAssets();
        // CleanCache clears Unity's own download cache. Files in persistentDataPath and
        // Version.txt are left alone, so later requests for matching versions still load from
        // disk.
        Caching.CleanCache();

        System.GC.Collect(); //回收不用的资源
        Log.trace("清理内存第六步");

    }
    /// <summary>
    /// Searches the stored bundles in load order and returns the first one stored under exactly
    /// this name (the full name given to LoadAsset). Returns null when none is found or after
    /// ClearBundleCache.
    /// </summary>
    public AssetBundle getLoadedBundle(string name)
    {
        for (int i = 0; i < _loadedBundle.Count; i++)
        {
            Dictionary<string, Object> data = _loadedBundle[i] as Dictionary<string, Object>;
            if (data.ContainsKey(name))
            {
                return data[name] as AssetBundle;
            }
        }
        return null;
    }


}
