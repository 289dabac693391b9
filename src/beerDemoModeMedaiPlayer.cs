/*
 * Wraps a MediaPlayerCtrl that plays the campaign video from local storage. m_bFinish is true from
 * _Play until the player raises its end event.
 */
using UnityEngine;

public class beerDemoModeMedaiPlayer : MonoBehaviour
{
    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish;
    private beerDemoModeMedaiPlayer()
    {
    }
    private static beerDemoModeMedaiPlayer _instance = null;
    public static beerDemoModeMedaiPlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new beerDemoModeMedaiPlayer();
        }
        return _instance;
    }
    void Awake()
    {
        _instance = this;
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
