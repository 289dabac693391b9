/*
 * Drives, one event at a time, the chain of server and file requests that ends in a material
 * download. Start asks for the update version. A marker id in UserModel leads to a request for
 * that marker's materials. The reply fills AssetUrlModel, sends a goods id to the platform and
 * raises loadDataFinish. That makes sure a local Version.txt exists and asks for it to be read.
 * Its contents become VersionModel.OldVersion, the server version is added to NewVersion, and
 * SteVersionFinish hands control to LoadAsset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using LitJson;



#region 加载数据
public class LoadData : MonoBehaviour
{

    public string jsondata;

    public LoadData()
    {

    }

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // Listeners are added in OnEnable, which runs before Start, so this component's own
        // handler receives this event.
        EventCenter.SendEvent(EEvent.LoadUpdateVersion);
    }

    // Update is called once per frame
    void Update()
    {
    }
    #region 事件处理
    private void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.LoadUpdateVersion, recevieUpdateVersion);
        EventCenter.AddEventListener(EEvent.getUpdateVersion, setUpdateVersion);
        EventCenter.AddEventListener(EEvent.LoadUserDateFinish, recevieMarkdataUrlMsg);
        EventCenter.AddEventListener(EEvent.getAsseData, recevieAssedataUrlMsg);
        EventCenter.AddEventListener(EEvent.loadDataFinish, LoadLocalversiondata);
        EventCenter.AddEventListener(EEvent.LoadLocalVersion, SetLocalVersion);
        EventCenter.AddEventListener(EEvent.SetLocalVersionFinish, loadVersionBegin);



    }

    private void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.LoadUpdateVersion, recevieUpdateVersion);
        EventCenter.RemoveEventListener(EEvent.getUpdateVersion, setUpdateVersion);
        EventCenter.RemoveEventListener(EEvent.LoadUserDateFinish, recevieMarkdataUrlMsg);
        EventCenter.RemoveEventListener(EEvent.getAsseData, recevieAssedataUrlMsg);
        EventCenter.RemoveEventListener(EEvent.loadDataFinish, LoadLocalversiondata);
        EventCenter.RemoveEventListener(EEvent.LoadLocalVersion, SetLocalVersion);
        EventCenter.RemoveEventListener(EEvent.SetLocalVersionFinish, loadVersionBegin);
    }
   
    /// <summary>
    /// 获取更新版本号的信息.
    /// </summary>
    /// <param name="e"></param>
    private void recevieUpdateVersion(Events e)
    {
        // An empty string, serialized, is sent as the request body for the version query.
        string jsonstr = GameUtil.JsonSerialize(string.Empty);
        Proxy.getUpdateVersio(UrlPath.UpdateVersion, jsonstr);
    }

    private void setUpdateVersion(Events e)
    {
        Debug.Log(e.Data);
        if (e.Data != null)
        {
            Dictionary<string, object> json = e.Data as Dictionary<string, object>;
            // The "_data" entry is turned into a dictionary by serializing and deserializing it.
            // Only its "iosVersion" is logged; nothing is stored.
            Dictionary<string, object> updateVersioData = GameUtil.JsonDeserializeDics(GameUtil.JsonSerialize(json["_data"]));

            Debug.Log(updateVersioData["iosVersion"]);
        }
    }
    //获取扫描的图片的信息（名称，markID）
    private void recevieMarkdataUrlMsg(Events e)
    {
        UserModelJson _um = new UserModelJson();

        // The channel is forced to 218 before each request, overriding any earlier value.
        UserModel.GetInstance().setchannel(218);

        _um.channel = UserModel.GetInstance().getchannel();
        Debug.Log("发送的markID+" + UserModel.GetInstance().getmarkerId());
        _um.markerId = UserModel.GetInstance().getmarkerId();
        _um.memberId = UserModel.GetInstance().getmemberId();
        // The body carries the channel, markerId and memberId as currently held in UserModel.
        jsondata = JsonMapper.ToJson(_um);
        Log.trace("获取资源信息给后台传的信息=" + jsondata);
        Proxy.getAssetBundleVersionInfo(UrlPath.AssetDat, jsondata);
    }


    /*
     * 获取下载的连接
     */
    private void recevieAssedataUrlMsg(Events e)
    {

        if (e.Data != null)
        {
            Dictionary<string, object> json = e.Data as Dictionary<string, object>;
            Dictionary<string, object> urlDate = GameUtil.JsonDeserializeDics(GameUtil.JsonSerialize(json["_data"]));
            // param1 is read once per reply. Each entry of "arMaterialList" then overwrites
            // AssetUrlModel and raises loadDataFinish, so after the loop the model holds the last
            // entry's values.
            AssetUrlModel.GetInstance().initparam1(urlDate);
            List<object> arMaterialLists = urlDate["arMaterialList"] as List<object>;
            foreach (object arMaterial in arMaterialLists)
            {
                Dictionary<string, object> arMaterialDic = arMaterial as Dictionary<string, object>;
                AssetUrlModel.GetInstance().initDate(arMaterialDic);


                EventCenter.SendEvent(new Events(EEvent.loadDataFinish));

            }
            // A non-empty param1 is forwarded as the goods id. Otherwise a fixed id is chosen by
            // material name, and a name not listed sends nothing.
            if(AssetUrlModel.GetInstance().getparam1() != null && AssetUrlModel.GetInstance().getparam1() != string.Empty)
            {
                SelectPlatform.SendMessage("getGoodsId", AssetUrlModel.GetInstance().getparam1());
                Debug.Log(AssetUrlModel.GetInstance().getparam1());
            }else
            {
                if (AssetUrlModel.GetInstance().getmaterialName() == "wuchangdami")
                {
                    SelectPlatform.SendMessage("getGoodsId", "27298");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "shicai")
                {
                    SelectPlatform.SendMessage("getGoodsId", "12891");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "Hai")
                {
                    SelectPlatform.SendMessage("getGoodsId", "23109");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "coyote")
                {
                    SelectPlatform.SendMessage("getGoodsId", "21101");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "olive")
                {
                    SelectPlatform.SendMessage("getGoodsId", "15057");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "oatmeal")
                {
                    SelectPlatform.SendMessage("getGoodsId", "15001");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "nut")
                {
                    SelectPlatform.SendMessage("getGoodsId", "10654");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "Beekeeper")
                {
                    SelectPlatform.SendMessage("getGoodsId", "23395");
                }
                if (AssetUrlModel.GetInstance().getmaterialName() == "water")
                {
                    SelectPlatform.SendMessage("getGoodsId", "17490");
                }
            }
        }
    }
    /*
     * 加载本地的版本号信息
     */
    private void LoadLocalversiondata(Events e)
    {
        
        // "{}" is written only when the file is created, so a first run reads an empty JSON
        // object.
        LocalCreateFile(Application.persistentDataPath + "/", "Version.txt", "{}");
      
        Proxy.getLoadLocalVersionData("file:///" + Application.persistentDataPath + "/" + "Version.txt");

    }
    /*
    *设置本地版本信息
    */
    private void SetLocalVersion(Events e)
    {
        if (e.Data != null)
        {
            // OldVersion is replaced only when data arrived.
            VersionModel.GetInstance().OldVersion = e.Data as Dictionary<string, object>;
            string oldversion = GameUtil.JsonDeserializeString(VersionModel.GetInstance().OldVersion);
            Log.trace("旧版本添加完毕=" + oldversion);
        }
        // Sent even when no data arrived, so the chain continues with OldVersion unchanged.
        EventCenter.SendEvent(new Events(EEvent.SetLocalVersionFinish));
    }

    private void loadVersionBegin(Events e)
    {
        //添加临时从服务端获取的版本号信息
        if (!VersionModel.GetInstance().NewVersion.ContainsKey(AssetUrlModel.GetInstance().getmaterialName()))
        {
            VersionModel.GetInstance().NewVersion.Add(AssetUrlModel.GetInstance().getmaterialName(), AssetUrlModel.GetInstance().getVersion());
            string newsion = GameUtil.JsonDeserializeString(VersionModel.GetInstance().NewVersion);
            Log.trace("新版本号=" + newsion);
        }
        EventCenter.SendEvent(new Events(EEvent.SteVersionFinish));
    }

    /// <summary>
    /// 创建一个文件，string path, string name, string info
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <param name="name">文件名称</param>
    /// <param name="info">写入信息</param>
    private void LocalCreateFile(string path, string name, string info = null)
    {
        StreamWriter sw;

        // Existence is checked for the fixed name Version.txt, while creation uses name. When the
        // file exists it is opened for append and closed without writing, which leaves its
        // contents unchanged.
        if (!File.Exists(path + "/" + "Version.txt"))
        {
            sw = File.CreateText(path + "/" + name);
            sw.WriteLine(info);
        }
        else
        {
            sw = File.AppendText(path + "/" + name);
        }
        //清除 
        sw.Close();
        sw.Dispose();
    }

    #endregion
}
#endregion
