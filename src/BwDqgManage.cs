/*
 * Runs the round from start to end in response to events. EstablishBwDqgNewbie creates the
 * tutorial panel. BwDqgGameGO replaces the panel with the score and timer UI, attaches the spawn
 * point, blade and shield to the AR camera, and starts spawning and the countdown. BwDqgGameover
 * removes the monsters and all of those objects and shows the result panel. BwDqgCoupon opens the
 * coupon UI. Listeners are added in OnEnable and removed in OnDisable, so any event sent while the
 * object is disabled is missed.
 */
using UnityEngine;

public class BwDqgManage : MonoBehaviour
{

    public AudioClip[] BwDqgMp3;
    [HideInInspector]
    public AudioSource Audio;


    /// <summary>
    /// These fields hold the clones made by EstablishBwDqgNewbie and GotoGame, so that
    /// BwDqgGameover can destroy them later.
    /// </summary>
    GameObject BwDqgNewbie;
    GameObject BwDqgScoreManage;
    GameObject BwDqgTimeManages;
    GameObject Particle;
    GameObject BwDqgposObj;
    GameObject BwDqgoenz;
    GameObject MainCameras;

    private BwDqgManage()
    {
    }

    private static BwDqgManage _instance = null;

    public static BwDqgManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new BwDqgManage();

        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        // BwDqgTouch and BwDqgMosterPos are added to and removed from this cached camera object.
        MainCameras = GameObject.FindWithTag("MainCamera");

    }

    void Start()
    {
    }

    void OnEnable()
    {
        EventCenter.AddEventListener(EEvent.BwDqgGameGO, GotoGame);

        EventCenter.AddEventListener(EEvent.BwDqgGameover, BwDqgGameover);

        EventCenter.AddEventListener(EEvent.EstablishBwDqgNewbie, EstablishBwDqgNewbie);
        EventCenter.AddEventListener(EEvent.BwDqgCoupon, BwDqgCouponUI);

    }


    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.BwDqgGameGO, GotoGame);

        EventCenter.RemoveEventListener(EEvent.BwDqgGameover, BwDqgGameover);
        EventCenter.RemoveEventListener(EEvent.EstablishBwDqgNewbie, EstablishBwDqgNewbie);
        EventCenter.RemoveEventListener(EEvent.BwDqgCoupon, BwDqgCouponUI);

    }


    void Update()
    {

    }
    private void BwDqgCouponUI(Events e)
    {
        // The same coupon UI opens whether or not Drawprozedata reports success; only the log line
        // differs.
        if (Drawprozedata.GetInstance().getsuccess())
        {
            Log.trace("保卫地球港中奖");
            openqiuqiuUIManage.GetInstance().BwDqgCouponUI();
        }
        else
        {
            Log.trace("保卫地球港未中奖");
            openqiuqiuUIManage.GetInstance().BwDqgCouponUI();
        }


    }
    private void EstablishBwDqgNewbie(Events e)
    {

        // Resources.Load returns the prefab asset and Instantiate clones it; reusing the variable
        // keeps only the clone. The position and scale are reset after SetParent because SetParent
        // keeps the world transform by default, which would leave the panel offset or scaled under
        // the canvas.
        BwDqgNewbie = (GameObject)Resources.Load("BwDqg/UI/BwDqgNewbie");
        BwDqgNewbie = Instantiate(BwDqgNewbie);
        BwDqgNewbie.transform.SetParent(GameObject.Find("Canvas").transform);

        BwDqgNewbie.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        BwDqgNewbie.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);



    }

    private void BwDqgGameover(Events e)
    {


        // Destroys every monster spawned this round, using the static list that BwDqgMosterPos
        // fills.
        for(int i=0;i< BwDqgMosterPos.Wolfslist.Count;i++)
        {
            Destroy(BwDqgMosterPos.Wolfslist[i]);

        }





        GameObject BwDqgGameover = (GameObject)Resources.Load("BwDqg/UI/BwDqgGameover");
        BwDqgGameover = Instantiate(BwDqgGameover);
        BwDqgGameover.transform.SetParent(GameObject.Find("Canvas").transform);
        BwDqgGameover.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        BwDqgGameover.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // Plays clip index 6 once, without looping, as the game-over sound.
        playaudio(true, 6, false);
        // Removing these two components from the camera stops touch scoring and monster spawning.
        Destroy(MainCameras.GetComponent<BwDqgTouch>());
        Destroy(MainCameras.GetComponent<BwDqgMosterPos>());
        Destroy(BwDqgNewbie);
        Destroy(BwDqgScoreManage);
        Destroy(BwDqgTimeManages);
        Destroy(Particle);
        Destroy(BwDqgposObj);
        Destroy(BwDqgoenz);


    }


    private void GotoGame(Events e)
    {

        Destroy(BwDqgNewbie);
        // Clip index 5 loops for the whole round.
        playaudio(true, 5, true);


        BwDqgScoreManage = (GameObject)Resources.Load("BwDqg/UI/BwDqgScoreManage");
        BwDqgScoreManage = Instantiate(BwDqgScoreManage);
        BwDqgScoreManage.transform.SetParent(GameObject.Find("Canvas").transform);

        BwDqgScoreManage.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        BwDqgScoreManage.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);


        BwDqgTimeManages = (GameObject)Resources.Load("BwDqg/UI/BwDqgTimeManage");
        BwDqgTimeManages = Instantiate(BwDqgTimeManages);
        BwDqgTimeManages.transform.SetParent(GameObject.Find("Canvas").transform);

        BwDqgTimeManages.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        BwDqgTimeManages.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);


        BwDqgposObj = (GameObject)Resources.Load("BwDqg/Particle/BwDqgposObj");
        BwDqgposObj = Instantiate(BwDqgposObj);
        BwDqgposObj.transform.SetParent(GameObject.Find("ARCamera").gameObject.transform);
        // The spawn point sits 19.5 units in front of the AR camera, the blade at 3.4 and the
        // shield at 0.59. Because all three are parented to the camera, they follow the device,
        // and monsters flying toward the lens hit the shield just before reaching it.
        BwDqgposObj.transform.localPosition = new Vector3(0f, 0f, 19.5f);


        Particle = (GameObject)Resources.Load("BwDqg/Particle/BwDqgKnife");
        Particle = Instantiate(Particle);
        Particle.transform.SetParent(GameObject.Find("ARCamera").gameObject.transform);
        Particle.transform.localPosition = new Vector3(-0.36f, 0f, 3.4f);


        BwDqgoenz = (GameObject)Resources.Load("BwDqg/Particle/BwDqgoenz");
        BwDqgoenz = Instantiate(BwDqgoenz);
        BwDqgoenz.transform.SetParent(GameObject.Find("ARCamera").gameObject.transform);
        BwDqgoenz.transform.localPosition = new Vector3(0f, 0f, 0.59f);
        // BwDqgMosterPos looks up "BwDqgposObj(Clone)" by name in its Start, so the spawn point
        // has to exist before that component starts.
        MainCameras.AddComponent<BwDqgTouch>();
        MainCameras.AddComponent<BwDqgMosterPos>();

        // These static flags are set last; they turn on spawning in BwDqgMosterPos and the
        // countdown in BwDqgTimeManage.
        BwDqgMosterPos.isGmae = true;
        BwDqgTimeManage.isGame = true;


    }
    /// <summary>
    /// 背景循环播放函数
    /// </summary>
    /// <param name="stp">播放背景</param>
    /// <param name="i">背景音乐下标</param>
    /// <param name="loop">循环播放背景音乐</param>
    public void playaudio(bool stp, int i, bool loop = false)
    {
        // The same logic as AudioManage.playaudio, but it reads BwDqgMp3; NewbieUI uses this
        // through GetInstance for the tutorial music.
        if (stp)
        {
            Audio.clip = BwDqgMp3[i];
            Audio.Play();
            if (loop)
                Audio.loop = true;
            else
                Audio.loop = false;

        }
        else
        {
            if (Audio != null)
                Audio.Stop();

        }
    }





}
