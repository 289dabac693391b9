using UnityEngine;

public class UrlPath
{
    /// <summary>
    /// 标记物抓取json
    /// </summary>
    public static string Markjson = "http://ar.service.example/export-image-json?image_id={0}&format=json";
    /// <summary>
    /// 3dui url
    /// </summary>
   public static string AssetDat = "http://ar.service.example/export-3dui-json/{0}/1/3dui/ar/entry";
    /// <summary>
    /// 抽奖
    /// </summary>
    public static string arDrawPrize = "http://wxar.service.example/report/drawPrize";
    /// <summary>
    /// 是否显示
    /// </summary>
    public static string isenvironment = "http://wxar.service.example/report/environment";
   ///检查版本
    public static string UpdateVersion = "http://ar.service.example/export-dependencies-json/xx/{0}";
}
