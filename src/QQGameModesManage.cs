/*
 * Routes game-start events from EventCenter to per-model setup, keyed on the name of the object
 * returned by ModelObj's getGalleryObj and gated by GameManage's isGame flag. Each handler places
 * an object at an anchor, either a fresh Instantiate clone or the GameObject carried in the event
 * data. It then starts audio and animation and toggles UI held by other singletons. The listeners
 * are registered in OnEnable and removed in OnDisable, so handlers run only while the component is
 * enabled. QQobj keeps the last placed object, and offQQ and boxQQ act on it later, so one of the
 * placing handlers has to run before either of them.
 */
using UnityEngine;

public class QQGameModesManage : MonoBehaviour {

	/// <summary>
	/// Overwritten by every placing handler, with a clone in the slot machine and red packet paths
	/// and with the event's GameObject in openQQ. offQQ and boxQQ read it without a null check, so
	/// it must be set, by a handler or in the inspector, before they fire.
	/// </summary>
	public GameObject QQobj;
    /// <summary>
    /// Anchor whose world position and rotation are copied onto the placed object; in setredpacket
    /// it also becomes the parent.
    /// </summary>
    public GameObject QQpos;
    /// <summary>
    /// Parent for the slot machine clone, so the local offsets in setsetSlotMachine are measured in
    /// this transform's space.
    /// </summary>
    public Transform SlotMachine;
    public GameObject Trials;
    //盒子
    GameObject hezia;
    /// <summary>
    /// Together with hezia, these hold the "hezi", "hezi/hegai" and "hezi/hegai/hudiejie" children
    /// of QQobj, filled only in the xiaokui_game and DQzhima branches of openQQ. openhezi and
    /// offhezi hand all three to HeziManage, so the fields must be filled before either is called.
    /// </summary>
    GameObject hezib;
    GameObject hezic;
    /// <summary>
    /// Private so outside code cannot construct the component; GetInstance is the only caller.
    /// </summary>
    private QQGameModesManage () {}

    static QQGameModesManage _instance=null;
    /// <summary>
    /// Returns the component that Awake stored. Only a call made before any Awake has run reaches
    /// the null branch, which builds an instance through the private constructor.
    /// </summary>
    public static QQGameModesManage GetInstance()
    {
        if (_instance==null)
        {
            _instance=new QQGameModesManage();
        }
        return _instance;
    }

	void Awake () {
        // Unconditional assignment: if several of these components exist, the last one to wake
        // becomes the instance every caller gets.
        _instance = this;
	}
	
	void Start () {
	
	}

    void Update()
    {

    }

    void  OnEnable()
    {
        // Each subscription here has a matching removal in OnDisable. A new listener needs both,
        // or its handler keeps receiving events after this component is disabled.
        EventCenter.AddEventListener(EEvent.QQopen, openQQ);
        EventCenter.AddEventListener(EEvent.offQQ, offQQ);
        EventCenter.AddEventListener(EEvent.BoxQQ, boxQQ);
        EventCenter.AddEventListener(EEvent.setredpackettwo, setredpacket);
        EventCenter.AddEventListener(EEvent.setSlotMachine, setsetSlotMachine);
        EventCenter.AddEventListener(EEvent.BwDqgLoadGO, setsetBwDqgGame);//加载竖屏版半闪电

    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.QQopen, openQQ);
        EventCenter.RemoveEventListener(EEvent.offQQ, offQQ);
        EventCenter.RemoveEventListener(EEvent.BoxQQ, boxQQ);
        EventCenter.RemoveEventListener(EEvent.setredpackettwo, setredpacket);
        EventCenter.RemoveEventListener(EEvent.setSlotMachine, setsetSlotMachine);
        EventCenter.RemoveEventListener(EEvent.BwDqgLoadGO, setsetBwDqgGame);
        
            }

    //加载竖直版半闪电
    public void setsetBwDqgGame(Events e)
    {
        // The null check comes first so that && short-circuits before .name is read on a null
        // gallery object. isGame must already be true to enter, and the branches set it to true
        // again.
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "dqbwz_dh" && GameManage.GetInstance().isGame)
        { 
            // A saved "BwDqgScore" key skips the clone and the newbie setup and sends BwDqgGameGO
            // at once. Without the key, the model is cloned and EstablishBwDqgNewbie is sent
            // instead.
            if (PlayerPrefs.HasKey("BwDqgScore"))
            {
                //直接进入正式游戏
                GameManage.GetInstance().isGame = true;
                EventCenter.SendEvent(new Events(EEvent.BwDqgGameGO, null));
            }
            else
            {
                GameObject BwDqgGo = Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                // GameObject.Find only returns active objects with this exact name; if none exists
                // it returns null, and .transform throws.
                Transform BwDqgPos = GameObject.Find("BwDqgPos").transform;
                BwDqgGo.transform.SetParent(BwDqgPos);
                BwDqgGo.transform.position = BwDqgPos.position;
                BwDqgGo.transform.rotation = BwDqgPos.rotation;

                // Set after parenting, so the 0.5 factor is relative to BwDqgPos's own scale,
                // while position and rotation were copied in world space.
                BwDqgGo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // The clone is stored on BwdqgNewbieManage before the event is sent, so listeners
                // to EstablishBwDqgNewbie can already reach it.
                BwdqgNewbieManage.GetInstance().dqbwz_dh = BwDqgGo;

                GameManage.GetInstance().isGame = true;
                EventCenter.SendEvent(new Events(EEvent.EstablishBwDqgNewbie, null));
            }
        }

    }


    //老虎机
    public void setsetSlotMachine(Events e)
    {

        // Same gate as the handler above, for a gallery object named "SlotMachine".
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "SlotMachine" && GameManage.GetInstance().isGame)
        {
            // The draw result from Drawprozedata decides only which coroutine starts, TrueGame or
            // FalseGame; every placement step is the same in both branches.
            if (Drawprozedata.GetInstance().getsuccess())
            {
                    Debug.Log("中奖");
                    QQobj = Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                    QQobj.transform.localScale = new Vector3(0.09f, 0.09f, 0.09f);
                    // Assigning .parent keeps the world transform, so the 0.09 scale set on the
                    // unparented clone is turned into a local scale; under a parent scaled 2 it
                    // ends up as 0.045. localPosition and localEulerAngles are set after
                    // parenting, so they are offsets inside SlotMachine.
                    QQobj.transform.parent = SlotMachine.transform;
                    QQobj.transform.localPosition = new Vector3(-0.013f, 0.602f, -0.158f);
                    QQobj.transform.localEulerAngles = new Vector3(-90f, 180f, 0);
                    QQobj.gameObject.SetActive(true);
                    // The coroutine is started on the clone's own SlotMachineManage, so it runs
                    // under that clone and stops if the clone is deactivated or destroyed. The
                    // model must carry that component, or GetComponent yields null and the call
                    // throws.
                    QQobj.gameObject.GetComponent<SlotMachineManage>().StartCoroutine(QQobj.gameObject.GetComponent<SlotMachineManage>().TrueGame());
                    GameManage.GetInstance().isGame = true;

               
            }
            else
            {
                  Debug.Log("未中奖");
                QQobj = Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                QQobj.transform.localScale = new Vector3(0.09f, 0.09f, 0.09f);
                QQobj.transform.parent = SlotMachine.transform;
                QQobj.transform.localPosition = new Vector3(-0.013f, 0.602f, -0.158f);
                QQobj.transform.localEulerAngles = new Vector3(-90f, 180f, 0);
                QQobj.gameObject.SetActive(true);
                // Identical to the winning branch except that FalseGame is started.
                QQobj.gameObject.GetComponent<SlotMachineManage>().StartCoroutine(QQobj.gameObject.GetComponent<SlotMachineManage>().FalseGame());
                GameManage.GetInstance().isGame = true;

                
            }
        }
    }

    //红包奖池
    public void setredpacket(Events e)
    {
        // Gate for a gallery object named "redpackettwo"; the draw result again selects the
        // RedpackettwoManage call.
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "redpackettwo" && GameManage.GetInstance().isGame)
        {
            if (Drawprozedata.GetInstance().getsuccess())
            {
                  Debug.Log("中奖");
                   QQobj = Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                   // Position and rotation are copied before parenting, and .parent keeps world
                   // values, so the clone sits at the anchor with a zero local offset. Its scale
                   // is left as the model's.
                   QQobj.transform.position = QQpos.transform.position;
                   QQobj.transform.rotation = QQpos.transform.rotation;
                   QQobj.transform.parent = QQpos.transform;
                   QQobj.gameObject.SetActive(true);
                   // winners runs on the clone's RedpackettwoManage in the winning branch; the
                   // other branch calls losinglottery instead.
                   QQobj.gameObject.GetComponent<RedpackettwoManage>().winners();
                   GameManage.GetInstance().isGame = true;

               
            }
            else
            {
                Debug.Log("未中奖");
                QQobj = Instantiate(ModelObj.GetInstance().getGalleryObj().gameObject);
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.transform.parent = QQpos.transform;
                QQobj.gameObject.SetActive(true);
                QQobj.gameObject.GetComponent<RedpackettwoManage>().losinglottery();
                GameManage.GetInstance().isGame = true;

                
            }
        }

    }

    /// <summary>
    /// Six separate if blocks, not else-if, each matching one gallery name: zhima_jump, huami_jump,
    /// xiaokui_game, DQxiaokui, DQhuami and DQzhima. If getGalleryObj returns the same object
    /// throughout, only the block matching its name runs. No clone is made here: the object comes
    /// from e.Data, and a Data that is not a GameObject becomes null through "as", so the next line
    /// throws.
    /// </summary>
    public void openQQ(Events e)
    {
        //定点动画芝麻
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "zhima_jump" && GameManage.GetInstance().isGame)
        {
            // With a saved "PlayerScore" the weicaozl element is also shown. Without it, jianbian
            // is shown and, in the first three blocks only, GuidancePlayer.SetGuidance is called
            // last.
            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                // Starts the first clip through AudioManage. playpingpongaudio follows 0.7 seconds
                // later through Invoke, which looks the method up by its name string, so renaming
                // it breaks the delay silently.
                AudioManage.GetInstance().playaudio(true, 0,true);
                Invoke("playpingpongaudio",0.7f);
                TouchTest.GetInstance().isGame = true;
                // The animation direction differs per model: "left" for the zhima blocks, "right"
                // for the huami blocks and "down" for both xiaokui blocks.
                AnimatorManage.GetInstance().stateAnimator(QQobj, "left");
                // PlayClipAtPoint makes a temporary source at the world origin; index 1 requires
                // AudioManage's Mp3 array to hold at least two clips.
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                // Resources.Load returns null when "UI/zhima" is missing, and "as Sprite" also
                // yields null for another asset type. A null overrideSprite makes the Image fall
                // back to its normal sprite.
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/zhima", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
            }
            else
            {
                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                 Invoke("playpingpongaudio",0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "left");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/zhima", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
                Log.trace("没有存过");
                // Guidance is set after the UI and the timer reset, so it starts from the freshly
                // prepared state.
                GuidancePlayer.GetInstance().SetGuidance();//设置引导
            }
        }

        //定点动画花米
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "huami_jump" && GameManage.GetInstance().isGame)
        {

            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "right");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/huami", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
            }
            else
            {
                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "right");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/huami", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
                Log.trace("没有存过");

                GuidancePlayer.GetInstance().SetGuidance();//设置引导
            }
        }

        //定点动画小奎
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "xiaokui_game" && GameManage.GetInstance().isGame)
        {

            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
               
                AnimatorManage.GetInstance().stateAnimator(QQobj, "down");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                // Transform.Find returns null for a missing path, and .gameObject on it throws.
                // offhezi is called right after the three lookups, since it needs all three
                // fields.
                hezia = QQobj.transform.Find("hezi").gameObject;
                hezib = QQobj.transform.Find("hezi/hegai").gameObject;
                hezic = QQobj.transform.Find("hezi/hegai/hudiejie").gameObject;
                offhezi();
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/qiu", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
            }
            else
            {
                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
             
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "down");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                hezia = QQobj.transform.Find("hezi").gameObject;
                hezib = QQobj.transform.Find("hezi/hegai").gameObject;
                hezic = QQobj.transform.Find("hezi/hegai/hudiejie").gameObject;
                offhezi();
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/qiu", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
                Log.trace("没有存过");

                GuidancePlayer.GetInstance().SetGuidance();//设置引导
            }
        }


        //底墙地层小奎  
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQxiaokui"
            && GameManage.GetInstance().isGame)
        {

           
            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "down");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);


                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/qiu", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;

            }
            else
            {
                // Unlike the three blocks above, this branch shows jianbian at the end and does
                // not call SetGuidance.
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "down");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);

                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/qiu", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                Log.trace("没有存过");
            }
        }

        //底墙地层花米  
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQhuami"
            && GameManage.GetInstance().isGame)
        {

            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "right");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);


                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/huami", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
            }
            else
            {
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "right");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/huami", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;

                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                Log.trace("没有存过");
            }
        }

        //底墙地层芝麻
        if (ModelObj.GetInstance().getGalleryObj() != null && ModelObj.GetInstance().getGalleryObj().gameObject.name == "DQzhima"
            && GameManage.GetInstance().isGame)
        {

            if (PlayerPrefs.HasKey("PlayerScore"))
            {
                Log.trace("存过");
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                // The box children are looked up and offhezi runs before isGame and the audio are
                // set, which is the reverse of the order in the xiaokui_game block.
                hezia = QQobj.transform.Find("hezi").gameObject;
                hezib = QQobj.transform.Find("hezi/hegai").gameObject;
                hezic = QQobj.transform.Find("hezi/hegai/hudiejie").gameObject;
                offhezi();
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "left");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/zhima", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                openqiuqiuUIManage.GetInstance().weicaozl.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;


            }
            else
            {
                QQobj = e.Data as GameObject;
                QQobj.transform.position = QQpos.transform.position;
                QQobj.transform.rotation = QQpos.transform.rotation;
                QQobj.gameObject.SetActive(true);
                hezia = QQobj.transform.Find("hezi").gameObject;
                hezib = QQobj.transform.Find("hezi/hegai").gameObject;
                hezic = QQobj.transform.Find("hezi/hegai/hudiejie").gameObject;
                offhezi();
                GameManage.GetInstance().isGame = true;
                AudioManage.GetInstance().playaudio(true, 0, true);
                Invoke("playpingpongaudio", 0.7f);
                TouchTest.GetInstance().isGame = true;
                AnimatorManage.GetInstance().stateAnimator(QQobj, "left");
                AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[1], Vector3.zero, 1.0f);
                openqiuqiuUIManage.GetInstance().xiaokname.overrideSprite = Resources.Load("UI/zhima", typeof(Sprite)) as
                 Sprite;
                openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(true);
                ArrowsManage.GetInstance()._isGameover(true);
                //时间还原
                TouchTest.GetInstance().timer = 0f;
                openqiuqiuUIManage.GetInstance().jianbian.gameObject.SetActive(true);
                Log.trace("没有存过");
            }
        }
    }

    /// <summary>
    /// Reached only through the 0.7 second Invoke in openQQ; index 2 and the two flags are passed
    /// to playAudioeffect unchanged.
    /// </summary>
    public void playpingpongaudio(){
        AudioManage.GetInstance().playAudioeffect(true, 2, true);
    }
    /// <summary>
    /// Hides the four arrow UI elements, then deactivates QQobj without destroying it. Clones made
    /// by the slot machine and red packet handlers therefore stay in the hierarchy, inactive, under
    /// their parents.
    /// </summary>
    public void offQQ(Events e)
    {
        openqiuqiuUIManage.GetInstance().UPjianto.gameObject.SetActive(false);
        openqiuqiuUIManage.GetInstance().downjianto.gameObject.SetActive(false);
        openqiuqiuUIManage.GetInstance().leftjianto.gameObject.SetActive(false);
        openqiuqiuUIManage.GetInstance().rightjianto.gameObject.SetActive(false);
        QQobj.gameObject.SetActive(false);
    }


    /// <summary>
    /// Passes false to heziisopen, while offhezi passes true. What the flag does is decided inside
    /// HeziManage, and both methods read the three fields filled in openQQ.
    /// </summary>
    public void openhezi()
    {
        HeziManage.GetInstance().heziisopen(false, hezia, hezib, hezic);
    }

    public void offhezi()
    {
          HeziManage.GetInstance().heziisopen(true, hezia, hezib, hezic);
    }

    /// <summary>
    /// Plays the "colog" state on whatever QQobj holds at that moment, then runs boxQQAudio 0.1
    /// seconds later through a name-based Invoke.
    /// </summary>
    public void boxQQ(Events e)
    {
        AnimatorManage.GetInstance().stateAnimator(QQobj, "colog");
        Invoke("boxQQAudio", 0.1f);
    }

    public void boxQQAudio()
    {
        // Index 3 of the Mp3 array is played after this call, so the array must hold at least four
        // clips.
        AudioManage.GetInstance().playAudioeffect(false, 2, false);//播放打气筒跳声
        AudioSource.PlayClipAtPoint(AudioManage.GetInstance().Mp3[3], Vector3.zero, 1.0f);
    }
}
