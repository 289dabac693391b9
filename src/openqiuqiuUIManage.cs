/*
 * Shows and hides the prize-coupon screens of three game modes: the jump games, the slot-machine
 * screen prefixed redpackettwo and the trampoline screen prefixed BwDqg. Awake registers the
 * instance and finds the arrow images and coupon Text nodes by child path. The public result
 * images cgyhj, shibaiyhj, lizi, redpackettwoCg, redpackettwoon, BwDqgCg and BwDqgon are not
 * looked up there and need to be set before use. Each show method reads Drawprozedata's success
 * flag. On success it fills the coupon texts from the template tag, deduction amount and batch
 * description and shows the success image; otherwise it shows the failure image. The close methods
 * hide them again.
 */
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class openqiuqiuUIManage : MonoBehaviour {
    public int num;
    /// <summary>
    /// 喜洋洋奖品精灵背景
    /// </summary>
    public Image xiaokname;
    /// <summary>
    /// 成功优惠劵
    /// </summary>
    public Image cgyhj;
    /// <summary>
    /// 失败优惠劵
    /// </summary>
    public Image shibaiyhj;
    /// <summary>
    /// 未抛中抛出界面
    /// </summary>
    public Image weicaozl;
  
    /// <summary>
    /// 奖品出现粒子特效
    /// </summary>
    public GameObject lizi;
    //罗盘
    /// <summary>
    /// 罗盘上
    /// </summary>
    public Image UPjianto;
    /// <summary>
    /// 罗盘下
    /// </summary>
    public Image downjianto;
    /// <summary>
    /// 罗盘左
    /// </summary>
    public Image leftjianto;
    /// <summary>
    /// 罗盘右
    /// </summary>
    public Image rightjianto;


    /// <summary>
    /// 优惠类型canvas节点
    /// </summary>
    Text youhleix;
    /// <summary>
    /// 优惠劵金额canvas节点
    /// </summary>
    Text youhjinge;
    /// <summary>
    /// 优惠券说明canvas节点
    /// </summary>
    Text youshuom;
    /// <summary>
    /// 给予优惠劵的描述信息
    /// </summary>
    Text youhjuangxi; 




    /// <summary>
    /// Though public, it is replaced in Awake by the jianbian child.
    /// </summary>
    public Image jianbian;




    ////////////////////**********老虎机优惠劵ui接口****////
    /// <summary>
    /// 成功优惠劵
    /// </summary>
    public Image redpackettwoCg;
    /// <summary>
    /// 失败优惠劵
    /// </summary>
    public Image redpackettwoon;
    /// <summary>
    /// 优惠类型canvas节点
    /// </summary>
    Text redpackettwoyouhleix;
    /// <summary>
    /// 优惠劵金额canvas节点
    /// </summary>
    Text redpackettwoyouhjinge;
    /// <summary>
    /// 优惠券说明canvas节点
    /// </summary>
    Text redpackettwoyoushuom;
    /// <summary>
    /// 给予优惠劵的描述信息
    /// </summary>
    Text redpackettwoyouhjuangxi;


    //////////*********蹦床玩法ui接口************/
    /// <summary>
    /// 成功优惠劵
    /// </summary>
    public Image BwDqgCg;
    /// <summary>
    /// 失败优惠劵
    /// </summary>
    public Image BwDqgon;
    /// <summary>
    /// 优惠类型canvas节点
    /// </summary>
    Text BwDqgyouhleix;
    /// <summary>
    /// 优惠劵金额canvas节点
    /// </summary>
    Text BwDqgyouhjinge;
    /// <summary>
    /// 优惠券说明canvas节点
    /// </summary>
    Text BwDqgyoushuom;
    /// <summary>
    /// 给予优惠劵的描述信息
    /// </summary>
    Text BwDqgyouhjuangxi;
    openqiuqiuUIManage()
    {
    }
    private static openqiuqiuUIManage _instance = null;
    /// <summary>
    /// Returns the instance from Awake, or builds and keeps one through the private constructor
    /// when none is set. TouchTest calls it in ThrowBall to hide weicaozl.
    /// </summary>
    public static openqiuqiuUIManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new openqiuqiuUIManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
        // Transform.Find returns null for a missing child and the GetComponent call then throws,
        // so each of these paths has to exist under this object.
        xiaokname = transform.Find("xiaokName").GetComponent<Image>();
        UPjianto = transform.Find("Arrowsup").GetComponent<Image>();
        downjianto = transform.Find("Arrowsdown").GetComponent<Image>();
        leftjianto = transform.Find("Arrowsleft").GetComponent<Image>();
        rightjianto = transform.Find("Arrowsright").GetComponent<Image>();
        //*********喜洋洋玩法ui接口************/
        youhleix = transform.Find("chenggong/yhj/youhleix").GetComponent<Text>();
        youhjinge = transform.Find("chenggong/yhj/youhjinge").GetComponent<Text>();
        youshuom = transform.Find("chenggong/yhj/youshuom").GetComponent<Text>();
        youhjuangxi = transform.Find("chenggong/yhj/y").GetComponent<Text>();
        jianbian = transform.Find("jianbian").GetComponent<Image>();
    
        //////////*********老虎机优惠劵ui接口****////

        redpackettwoyouhleix = transform.Find("redpackettwoCg/redpackettwoCgyhj/youhleix").GetComponent<Text>();
        redpackettwoyouhjinge = transform.Find("redpackettwoCg/redpackettwoCgyhj/youhjinge").GetComponent<Text>();
        redpackettwoyoushuom = transform.Find("redpackettwoCg/redpackettwoCgyhj/youshuom").GetComponent<Text>();
        redpackettwoyouhjuangxi = transform.Find("redpackettwoCg/redpackettwoCgyhj/y").GetComponent<Text>();

        //////////*********蹦床玩法ui接口************/
        BwDqgyouhleix = transform.Find("BwDqgchenggong/yhj/youhleix").GetComponent<Text>();
        BwDqgyouhjinge = transform.Find("BwDqgchenggong/yhj/youhjinge").GetComponent<Text>();
        BwDqgyoushuom = transform.Find("BwDqgchenggong/yhj/youshuom").GetComponent<Text>();
        BwDqgyouhjuangxi = transform.Find("BwDqgchenggong/yhj/y").GetComponent<Text>();
        
    }
	// Use this for initialization
	void Start ()
    {
		
	}
    

    // Update is called once per frame
    void Update ()
    {
    }
    //****************蹦床玩法游戏结束优惠卷接口********************//
    /// <summary>
    /// 开启成功奖品ui
    /// </summary>
    public void BwDqgCouponUI()
    {
        // Every text is written before the success image is shown, so the panel opens already
        // filled.
        if (Drawprozedata.GetInstance().getsuccess())
        {
            
            BwDqgyouhleix.GetComponent<Text>().text = Drawprozedata.GetInstance().gettemplateTag();
            BwDqgyouhjinge.GetComponent<Text>().text = Drawprozedata.GetInstance().getdeductionAmount();
            BwDqgyoushuom.GetComponent<Text>().text = Drawprozedata.GetInstance().getbatchDesc();
            // The deduction amount is inserted as returned; an amount of 5 gives the line with 5
            // placed before 元.
            BwDqgyouhjuangxi.GetComponent<Text>().text = "恭喜你获得" + Drawprozedata.GetInstance().getdeductionAmount()+"元优惠劵！";
            BwDqgyouhleix.gameObject.SetActive(true);
            BwDqgyouhjinge.gameObject.SetActive(true);
            BwDqgyoushuom.gameObject.SetActive(true);
            BwDqgyouhjuangxi.gameObject.SetActive(true);
            BwDqgCg.gameObject.SetActive(true);
        }
        else
        {
            // On failure only the failure image is shown; the texts keep whatever state they had.
            BwDqgon.gameObject.SetActive(true);
        }


    }


    /// <summary>
    /// 关闭优惠劵ui接口
    /// </summary>
    public void BwDqgneverUI()
    {
        // Hides both result images but not the four text nodes, then clears the running flags of
        // the trampoline classes and of GameManage. SetQQModes checks GameManage's isGame before
        // starting any game.
        BwDqgCg.gameObject.SetActive(false);
        BwDqgon.gameObject.SetActive(false);
        BwDqgMosterPos.isGmae = false;
        BwDqgTimeManage.isGame = false;
        GameManage.GetInstance().isGame = false;
    }


    //****************老虎机优惠卷接口********************//
    /// <summary>
    /// 开启成功奖品ui
    /// </summary>
    public void RedpackettwoUI()
    {
        // Follows the same pattern as BwDqgCouponUI, but only three texts are written and shown.
        // redpackettwoyouhjuangxi is not touched here and is only hidden in
        // RedpackettwoneverGameUI.
        if (Drawprozedata.GetInstance().getsuccess())
        {

            redpackettwoyouhleix.GetComponent<Text>().text = Drawprozedata.GetInstance().gettemplateTag();
            redpackettwoyouhjinge.GetComponent<Text>().text = Drawprozedata.GetInstance().getdeductionAmount();
            redpackettwoyoushuom.GetComponent<Text>().text = Drawprozedata.GetInstance().getbatchDesc();
            redpackettwoyouhleix.gameObject.SetActive(true);
            redpackettwoyouhjinge.gameObject.SetActive(true);
            redpackettwoyoushuom.gameObject.SetActive(true);
            redpackettwoCg.gameObject.SetActive(true);

        }
        else
        {
            redpackettwoon.gameObject.SetActive(true);
        }
        

    }
    

    /// <summary>
    /// 成功奖品ui
    /// </summary>
    public void GameovreUI()
    {
        //适配对应qq模型
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "zhima_jump")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggongzhima", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibaizhima", typeof(Sprite)) as Sprite;
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "xiaokui_game")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggong", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibai", typeof(Sprite)) as Sprite;
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "huami_jump")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggonghuami", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibaihuami", typeof(Sprite)) as Sprite;
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQhuami")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggonghuami", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibaihuami", typeof(Sprite)) as Sprite;
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQxiaokui")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggong", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibai", typeof(Sprite)) as Sprite;
        }
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQzhima")
        {
            cgyhj.overrideSprite = Resources.Load("UI/chenggongzhima", typeof(Sprite)) as Sprite;
            shibaiyhj.overrideSprite = Resources.Load("UI/shibaizhima", typeof(Sprite)) as Sprite;
        }

        Debug.Log(Drawprozedata.GetInstance().getsuccess());
        // The flag is read again for each branch. The two tests are complementary, so exactly one
        // of them runs as long as the value does not change in between.
        if (Drawprozedata.GetInstance().getsuccess())
        {
            cgyhj.gameObject.SetActive(true);
            lizi.gameObject.SetActive(true);
            // AudioManage is called with clip index 5 for the effect. The playaudio call with
            // false, 0, false is the same one the failure branch makes.
            AudioManage.GetInstance().playAudioeffect(true, 5, true);
            AudioManage.GetInstance().playaudio(false, 0, false);
            youhleix.GetComponent<Text>().text = Drawprozedata.GetInstance().gettemplateTag();
            youhjinge.GetComponent<Text>().text = Drawprozedata.GetInstance().getdeductionAmount();
            youshuom.GetComponent<Text>().text = Drawprozedata.GetInstance().getbatchDesc();
            youhjuangxi.GetComponent<Text>().text = "恭喜你获得" + Drawprozedata.GetInstance().getdeductionAmount() + "元优惠劵！";
            youhjuangxi.gameObject.SetActive(true);
            youhleix.gameObject.SetActive(true);
            youhjinge.gameObject.SetActive(true);
            youshuom.gameObject.SetActive(true);

        }
        if (!Drawprozedata.GetInstance().getsuccess())
        {
            shibaiyhj.gameObject.SetActive(true);
            AudioManage.GetInstance().playaudio(false, 0, false);
            // The failure clip Mp3[6] is played at the world origin at full volume, separately
            // from AudioManage's own playback calls.
            AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[6], Vector3.zero, 1);
            
        }
    
       
    }
    /// <summary>
    /// 关闭优惠劵ui接口
    /// </summary>
    public void neverGameUI()
    {
        // Hides every jump-game result element shown by GameovreUI; unlike BwDqgneverUI it leaves
        // the game flags untouched.
        cgyhj.gameObject.SetActive(false);
        shibaiyhj.gameObject.SetActive(false);
        lizi.gameObject.SetActive(false);
        youhjuangxi.gameObject.SetActive(false);
        youhleix.gameObject.SetActive(false);
        youhjinge.gameObject.SetActive(false);
        youshuom.gameObject.SetActive(false);
    }
    /// <summary>
    /// 关闭优惠劵ui接口
    /// </summary>
    public void RedpackettwoneverGameUI()
    {
        // Hides the three slot-machine texts, the congratulation text and both result images.
        redpackettwoyouhleix.gameObject.SetActive(false);
        redpackettwoyouhjinge.gameObject.SetActive(false);
        redpackettwoyoushuom.gameObject.SetActive(false);
        redpackettwoyouhjuangxi.gameObject.SetActive(false);
        redpackettwoCg.gameObject.SetActive(false);
        redpackettwoon.gameObject.SetActive(false);
    }
}
