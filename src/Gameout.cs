/*
 * Handles the end-of-game and coupon flow. On getyouhui, it copies the user's ids from UserModel
 * into a UserDrawprize, serializes it to JSON, and posts it to the draw-prize URL through Proxy.
 * The reply arrives as getyouhjData. Its "_data" part is loaded into Drawprozedata, and a
 * follow-up event is then chosen from GameManage's TrackableName. A Gameout event only shows the
 * game-over UI.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gameout : MonoBehaviour
{
    private Gameout() { }
    private static Gameout _instance = null;
    public static Gameout GetInstance()
    {
        if (_instance == null)
        {
            _instance = new Gameout();
        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }
    void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.Gameout, gameout);
        EventCenter.AddEventListener(EEvent.getyouhui, recevieyouhj);
        EventCenter.AddEventListener(EEvent.getyouhjData, recevieyouhjdata);
    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.Gameout, gameout);
        EventCenter.RemoveEventListener(EEvent.getyouhui, recevieyouhj);
        EventCenter.RemoveEventListener(EEvent.getyouhjData, recevieyouhjdata);
    }
    void Start()
    {

    }

    void Update()
    {

    }


    /// <summary>
    /// Holds the body of the most recent request and is overwritten on every send.
    /// </summary>
    public string jsondata;
    /// <summary>
    /// 发送获取优惠劵请求
    /// </summary>
    /// <param name="e"></param>
    void recevieyouhj(Events e)
    {
        Debug.Log("发送请求");
        UserDrawprize useyouhuiData = new UserDrawprize();
        //给获取优惠劵链接上传请求数据
        useyouhuiData.batchId = UserModel.GetInstance().getbatchId();
        useyouhuiData.channel = UserModel.GetInstance().getchannel();
        useyouhuiData.markerId = UserModel.GetInstance().getmarkerId();
        useyouhuiData.memberId = UserModel.GetInstance().getmemberId();
        useyouhuiData.shopId = UserModel.GetInstance().getShopId();
        // LitJson maps the object's public members to JSON keys of the same names.
        jsondata = LitJson.JsonMapper.ToJson(useyouhuiData);
        Log.trace("获取资源信息给后台传的信息=" + jsondata);
        Proxy.getyouhui(UrlPath.arDrawPrize, jsondata);
    }

    /// <summary>
    /// 优惠劵接口回调
    /// </summary>
    /// <param name="e"></param>
    void recevieyouhjdata(Events e)
    {
        if (e.Data != null)
        {
            // If Data is not a string-keyed dictionary, dicdatas is null and the next line throws;
            // a missing "_data" key throws KeyNotFoundException.
            var dicdatas = e.Data as Dictionary<string, object>;
            // "_data" is re-serialized and parsed again to obtain a fresh Dictionary<string,
            // object>.
            Dictionary<string,object> dic = GameUtil.JsonDeserializeDics(GameUtil.JsonSerialize(dicdatas["_data"]));
            Drawprozedata.GetInstance().initDate(dic);

            // The three checks are independent, exact and case-sensitive; a TrackableName matching
            // none of them, such as "RedPacketTwo", sends no follow-up event.
            if (GameManage.GetInstance().TrackableName == "redpackettwo")
            {
                //红包游戏结束
                EventCenter.SendEvent(new Events(EEvent.setredpackettwo, null));
            }
            if (GameManage.GetInstance().TrackableName == "SlotMachine")
            {
                //摇一摇手机游戏结束
                 EventCenter.SendEvent(new Events(EEvent.setSlotMachine, null));
            }
            if (GameManage.GetInstance().TrackableName == "BwDqg")
            {
                EventCenter.SendEvent(new Events(EEvent.BwDqgCoupon, null));
            }
        }
        else
        {
            // A null payload records a failed draw instead of parsing.
            Drawprozedata.GetInstance().setsuccess(false);
        }

    }



    void gameout(Events e)
    {
        openqiuqiuUIManage.GetInstance().GameovreUI();
    }

}
