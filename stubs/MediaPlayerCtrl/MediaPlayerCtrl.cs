/*
 * Stand-in for MediaPlayerCtrl (the video player plug-in on a renderer): Load, Play, Pause, Stop,
 * UnLoad and OnEnd. Playing opens the file (a file:// path); a missing file plays nothing. Play
 * while the same file plays goes on playing; after Pause it resumes. A video that plays (its
 * object shown) ends after a few seconds of frames and raises OnEnd. Starts, stops and ends print
 * a line.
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
    private string opened;
    private bool playing;
    private float position;

    void Start()
    {
        if (m_bAutoPlay && !string.IsNullOrEmpty(m_strFileName)) Play();
    }

    /// <summary>Opens another file; with m_bAutoPlay it starts playing.</summary>
    public void Load(string strFileName)
    {
        Stop();
        opened = null;
        m_strFileName = strFileName;
        if (m_bAutoPlay) Play();
    }

    public void Play()
    {
        string file = m_strFileName == null ? null : m_strFileName.Replace("file://", "");
        if (string.IsNullOrEmpty(file) || !File.Exists(file))
        {
            Console.WriteLine("video: cannot open " + m_strFileName + " on " + name);
            return;
        }
        if (playing && file == opened) return;
        if (file != opened) position = 0;
        opened = file;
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
        opened = null;
        m_strFileName = null;
    }

    void Update()
    {
        if (!playing) return;
        position += Time.deltaTime;
        if (position < Length - 1e-4f) return;
        playing = false;
        position = 0;
        Console.WriteLine("video: end on " + name);
        OnEnd?.Invoke();
    }
}
