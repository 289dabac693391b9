/*
 * Holds one process-wide reference to the background music source. A caller stores it with
 * setBackMusicAsset and others read it back with getBackMusicAsset. clearAudio drops the
 * reference, so the getter returns null until a source is set again.
 */
using UnityEngine;
/// <summary>
/// 声音、音乐全局控制类
/// </summary>
public class AudioObj
{

    private AudioObj()
    {
    }

    private static AudioObj _instance = null;

    public static AudioObj GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AudioObj();

        }
        return _instance;
    }
    /// <summary>
    /// 后台音乐
    /// </summary>
    private AudioSource _backMusic;

    #region 获取和设置类对象
    /// <summary>
    /// 设置后台音乐对象
    /// </summary>
    /// <param name="music"></param>
    public void setBackMusicAsset(AudioSource music)
    {
        _backMusic = music;
    }
    public AudioSource getBackMusicAsset()
    {
        return _backMusic;
    }
    #endregion


    /// <summary>
    /// 清理
    /// </summary>
    public void clearAudio()
    {
        _backMusic = null;

    }

}
