/*
 * Holds the download details of one AR material and a template string, parsed from server
 * dictionaries, in one shared instance. LoadData fills it by calling initparam1 once and then
 * initDate for each material entry. LoadAsset and LoadData read it through the getters to pick a
 * download URL, a version key and what to do next. Each initDate call overwrites the values before
 * it, so readers see the last entry parsed.
 */
using System.Collections.Generic;
using LitJson;

public class AssetUrlModel
{
    private string _materialUrl;
    private string _modelUrl;
    private string _version;
    private string _materialName;
    private string _batchId;
    private int _materialType;
    private string _param1;
    #region 参数获取
    /// <summary>
    /// Private, so the only instance comes from GetInstance.
    /// </summary>
    private AssetUrlModel()
    {
    }
    private static AssetUrlModel _instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static AssetUrlModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AssetUrlModel();
        }
        return _instance;
    }
    public void initparam1(Dictionary<string, object> param1Json)
    {
        // Reset first, so a missing or empty "param1" key leaves an empty string rather than the
        // value from an earlier reply.
        _param1 = string.Empty;
        if (param1Json.ContainsKey("param1"))
        {
            if (!GameUtil.isEmpty(param1Json["param1"]))
            {
                _param1 = param1Json["param1"].ToString();
                Log.trace("模板对应的json数据" + "=" + _param1);
               
            }
        }
    }
    /*
     * 给类赋值操作
     */
    public void initDate(Dictionary<string, object> urlDateJson)
    {
        // The type, both URLs and the name are reset before parsing, so absent keys fall back to 0
        // or empty. _version is not reset and keeps its earlier value when "version" is absent or
        // empty.
        _materialType = 0;
        _modelUrl = string.Empty;
        _materialUrl = string.Empty;
        _materialName = string.Empty;

        if (urlDateJson.ContainsKey("materialUrl"))
        {
            if (!GameUtil.isEmpty(urlDateJson["materialUrl"]))
            {
                _materialUrl = urlDateJson["materialUrl"].ToString();
                Log.trace("资源下载地址" + "=" + _materialUrl);
            }
        }
        if (urlDateJson.ContainsKey("androidMaterialUrl"))
        {
            if (!GameUtil.isEmpty(urlDateJson["androidMaterialUrl"]))
            {
                // The "androidMaterialUrl" value is stored as the model URL, which getModelUrl
                // returns for the asset bundle download in LoadAsset.
                _modelUrl = urlDateJson["androidMaterialUrl"].ToString();
                Log.trace("模型下载地址" + "=" + _modelUrl);
            }
        }
        if (urlDateJson.ContainsKey("version"))
        {
            if (!GameUtil.isEmpty(urlDateJson["version"]))
            {
                _version = urlDateJson["version"].ToString();
                Log.trace("此模型的版本号" + "=" + _version);
            }
        }
        if (urlDateJson.ContainsKey("materialName"))
        {
            if (!GameUtil.isEmpty(urlDateJson["materialName"]))
            {
                _materialName = urlDateJson["materialName"].ToString();
                Log.trace("此资源的名称" + "=" + _materialName);
            }
        }
        if (urlDateJson.ContainsKey("materialType"))
        {
            if (!GameUtil.isEmpty(urlDateJson["materialType"]))
            {
                // int.Parse throws if the value's text is not an integer; for example "821" gives
                // 821, the type that LoadAsset sends down the video path.
                _materialType = int.Parse(urlDateJson["materialType"].ToString());
                Log.trace("此资源的类型" + "=" + _materialType);
            }
        }
        #endregion
    }
    #region 事件
    #region 获取参数
    public string getparam1()
    {
        return _param1;
    }
    public int getmaterialType()
    {
        return _materialType;
    }
    public string getmaterialUrl()
    {
        return _materialUrl;
    }

    public string getbatchId()
    {
        return _batchId;
    }
    public string getModelUrl()
    {
        return _modelUrl;
    }
    public string getVersion()
    {
        return _version;
    }
    public string getmaterialName()
    {
        return _materialName;
    }
    #endregion
    #region 清理参数
    /// <summary>
    /// Sets only the model URL, version and name to null; the material URL, type and param1 keep
    /// their values.
    /// </summary>
    public void cleardata()
    {
        _modelUrl = null;
        _version = null;
        _materialName = null;
    }
    #endregion
    #endregion
}
