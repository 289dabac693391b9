/*
 * Starts the download of the current material once the version step finishes, then reacts when it
 * arrives. On SteVersionFinish it reads AssetUrlModel. Material type 821 is fetched as "mp4" from
 * the material URL, and any other type as "assetbundle" from the model URL. The download center's
 * callback is set to the matching handler just before each request. The bundle handler gives the
 * main asset to ModelObj. For a few known material names it then sets loading progress, picks a
 * marker id by trackable name and environment, and sends LoadUserDateFinish so LoadData asks the
 * server again. Other materials and all videos end in a LoadAss event.
 */
using UnityEngine;

#region 加载资源
/*
 * 主要分为模型资源和版本号资源
 */
public class LoadAsset : MonoBehaviour {

    /// <summary>
    /// Taken from InitModel in Awake; every request and callback in this class goes through it.
    /// </summary>
    public DownLoadCenter _down;
    private GameObject _model;

    void Awake () {

        _down = InitModel.GetInstance().getDownLoadObj();

    }
 
    // Use this for initialization
    void Start () {
		

    }
	
    void Update () {
		
    }
    #region 事件处理
    private void OnEnable()
    {
        // Registered only while enabled, so a SteVersionFinish sent while this object is disabled
        // starts no download.
        EventCenter.AddEventListener(EEvent.SteVersionFinish, loadAsset);
    }

    private void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.SteVersionFinish, loadAsset);
    }

    private void loadAsset(Events e)
    {
        // Only the exact value 821 selects the video path. A missing type, which initDate stores
        // as 0, takes the bundle path.
        if (AssetUrlModel.GetInstance().getmaterialType() == 821)
        {
            loadvideo();
        }
        else
        {
            loadBundle();
        }
    }
    private void loadVersionBegin(Events e)
    {
        Log.trace("开始加载模型");
        loadBundle();
    }
    private void loadVersionvideo(Events e)
    {
        Log.trace("开始加载视频");
        loadvideo();
    }
    #endregion
    /*
     * 加载模型或唯远
     * 资源下载
     */
  
    private void loadBundle()
    {
        string downUrl = AssetUrlModel.GetInstance().getModelUrl();
        // The last path segment is cut at its first comma to get the bundle name. Example:
        // "a/b/cube,3" gives the last segment "cube,3" and the name "cube". The base passed to
        // LoadAsset is "a/b/", the text before the name's last occurrence.
        string[] names = downUrl.Split('/');
        string BundleName = names[names.Length - 1].Split(',')[0];//获取模型Name   

        // The callback is a single shared slot on the download center, so it is set right before
        // each request and replaced by the next one.
        _down.CallBack = creatModel;
        _down.LoadAsset(downUrl.Substring(0,downUrl.LastIndexOf(BundleName)), BundleName, "assetbundle", null,true);
      
    }

    private void loadvideo()
    {
        // Same name and base split as loadBundle, but taken from the material URL and requested
        // with the type "mp4".
        string downUrl = AssetUrlModel.GetInstance().getmaterialUrl();
        string[] names = downUrl.Split('/');
        string BundleName = names[names.Length - 1].Split(',')[0];//获取模型Name   

        _down.CallBack = creatvideo;
        _down.LoadAsset(downUrl.Substring(0,downUrl.LastIndexOf(BundleName)), BundleName, "mp4", null, true);
    }

    /*
     * 加载成功后所要进行的初始化
     */
    private void creatModel(string type, Object e)
    {
        // The downloaded object arrives typed as Object. Its mainAsset is taken as the model and
        // registered with ModelObj as the gallery object.
        AssetBundle bundle = e as AssetBundle;
        GameObject model = bundle.mainAsset as GameObject;
        Log.trace("模型名字=" + model.name);
        ModelObj.GetInstance().setGalleryObj(model.transform);
        
        // Material names are compared exactly and case-sensitively. Each known name sets the
        // loading values the same way: loadvide 0.5, LoadProgress 0.2 and loadingNumber 67.
        if(AssetUrlModel.GetInstance().getmaterialName() == "beerDemoMode")
        {
            Loading.Instance.loadvide = 0.5f;
            Loading.Instance.LoadProgress = 0.2f;
            Loading.Instance.loadingNumber = 67;

            // The marker choice here is repeated in every branch below. When the environment is
            // "production" or "test", the id read from MarkIDTxtdate for this trackable is used if
            // it is non-zero; otherwise a fixed fallback is used, which differs by environment.
            // Then LoadUserDateFinish is sent. If the environment is null or any other value, or
            // the trackable name does not match, nothing is set or sent.
            if (GameManage.GetInstance().TrackableName == "beervideo")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        // A stored id of 0 is treated as no id.
                        if (MarkIDTxtdate.GetInstance().GetBeerVideo() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerVideo());
                        }
                        else
                        {
                            // Example: in production, GetBeerVideo returning 0 stores 42, while
                            // returning 15 stores 15.
                            UserModel.GetInstance().setmarkerId(42);//beerDemoMode
                        }
                        // LoadData handles this event by posting the channel, this marker id and
                        // the member id to the asset-data endpoint, so the loading chain runs
                        // again for the new marker.
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().GetBeerVideo() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().GetBeerVideo());
                        }
                        else
                        {
                            // The test fallback differs from production's 42.
                            UserModel.GetInstance().setmarkerId(52);//beerDemoMode
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
        }
        else if (AssetUrlModel.GetInstance().getmaterialName() == "shaoqiang" )
        {
            Loading.Instance.loadvide = 0.5f;
            Loading.Instance.LoadProgress = 0.2f;
            Loading.Instance.loadingNumber = 67;

            // The "shaoqiang" material checks five trackable names, each with its own
            // MarkIDTxtdate getter and pair of fallbacks. A trackable name outside these five
            // sends nothing.
            if (GameManage.GetInstance().TrackableName == "saoqiang")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosaoqiang() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosaoqiang());
                        }
                        else
                        {
                            // For the "saoqiang" trackable the fallback is 27 in production and 26
                            // in test.
                            UserModel.GetInstance().setmarkerId(27);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosaoqiang() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosaoqiang());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(26);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
            else if (GameManage.GetInstance().TrackableName == "suyuanHai")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosuyuanHai() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosuyuanHai());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(33);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosuyuanHai() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosuyuanHai());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(31);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
            else if (GameManage.GetInstance().TrackableName == "suyuancoyote")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosuyuancoyote() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosuyuancoyote());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(32);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideosuyuancoyote() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideosuyuancoyote());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(30);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
            else if (GameManage.GetInstance().TrackableName == "biaoping")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideobiaoping() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideobiaoping());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(31);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideobiaoping() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideobiaoping());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(32);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
            else if (GameManage.GetInstance().TrackableName == "wuchangdami")
            {
                if (UrlPath.isenvironment != null)
                {
                    if (UrlPath.isenvironment == "production")//线上环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideowuchangdami() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideowuchangdami());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(35);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                    else if (UrlPath.isenvironment == "test")//测试环境
                    {
                        if (MarkIDTxtdate.GetInstance().getvideowuchangdami() != 0)
                        {
                            UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideowuchangdami());
                        }
                        else
                        {
                            UserModel.GetInstance().setmarkerId(34);//shaoqiang
                        }
                        EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                    }
                }
            }
        }
        else if (AssetUrlModel.GetInstance().getmaterialName() == "title_effect")
        {
            Loading.Instance.loadvide = 0.5f;
            Loading.Instance.LoadProgress = 0.2f;
            Loading.Instance.loadingNumber = 67;

            if (UrlPath.isenvironment != null)
            {
                if (UrlPath.isenvironment == "production")//线上环境
                {
                    if (MarkIDTxtdate.GetInstance().getvideotitle_effect() != 0)
                    {
                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideotitle_effect());
                    }
                    else
                    {
                        // The production fallback for "title_effect"; test uses 27.
                        UserModel.GetInstance().setmarkerId(28);//title_effect
                    }

                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                }
                else if (UrlPath.isenvironment == "test")//测试环境
                {
                    if (MarkIDTxtdate.GetInstance().getvideotitle_effect() != 0)
                    {
                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideotitle_effect());
                    }
                    else
                    {
                        UserModel.GetInstance().setmarkerId(27);//title_effect
                    }

                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                }
            }
        }
        else if (AssetUrlModel.GetInstance().getmaterialName() == "DM_AR")
        {
            Loading.Instance.loadvide = 0.5f;
            Loading.Instance.LoadProgress = 0.2f;
            Loading.Instance.loadingNumber = 67;

            if (UrlPath.isenvironment != null)
            {
                if (UrlPath.isenvironment == "production")//线上环境
                {
                    if (MarkIDTxtdate.GetInstance().getvideoDM_AR() != 0)
                    {
                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideoDM_AR());
                    }
                    else
                    {
                        // The production fallback for "DM_AR"; test uses 29.
                        UserModel.GetInstance().setmarkerId(30);//DM_AR
                    }
                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                }
                else if (UrlPath.isenvironment == "test")//测试环境
                {
                    if (MarkIDTxtdate.GetInstance().getvideoDM_AR() != 0)
                    {
                        UserModel.GetInstance().setmarkerId(MarkIDTxtdate.GetInstance().getvideoDM_AR());
                    }
                    else
                    {
                        UserModel.GetInstance().setmarkerId(29);//DM_AR
                    }
                    EventCenter.SendEvent(EEvent.LoadUserDateFinish);
                }
            }
        }
        else
        {
            // Any other material name skips marker selection and signals LoadAss directly.
            EventCenter.SendEvent(new Events(EEvent.LoadAss));
        }
    }


    private void creatvideo(string type, Object e)
    {
        // The downloaded video object is not used here; the handler only sends LoadAss.
        EventCenter.SendEvent(new Events(EEvent.LoadAss));
    }
}
#endregion
