/*
 * Requests the marker list for channel 218 with the current marker and member ids. When the
 * LoadMarkDateList event delivers the reply, it picks the entry with the highest markerId and
 * downloads the JSON at that entry's markerTxtUrl. Each record in that file's _data array is then
 * passed to MarkIDTxtdate. Awake sends the request, and OnEnable and OnDisable attach the handler
 * to the event and detach it. loadTxtUlr reads the URL that the handler left in Txtulr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LoadMarkDateList : MonoBehaviour
{
    public string jsondata;
    List<object> awadlict = new List<object>();
    private Dictionary<string, object> dictaward;
    /// <summary>
    /// Ids build up across every reply handled, because the list is never cleared, so the maximum
    /// covers all replies so far.
    /// </summary>
    List<int> markerId = new List<int>();
    private int CountMarkerId;
    private string Txtulr;
    private List<object> Txtawadlict = new List<object>();
    private void Awake()
    {
        UserModelJson usermodel = new UserModelJson();
        // The channel is written into the shared UserModel before it is read back, so other
        // readers of UserModel also see 218.
        UserModel.GetInstance().setchannel(218);
        usermodel.channel = UserModel.GetInstance().getchannel();
        usermodel.markerId = UserModel.GetInstance().getmarkerId();
        usermodel.memberId = UserModel.GetInstance().getmemberId();
        jsondata = LitJson.JsonMapper.ToJson(usermodel);
        Proxy.getLoadMarkDateList(UrlPath.Markjson, jsondata);

    }


    void OnEnable() { EventCenter.AddEventListener(EEvent.LoadMarkDateList, recevieMarkdataUrl); }
    void OnDisable() { EventCenter.RemoveEventListener(EEvent.LoadMarkDateList, recevieMarkdataUrl); }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void recevieMarkdataUrl(Events e)
    {
        if (e.Data != null)
        {

            Dictionary<string, object> urlDateJson = (Dictionary<string, object>)e.Data;
            awadlict = urlDateJson["_data"] as List<object>;
            foreach (object item in awadlict)
            {
                dictaward = item as Dictionary<string, object>;
                markerId.Add(System.Convert.ToInt32(dictaward["markerId"]));

            }
            // The ascending sort puts the largest id last; for example, ids 5, 2 and 9 give
            // CountMarkerId 9.
            markerId.Sort();
            if (markerId.Count == 0)
            {
                return;
            }
            CountMarkerId = markerId[markerId.Count - 1];
            Debug.Log(CountMarkerId);

            // If several entries share the largest id, each one sets Txtulr and starts its own
            // download. The coroutine reads Txtulr before its first yield, so each download uses
            // its own URL.
            foreach (object item in awadlict)
            {
                dictaward = item as Dictionary<string, object>;
                if (CountMarkerId == System.Convert.ToInt32(dictaward["markerId"]))
                {
                    Debug.Log(CountMarkerId + "最后一个");
                    Debug.Log(System.Convert.ToString(dictaward["markerTxtUrl"]));
                    Txtulr = System.Convert.ToString(dictaward["markerTxtUrl"]);
                    Debug.Log(Txtulr + "最后一个url");
                    StartCoroutine(loadTxtUlr());
                }

            }

        }
    }
    IEnumerator loadTxtUlr()
    {
        WWW w = new WWW(Txtulr);
        yield return w;
        Dictionary<string, object> arr = null;
        if (w.error == null)
        {

            arr = GameUtil.JsonDeserializeDics(w.text);
            Txtawadlict = arr["_data"] as List<object>;
            foreach (object item in Txtawadlict)
            {
                Dictionary<string, object> dictaward = item as Dictionary<string, object>;
                // initDate resets every flag first, so only the last record in the file decides
                // the stored values.
                MarkIDTxtdate.GetInstance().initDate(dictaward);
            }
        }
    }
}
