/*
 * Reacts to each LoadAss event by reading the current gallery model from ModelObj and the material
 * name and type from AssetUrlModel, then sending the matching event for that mode. For the jump
 * games it instantiates one copy of the gallery model, keeps it in obj and sends it with
 * FoundgoQQ. The trampoline and slot-machine modes only send an event. Setobj is subscribed in
 * OnEnable and removed in OnDisable, so it runs only while the component is enabled. Each
 * game-launch branch also requires obj to be null, the material type not to be 821 and
 * GameManage's isGame to be true.
 */
using UnityEngine;

public class SetQQModes : MonoBehaviour
{
    /// <summary>
    /// 游戏模型
    /// </summary>
    public GameObject obj;

    private SetQQModes()
    {

    }
    private static SetQQModes _instance = null;
    /// <summary>
    /// Returns the component that Awake registered. If it is called before any Awake, it builds an
    /// instance through the private constructor and keeps it.
    /// </summary>
    public static SetQQModes GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SetQQModes();
        }
        return _instance;
    }
    // Use this for initialization
    void Awake()
    {
        // Overwrites whatever GetInstance may have created, so later callers get this scene
        // component.
        _instance = this;
    }
    void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.LoadAss, Setobj);
    }
    void OnDisable()
    {
        // Pairs with the subscription in OnEnable so a disabled component is not left listening.
        EventCenter.RemoveEventListener(EEvent.LoadAss, Setobj);
    }
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// 创建唯一游戏模型
    /// </summary>
    public void Setobj(Events e)
    {
        //创建蹦床游戏窗体
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "dqbwz_dh" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            // At most one branch can fire per call: the gallery names tested are all different,
            // the game branches need a material type other than 821 while the last branch needs
            // 821, and the material-name tests use different names. The trampoline branch only
            // sends BwDqgLoadGO, so obj stays null and a later LoadAss can send it again.
            EventCenter.SendEvent(EEvent.BwDqgLoadGO);
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "redpackettwo" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            // redpackettwo and SlotMachine send the same getyouhui event.
            EventCenter.SendEvent(EEvent.getyouhui);
        }
        //创建老虎机游戏窗体
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "SlotMachine" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            EventCenter.SendEvent(EEvent.getyouhui);
        }
        //创建夸拳起跳游戏窗体
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "xiaokui_game" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            // Storing the copy in obj makes every guarded branch fail on later LoadAss events, so
            // only one copy is made.
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            // The copy, not the gallery original, is the event payload.
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "zhima_jump" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "huami_jump" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }

        //创建夸拳起跳游戏窗体
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQxiaokui" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQhuami" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQzhima" && AssetUrlModel.GetInstance().getmaterialType() != 821 && obj == null && GameManage.GetInstance().isGame)
        {
            obj = GameObject.Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
            EventCenter.SendEvent(new Events(EEvent.FoundgoQQ, obj));
        }
        //通知烤箱玩法检测到食材
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "shaoqiang" && ((AssetUrlModel.GetInstance().getmaterialName() == "shicai" || AssetUrlModel.GetInstance().getmaterialName() == "Hai" || AssetUrlModel.GetInstance().getmaterialName() == "coyote" || AssetUrlModel.GetInstance().getmaterialName() == "Beekeeper") || (AssetUrlModel.GetInstance().getmaterialName() == "nut" || AssetUrlModel.GetInstance().getmaterialName() == "oatmeal" || AssetUrlModel.GetInstance().getmaterialName() == "olive" || AssetUrlModel.GetInstance().getmaterialName() == "water" || AssetUrlModel.GetInstance().getmaterialName() == "wuchangdami")))
        {
            // This branch does not check the material type, obj or isGame. It fires on every
            // LoadAss that matches one of the listed material names while shaoqiang is the gallery
            // model.
            EventCenter.SendEvent(new Events(EEvent.Foundgoshaoqiang, null));
        }
        //创建啤酒情景展示
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "beerDemoMode" && AssetUrlModel.GetInstance().getmaterialName() == "beerVideo")
        {
            EventCenter.SendEvent(new Events(EEvent.beerDemoMode, null));
            // After sending the event it hides the beer loading indicator held by Loading.
            Loading.Instance.beerDemoloading.gameObject.SetActive(false);
        }
        //检测到识别卡牌
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "title_effect" && AssetUrlModel.GetInstance().getmaterialName() == "kaiping")
        {
            EventCenter.SendEvent(new Events(EEvent.Foundgotitle_effect, null));
        }
        //切换滑镜
        if (AssetUrlModel.GetInstance().getmaterialName() != null && AssetUrlModel.GetInstance().getmaterialName() == "DM_mark" && AssetUrlModel.GetInstance().getmaterialType() == 821)
        {
            // The only branch that does not look at the gallery model; it is chosen by material
            // name and type 821 alone.
            EventCenter.SendEvent(new Events(EEvent.FoundgoDM, null));
        }


    }
}
