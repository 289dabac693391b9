/*
 * Wraps a MediaPlayerCtrl for a second video. _Play loads the mp4 named by AssetUrlModel from
 * persistent storage and sets m_bFinish, and the OnEnd callback registered in Awake clears it;
 * pause, stop and unload pass straight through.
 */
using UnityEngine;

public class newvideoMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;//脚本对象
    public bool m_bFinish;//判断时候播放

    public GameObject newvideo;
    // 1、声明一个静态的自身对象
    private static newvideoMedaiPlayer _instance = null;

    // 2、构造函数
    private newvideoMedaiPlayer()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static newvideoMedaiPlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new newvideoMedaiPlayer();
        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        // scrMedia must be assigned before Awake, because the end callback is registered on it
        // here.
        scrMedia.OnEnd += OnEnd;//注册播放结束回调
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnd()
    {
        m_bFinish = false;
    }

    public void _Play()
    {
        scrMedia.m_strFileName = "file://" + Application.persistentDataPath + "/" + AssetUrlModel.GetInstance().getmaterialName() + ".mp4";
 
        scrMedia.Play();
        m_bFinish = true;
    }

    public void _pause()
    {
        scrMedia.Pause();
    }

    public void _Stop()
    {
        scrMedia.Stop();
    }

    public void _UnLoad()
    {
        scrMedia.UnLoad();
    }
}
