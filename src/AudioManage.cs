/*
 * Plays clips from one shared Mp3 array on two audio sources, Audio for background music and
 * Audioeffect for effects, and each source can loop or stop. Other scripts reach the component
 * through GetInstance, which returns the instance that Awake stored, so they should call it only
 * after this component has awoken.
 */
using UnityEngine;

public class AudioManage : MonoBehaviour
{

    public AudioClip[] Mp3;
    [HideInInspector]
    public AudioSource Audio;
    public AudioSource Audioeffect;

    private AudioManage()
    {
    }

    private static AudioManage _instance = null;

    public static AudioManage GetInstance()
    {
        if (_instance == null)
        {
            _instance = new AudioManage();

        }
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// 背景循环播放函数
    /// </summary>
    /// <param name="stp">播放背景</param>
    /// <param name="i">背景音乐下标</param>
    /// <param name="loop">循环播放背景音乐</param>
    public void playaudio(bool stp, int i, bool loop = false)
    {
        // When stp is false, the index and loop flag are ignored and the source is only stopped,
        // and only if one is assigned.
        if (stp)
        {
            Audio.clip = Mp3[i];
            Audio.Play();
            if (loop)
                Audio.loop = true;
            else
                Audio.loop = false;

        }
        else
        {
            if (Audio != null)
                Audio.Stop();

        }
    }
    /// <summary>
    /// 特效播放函数
    /// </summary>
    /// <param name="stp">播放背景</param>
    /// <param name="i">特效音效下标</param>
    /// <param name="loop">循环播放背景音乐</param>
    public void playAudioeffect(bool stp, int i, bool loop = false)
    {
        // Works like playaudio but on Audioeffect; both read Mp3, so a given index picks the same
        // clip for either source.
        if (stp)
        {
            Audioeffect.clip = Mp3[i];
            Audioeffect.Play();
            if (loop)
                Audioeffect.loop = true;
            else
                Audioeffect.loop = false;

        }
        else
        {
            if (Audioeffect != null)
                Audioeffect.Stop();

        }
    }



}
