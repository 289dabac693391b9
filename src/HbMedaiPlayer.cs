/*
 * Wraps a MediaPlayerCtrl behind a static instance. _Play starts the video and sets m_bFinish, the
 * player's OnEnd callback (attached in Start) clears it, and _pause and _Stop pass straight
 * through to the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class HbMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;
    /// <summary>
    /// Reads true from a _Play call until the player reports that playback ended.
    /// </summary>
    public bool m_bFinish = false;
    /// <summary>
    /// 单例模式
    /// </summary>
    private HbMedaiPlayer() { }
    private static HbMedaiPlayer _instance = null;
    public static HbMedaiPlayer GetInstance()
    {

        if (_instance == null)
        {
            _instance = new HbMedaiPlayer();

        }
        return _instance;
    }

    void Awake()
    {
        // Awake stores the scene component, so GetInstance calls made after it return this object.
        _instance = this;

    }

    // Use this for initialization
    void Start()
    {
       scrMedia.OnEnd += OnEnd;
    }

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
