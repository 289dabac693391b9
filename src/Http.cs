/*
 * Runs web requests as coroutines through Unity's WWW and turns each reply into an EventCenter
 * event that carries either a parsed dictionary or the raw text. Form and GET requests are queued
 * in _cache and started by post. JSON requests are queued in _cachepos and started at once by
 * postwww. Both queues are read from the end, so the newest entry goes first. Every finished
 * request calls nextPost, which drains only _cache.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Http : MonoBehaviour
{
    private WWW _request;

    /// <summary>
    /// Each entry is a three-item list of url, EEvent and a WWWForm or null; a null form makes
    /// postHttp issue a GET.
    /// </summary>
    private ArrayList _cache;
    /// <summary>
    /// Each entry holds only the url and the EEvent; the JSON body is passed to postwww as an
    /// argument.
    /// </summary>
    private ArrayList _cachepos;
    private bool _isRequesting;
    /// <summary>
    /// Counts retries made by onError and is reset to 0 after any successful reply.
    /// </summary>
    private int _errorTime;

    private string _serverUrl = string.Empty;
    public void Awake()
    {
		_cache = new ArrayList();
        _cachepos = new ArrayList();
    }
    /// <summary>
    /// Counting from 0, calls 1 to 11 each retry the next request; the twelfth call finds 11 and
    /// only reports, until a success resets the count.
    /// </summary>
    public void onError()
    {
        if (_errorTime > 10)
        {
            GameUtil.showToolTips("网络异常");
            Log.errorTrace("网络异常");
            return;
        }
        _errorTime++;
        nextPost();
    }

    public void onTimeOut()
    {
        GameUtil.showToolTips("网络异常");
        Log.errorTrace("您的请求已超时,请检查您的网络环境并重试"); 
    }

 
    public void send(string url, EEvent type, WWWForm data = null)
    {
        List<object> obj = new List<object>(3);
		obj.Add(url);
		obj.Add(type);
		obj.Add(data);
		
        _cache.Add(obj);       
        post();
    }
	public void sendpos(string url, EEvent type, string json)
	{
		List<object> obj = new List<object>(3);
		obj.Add(url);
		obj.Add(type);
		
		_cachepos.Add(obj);

		postwww(json);

	}


	public void postwww(string json)
	{
		if (_cachepos.Count <= 0)
		{
			return;
		}
		
		List<object> obj = _cachepos[_cachepos.Count -1] as List<object>;
		string url = (string)obj[0];
		int type = (int)obj[1];

		_isRequesting = true;
		_cachepos.RemoveAt(_cachepos.Count -1);
		
		StartCoroutine(posthttp(url, type, json));
	}

	/// <summary>
	/// A byte body makes WWW send a POST, here the UTF-8 bytes of json with a JSON content type.
	/// </summary>
	private IEnumerator posthttp (string url,int type,string json)
	{

		Dictionary<string, string> header = new Dictionary<string, string>();
		header["Content-Type"] = "application/json";
		header.Add ("CLEARANCE", "YOUR_CLEARANCE_TOKEN");


		WWW www = new WWW(url,System.Text.Encoding.UTF8.GetBytes(json),header);

		yield return www;

		if (www.error == null)
		{
			_errorTime = 0;
			Dictionary<string, object> arr = null;

			if (www.text != null && www.text != string.Empty)
			{
				
				Debug.Log(www.text);

				arr = GameUtil.JsonDeserializeDics(www.text);
				// A body that is not a JSON object falls back to the raw text; an empty body sends
				// no event.
				if (arr == null)
				{
					EventCenter.SendEvent(new Events((EEvent)type, www.text));
				}
				else
				{
					EventCenter.SendEvent(new Events((EEvent)type, arr));
				}

			}
			nextPost();
		}
		else
		{
			// On failure no event is sent, so listeners for this EEvent get nothing.
			GameUtil.showToolTips("网络异常");
			Log.errorTrace("Http错误代码:" + www.error);
			nextPost();
		}
		
	}



    public void post()
    {
        if (_cache.Count <= 0)
        {
            return;
        }

        List<object> obj = _cache[_cache.Count -1] as List<object>;
        string url = (string)obj[0];
        int type = (int)obj[1];

        WWWForm data = (WWWForm)obj[2];
		
        _isRequesting =true;
        _cache.RemoveAt(_cache.Count -1);
        StartCoroutine(postHttp(url, type, data));
    }
    

    /// <summary>
    /// A form makes WWW send a POST, and no form makes it send a GET.
    /// </summary>
    private IEnumerator postHttp(string url,int type,WWWForm data = null)
    {
		Log.trace(url);
        WWW www;
        if (data != null)
        {
			
			www = new WWW(url, data);
			
            yield return www;
        }
        else
        {
            www = new WWW(url);
            yield return www;
        }

		Log.trace("资源路径信息"+www.text);

        if (www.error == null)
        {
            _errorTime = 0;
            Dictionary<string, object> arr = null;

            if (www.text != null && www.text != string.Empty)
            {
                arr = GameUtil.JsonDeserializeDics(www.text);

                if (arr == null)
                {
					EventCenter.SendEvent(new Events((EEvent)type, www.text));
                }
                else
                {
					EventCenter.SendEvent(new Events((EEvent)type, arr));
                }

            }
            nextPost();
        }
        else
        {
            GameUtil.showToolTips("网络异常");
			
			 Log.errorTrace("Http错误代码:"+www.error);
            nextPost();
        }
    }
    
    
    public void nextPost()
    {
        _isRequesting = false;
        post();
    }




}
