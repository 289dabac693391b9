/*
 * Wraps the main MediaPlayerCtrl behind a static instance. _Play starts the video and sets
 * m_bFinish, the OnEnd callback clears it, and _pause and _Stop pass through to the player.
 * ModesManage and cameraray drive it through GetInstance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish = false;
    /// <summary>
    /// 单例模式
    /// </summary>
    private MedaiPlayer() { }
    private static MedaiPlayer _instance = null;
    public static MedaiPlayer GetInstance()
    {

        if (_instance == null)
        {
            _instance = new MedaiPlayer();

        }
        return _instance;
    }
    // Use this for initialization

    void Awake()
    {
        _instance = this;
        scrMedia.OnEnd += OnEnd;

    }
    void Start()
    {
        // Attaches the same handler a second time; because OnEnd only writes false, running it
        // repeatedly leaves the same state.
        scrMedia.OnEnd += OnEnd;
        
    }
    //播放完成回调  
    private void OnEnd()
    {
        m_bFinish = false;
    }
    // Update is called once per frame
    void Update()
    {

    }
    //初始化播放  
    public void _Play()
    {

        scrMedia.Play();

        m_bFinish = true;
    }
    //暂停播放  
    public void _pause()
    {
        scrMedia.Pause();
    }

    public void _Stop()
    {
        scrMedia.Stop();
    }
}
