/*
 * Wraps a MediaPlayerCtrl behind a static instance. _Play starts the video and sets m_bFinish, the
 * OnEnd callback attached in Awake clears it, and _pause and _Stop forward to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class HbmMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish = false;
    /// <summary>
    /// 单例模式
    /// </summary>
    private HbmMedaiPlayer() { }
    private static HbmMedaiPlayer _instance = null;
    public static HbmMedaiPlayer GetInstance()
    {

        if (_instance == null)
        {
            _instance = new HbmMedaiPlayer();

        }
        return _instance;
    }
    // Use this for initialization
    void Awake()
    {
        _instance = this;
        // Hooking OnEnd in Awake rather than Start means the callback is in place before any other
        // script's Start can call _Play.
        scrMedia.OnEnd += OnEnd;
    }
    void Start()
    {


    }
    //播放完成回调  
    private void OnEnd()
    {
        // After this runs, m_bFinish reads true only while a started video has not yet finished.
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
