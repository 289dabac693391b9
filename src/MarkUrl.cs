/*
 * Single shared holder for the URLs, id and name of one current marker, plus every loaded marker
 * keyed by id. initDate makes a marker current, and the download code reads the getters
 * afterwards. For this reason, calls for different markers must not interleave.
 */
using System.Collections.Generic;

using UnityEngine;

 
 
public class MarkUrl 
{
     /// <summary>
     /// marker对应的dat路径
     /// </summary>
    private string MarkdatUrl;  
    /// <summary>
    /// marker对应的xml路径
    /// </summary>
    private string MarxmlUrl;
    /// <summary>
    /// MarkerId
    /// </summary>
    private string MarkerId;
    /// <summary>
    /// MarkerName
    /// </summary>
    private string MarkerName;
    /// <summary>
    /// marker对应的Txt路径
    /// </summary>
    private string MarkerTxtUrl;
    /// <summary>
    /// 唯一标示符 key=MarkId
    /// </summary>
    public Dictionary<int, MarkModel> MarkList = new Dictionary<int, MarkModel>();

    private MarkUrl() { }
    private static MarkUrl _instance = null;
    public static MarkUrl GetInstance()
    {
        if (_instance == null)
        {
            _instance = new MarkUrl();
        }
        return _instance;
    }

    void Start () {
		
	}
	
	void Update () {
		
	}
    /// <summary>
    /// Only keys that are present and non-empty overwrite a field, so a missing key keeps the
    /// previous marker's value. For example, a record without markerXmlUrl leaves the last marker's
    /// xml URL in place.
    /// </summary>
    public void initDate(Dictionary<string, object> urlDateJson)
    {
        if (urlDateJson.ContainsKey("markerDatUrl") && !GameUtil.isEmpty(urlDateJson["markerDatUrl"]))
        {
            // ToString turns any JSON value type into text, not only strings.
            MarkdatUrl = urlDateJson["markerDatUrl"].ToString();
            Debug.Log(MarkdatUrl);
        }
        if (urlDateJson.ContainsKey("markerXmlUrl") && !GameUtil.isEmpty(urlDateJson["markerXmlUrl"]))
        {
            MarxmlUrl = urlDateJson["markerXmlUrl"].ToString();
            Debug.Log(MarxmlUrl);
        }
        if (urlDateJson.ContainsKey("markerId") && !GameUtil.isEmpty(urlDateJson["markerId"]))
        {
            // The id is kept as text here, unlike MarkModel.Id, which is an int.
            MarkerId = urlDateJson["markerId"].ToString();
            Debug.Log(MarkerId);
        }
        if (urlDateJson.ContainsKey("markerName") && !GameUtil.isEmpty(urlDateJson["markerName"]))
        {
            MarkerName = urlDateJson["markerName"].ToString();
            Debug.Log(MarkerName);
        }
        if (urlDateJson.ContainsKey("markerTxtUrl") && !GameUtil.isEmpty(urlDateJson["markerTxtUrl"]))
        {
            MarkerTxtUrl = urlDateJson["markerTxtUrl"].ToString();
            Debug.Log(MarkerTxtUrl);
        }
    }
    /// <summary>
    /// These getters return null until initDate supplies the value, and again after cleardata.
    /// </summary>
    public string getMarkDat() { return MarkdatUrl; }
    public string getMarkXml() { return MarxmlUrl; }
    public string getMarkName() { return MarkerName; }
    public string getMarkID() { return MarkerId; }
    public string getMarkTXT() { return MarkerTxtUrl; }

    /// <summary>
    /// Resets both the marker list and the current marker.
    /// </summary>
    public void cleardata()
    {
        MarkList.Clear();
        MarkdatUrl=null;
        MarxmlUrl  = null;
        MarkerId = null;
        MarkerName = null;
        MarkerTxtUrl = null;
    }
}
