/*
 * Stand-in for MediaPlayerCtrl (the video player plug-in on a renderer): Load, Play, Pause, Stop,
 * UnLoad and OnEnd. Playing opens the file (a file:// path); a missing file plays nothing. A video
 * that plays ends after a few seconds of frames and raises OnEnd. Starts and stops print a line.
 */
using System;
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public const float Length = 3f;

    public delegate void VideoEnd();
    public event VideoEnd OnEnd;

    public string m_strFileName;
    public bool m_bAutoPlay = true;
    private bool playing;
    private float position;

    void Start()
    {
        if (m_bAutoPlay && !string.IsNullOrEmpty(m_strFileName)) Play();
    }

    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        position = 0;
        if (m_bAutoPlay) Play();
    }

    public void Play()
    {
        string file = m_strFileName == null ? null : m_strFileName.Replace("file://", "");
        if (file == null || !File.Exists(file))
        {
            Console.WriteLine("video: cannot open " + m_strFileName);
            return;
        }
        playing = true;
        Console.WriteLine("video: play " + Path.GetFileName(file) + " on " + name);
    }

    public void Pause()
    {
        if (playing) Console.WriteLine("video: pause on " + name);
        playing = false;
    }

    public void Stop()
    {
        if (playing) Console.WriteLine("video: stop on " + name);
        playing = false;
        position = 0;
    }

    public void UnLoad()
    {
        Stop();
        m_strFileName = null;
    }

    void Update()
    {
        if (!playing) return;
        position += Time.deltaTime;
        if (position < Length) return;
        playing = false;
        position = 0;
        Console.WriteLine("video: end on " + name);
        OnEnd?.Invoke();
    }
}
