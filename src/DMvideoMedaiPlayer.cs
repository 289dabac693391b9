/*
 * Wraps a MediaPlayerCtrl for the DM video. It plays an mp4 from persistent storage named by
 * AssetUrlModel and keeps m_bFinish true from _Play until the player's OnEnd callback.
 */
using UnityEngine;

public class DMvideoMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;//脚本对象

    public GameObject DM;

    public GameObject UIElizi;
    // 1、声明一个静态的自身对象
    private static DMvideoMedaiPlayer _instance = null;

    public bool m_bFinish;//判断时候播放

    // 2、构造函数
    private DMvideoMedaiPlayer()
    {
    }

    // 3、提供方法 和 属性 都为静态的

    public static DMvideoMedaiPlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DMvideoMedaiPlayer();
        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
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
        // Set after Play and cleared only by OnEnd.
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
