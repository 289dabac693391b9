/*
 * Lets other scripts play, pause or stop a MediaPlayerCtrl through the singleton. m_bFinish tracks
 * whether a play started by _Play is still running: _Play sets it true and the player's end event
 * clears it.
 */
using UnityEngine;

public class saoqiangMedaiPlayer : MonoBehaviour {
    private static saoqiangMedaiPlayer _instance = null;
    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish;

    private saoqiangMedaiPlayer() { }

    public static saoqiangMedaiPlayer GetInstance()  //获取单例
    {
        if (_instance == null)
        {
            _instance = new saoqiangMedaiPlayer();
        }
        return _instance;
    }
    private void Awake()  //Awake初始化
    {
        _instance = this;
        // scrMedia has to be assigned before Awake, because the end handler is hooked up here.
        scrMedia.OnEnd += OnEnd;
    }
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnEnd()
    {
        m_bFinish = false;

    }
    public void _Play()
    {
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
}
