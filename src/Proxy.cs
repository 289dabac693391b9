/*
 * Static wrappers that tag each request with its own EEvent and send it through the shared Http.
 * Calls with a JSON body use sendpos; calls without one use send with a null form, which results
 * in a GET. Each reply comes back to listeners as that EEvent through EventCenter.
 */
using LitJson;


public class Proxy 
{
	
	//上传基本数据
	public static void getMarkBasicData(string url, string json)
    {
		
		Http http = InitModel.GetInstance().getHttpObj();
        // The reply is dispatched as EEvent.getMarkBasicData.
        http.sendpos(url, EEvent.getMarkBasicData, json);
		
    }
	
    /// <summary>
    /// 获取本地版本信息
    /// </summary>
    /// <param name="URL">URL.</param>
    public static void getLoadLocalVersionData(string URL)
    {
        Http http = InitModel.GetInstance().getHttpObj();
        // A null form makes this a GET, queued behind other send calls.
        http.send(URL, EEvent.LoadLocalVersion,null);
    }

    
	/// <summary>
	///  获取最新版本信息
	/// </summary>
	/// <param name="URL">URL.</param>
	/// <param name="json">JSON.</param>
	public static void getUpdateVersio(string URL, string json)
    {
		Http http = InitModel.GetInstance().getHttpObj();
        // Listeners must subscribe to EEvent.getUpdateVersion to get the reply.
        http.sendpos(URL, EEvent.getUpdateVersion, json);
    }
    //获取assetVersion信息
	public static void getAssetBundleVersionInfo(string url, string json)
    {
		
		Http http = InitModel.GetInstance().getHttpObj();
        // The reply arrives as EEvent.getAsseData.
        http.sendpos(url, EEvent.getAsseData,json);
		
    }
	//获取适量明细图片的地址
	public static void getMarkdat(string url)
    {
		Http http = InitModel.GetInstance().getHttpObj();
        http.send(url, EEvent.getMarkdat,null);
    }

    /// <summary>
    /// 获取优惠券
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="json">JSON.</param>
	public static void getyouhui(string url, string json)
    {
        Http http = InitModel.GetInstance().getHttpObj();
        // The reply arrives as EEvent.getyouhjData.
        http.sendpos(url, EEvent.getyouhjData,json);
    }


    //打卡后求贴纸

	public static void getLoadMarkDateList(string url, string json)
    {
        Http http = InitModel.GetInstance().getHttpObj();
        // The reply arrives as EEvent.LoadMarkDateList.
        http.sendpos(url, EEvent.LoadMarkDateList,json);
    }




}
