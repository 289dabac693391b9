using UnityEngine;





public class shaoqiangMedaiPlayer : MonoBehaviour
{
    private shaoqiangMedaiPlayer()
    {
    }
    private static shaoqiangMedaiPlayer _instance = null;
    public static shaoqiangMedaiPlayer GetInstance()
    {
        if (_instance == null)
        {
            _instance = new shaoqiangMedaiPlayer();
        }
        return _instance;
    }

    public MediaPlayerCtrl scrMedia;
    public bool m_bFinish;
    void Awake()
    {
        _instance = this;
        scrMedia.OnEnd += OnEnd;
    }

    void Start()
    { }

    void Update()
    { }



    void OnEnd()
    {
        m_bFinish = false;
    }

    public void _Play()//播放

    {
        scrMedia.m_strFileName = "file://" + Application.persistentDataPath + "/" + AssetUrlModel.GetInstance().getmaterialName() + ".mp4";

        scrMedia.Play();

        m_bFinish = true;

    }

    public void _Load()
    {
        scrMedia.Load("file://" + Application.persistentDataPath + "/" + AssetUrlModel.GetInstance().getmaterialName() + ".mp4");

    }
    public void _pause()
    {

        scrMedia.Pause();

    }
    public void _Stop()
    {
        // The file name is emptied before stopping, and _Play sets it again before its next Play.
        scrMedia.m_strFileName = string.Empty;
        scrMedia.Stop();
    }

    public void _UnLoad()
    {
        scrMedia.UnLoad();

    }

}
