/*
 * Lazily built singleton that, on the first GetInstance call, takes the Http, DownLoadCenter and
 * music AudioSource components from pooled objects and hands them out, along with a music on/off
 * flag.
 */
using UnityEngine;


public class InitModel
{
	private Http _http;
	private DownLoadCenter _down;
	private AudioSource _music;

	private GameObject _tips;

	/// <summary>
	/// Stays false until setMusicState is called.
	/// </summary>
	private bool _musicState;
	private InitModel()
	{

	}
	
	private static InitModel _instance = null;
	/// <summary>
	/// The pool lookups run only once, so every later call returns the same components.
	/// </summary>
	public static InitModel GetInstance()
	{
		
		if (_instance == null)
		{
			_instance = new InitModel();
			_instance._http = PoolCenter.GetInstance().getObject("HttpPool","HttpController").GetComponent<Http>();
			_instance._down = PoolCenter.GetInstance().getObject("ResoucePool","ResouceController").GetComponent<DownLoadCenter>();
			_instance._music = PoolCenter.GetInstance().getObject("prefabPool","music").GetComponent<AudioSource>();

		}
		
		return _instance;
		
	}
	public Http getHttpObj()
	{
		return _http;
	}
	public DownLoadCenter getDownLoadObj()
	{
		return _down;
	}
	public AudioSource getBackMusic()
	{
		return _music;
	}
	public bool getMusicState()
	{
		
		return _musicState;
	}

	public void setMusicState(bool state)
	{
		_musicState = state;
	}
}
