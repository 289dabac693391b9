/*
 * Handles two event-bus events and provides two reset routines for the AR session. While enabled,
 * it listens for FoundgoQQ, which it forwards as QQopen with the same GameObject, and for
 * GameOver, which it turns into offQQ followed by Gameout. The reset routines clear the scanned
 * object, the isGame flag and the wall object held by other singletons. They then switch the UI
 * and stop and restart the Vuforia object tracker. Awake registers the scene component as the
 * shared instance.
 */
using UnityEngine;
using Vuforia;

/// <summary>
/// 游戏逻辑处理
/// </summary>
public class GameManage : MonoBehaviour
{
    public GameObject saoqiang;
    public bool isGame;
    public bool ModesTrue;
    public string TrackableName;
    private GameManage() { }
    private static GameManage _instance = null;
    public static GameManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameManage();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
    }

    void OnEnable()
    {
        // Listeners are added here and removed in OnDisable in matching pairs, so a disabled
        // manager receives no events.
        EventCenter.AddEventListener(EEvent.FoundgoQQ, ResetState);
        EventCenter.AddEventListener(EEvent.GameOver, GameOver);
    }

    void OnDisable()
    {
        EventCenter.RemoveEventListener(EEvent.FoundgoQQ, ResetState);
        EventCenter.RemoveEventListener(EEvent.GameOver, GameOver);
    }


    void Start()
    {

    }

    void Update()
    {

    }

    public void ResetState(Events e)
    {
        // If the data is not a GameObject, `as` yields null, and null is forwarded to QQopen
        // listeners unchanged.
        GameObject CaiPiingobj = e.Data as GameObject;
        EventCenter.SendEvent(new Events(EEvent.QQopen, CaiPiingobj));

    }
    /// <summary>
    /// 重画
    /// </summary>
    public void restartGame()
    {
        //销毁画的墙面
        Destroy(SetQQModes.GetInstance().obj);
        // Destroy takes effect at the end of the frame, so the reference is cleared now for code
        // that checks obj before then.
        SetQQModes.GetInstance().obj = null;
        //置空是否出现过地板
        GameManage.GetInstance().isGame = false;
        //置空墙面
        QQGameModesManage.GetInstance().QQobj = null;
        openqiuqiuUIManage.GetInstance().neverGameUI();
        AudioManage.GetInstance().playAudioeffect(false, 5, false);
        openqiuqiuUIManage.GetInstance().xiaokname.gameObject.SetActive(false);
        // Stopping and then starting the ObjectTracker restarts detection with the cleared state.
        TrackerManager.Instance.GetTracker<ObjectTracker>().Stop();
        TrackerManager.Instance.GetTracker<ObjectTracker>().Start();
    }


    /// <summary>
    /// 重画
    /// </summary>
    public void restartRedpackettwo()
    {
        //清空扫描到的物体         
        SetQQModes.GetInstance().obj = null;
        //置空是否出现过地板
        GameManage.GetInstance().isGame = false;
        //置空墙面
        QQGameModesManage.GetInstance().QQobj = null;
        // Unlike restartGame, this does not destroy obj; it only drops the reference and shows the
        // redpackettwo UI.
        openqiuqiuUIManage.GetInstance().RedpackettwoneverGameUI();
        TrackerManager.Instance.GetTracker<ObjectTracker>().Stop();
        TrackerManager.Instance.GetTracker<ObjectTracker>().Start();
    }


    public void GameOver(Events e)
    {
        // offQQ is sent before Gameout; Gameout's listener shows the game-over UI.
        EventCenter.SendEvent(new Events(EEvent.offQQ, null));
        EventCenter.SendEvent(new Events(EEvent.Gameout,null));
    }

}
