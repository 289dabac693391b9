/*
 * A global event bus: one static EventDispatcher serves the whole app. Listeners register under an
 * int id or an EEvent, and EEvent ids are cast to int, so both overloads share one id space.
 * Events carries an id and an optional payload. AbstractClass defines the native calls for cart,
 * product and marketing. The Android version passes the method name and data to
 * MyAndroidPlayer.SendMessage, and the iOS version calls native functions linked into the app.
 */
using UnityEngine;

public class EventCenter
{
	/// <summary>
	/// Created by the static initializer, so it is usable even though Init does nothing.
	/// </summary>
	private static EventDispatcher _dispacher = new EventDispatcher();

	public static void Init()
	{
		
	}

	/// <summary>
	/// Removes every listener at once, so anything that should keep receiving events must register
	/// again.
	/// </summary>
	public static void Destroy()
	{
		_dispacher.Clear();
	}
	
	public static void AddEventListener(int evtid, EventCallBack listener)
	{
		_dispacher.RegisterEventListener(evtid, listener);
	}
	
	public static void RemoveEventListener(int evtid, EventCallBack listener)
	{
		_dispacher.UnRegisterEventListener(evtid, listener);
	}
	
	/// <summary>
	/// The EEvent is cast to int, so it matches listeners registered with the same numeric id.
	/// </summary>
	public static void AddEventListener(EEvent evtid, EventCallBack listener)
	{
		_dispacher.RegisterEventListener((int)evtid, listener);
	}
	
	public static void RemoveEventListener(EEvent evtid, EventCallBack listener)
	{
		_dispacher.UnRegisterEventListener((int)evtid, listener);
	}

	public static void AddEventListener(EEvent evtid, IEventListener listener, EventCallBack callback)
	{
		_dispacher.RegisterEventListener((int)evtid, listener, callback);
	}

	public static void RemoveEventListener(EEvent evtid, IEventListener listener, EventCallBack callback)
	{
		_dispacher.UnRegisterEventListener((int)evtid, listener, callback);
	}
	
	public static void SendEvent(Events evt)
	{
		_dispacher.DispatchEvent(evt);
	} 
	/// <summary>
	/// The event is sent with null data.
	/// </summary>
	public static void SendEvent(EEvent evtid)
	{
		_dispacher.DispatchEvent(new Events((int)evtid));
	}
	
}

/// <summary>
/// A value type whose id and data cannot change after construction.
/// </summary>
public struct Events
{
	private int _id;
	private object _data;
	
	public Events(int id,object data)
	{
		_id = id;
		_data = data;
	}
	
	public Events(int id)
	{
		_id = id;
		_data = null;
	}
	/// <summary>
	/// Data defaults to null, so new Events(EEvent.x) resolves here.
	/// </summary>
	public Events(EEvent id,object data = null)
	{
		_id = (int)id;
		_data = data;
	}
	
	public int id
	{
		get
		{
			return _id;
		}

	}
	
	public object Data
	{
		get
		{
			return _data;
		}
	}
	
	/// <summary>
	/// A direct cast: for an Http reply, Data is either a Dictionary&lt;string, object&gt; or a
	/// string, and asking for the wrong one throws InvalidCastException.
	/// </summary>
	public T GetData<T>()
	{
		return (T)_data;
	}
}

/// <summary>
/// Pairs a listener object with the callback it registered.
/// </summary>
public struct EventListener
{
	public IEventListener listener;
	public EventCallBack callBack;

	public EventListener(IEventListener l,EventCallBack c)
	{
		listener = l;
		callBack = c;
	}
}

/// <summary>
/// Each native call takes a single string.
/// </summary>
public abstract class AbstractClass
{
    public abstract void splashStop(string data);
    public abstract void addToCart(string data);
    public abstract void getGoodsId(string data);
    public abstract void getMarketing(string data);
    public abstract void goGoodsDetail(string data);
}


/// <summary>
/// The method names passed on must match the names the Android side handles.
/// </summary>
public class AndroidInterface : AbstractClass
{
    public override void splashStop(string data)
    {
        UnityEngine.Debug.Log("splashStop");
        MyAndroidPlayer.SendMessage("splashStop", data);
    }

    public override void addToCart(string data)
    {
        UnityEngine.Debug.Log("addToCart");
        MyAndroidPlayer.SendMessage("addToCart", data);
    }

    public override void getGoodsId(string data)
    {
		UnityEngine.Debug.Log("getGoodsId");
        MyAndroidPlayer.SendMessage("getGoodsId", data);
    }

    public override void getMarketing(string data)
    {
        UnityEngine.Debug.Log("getMarketing");
        MyAndroidPlayer.SendMessage("getMarketing", data);
    }
    public override void goGoodsDetail(string data)
    {
        UnityEngine.Debug.Log("getMarketing");
        MyAndroidPlayer.SendMessage("goGoodsDetail", data);
    }
}


/// <summary>
/// DllImport("__Internal") binds to functions linked into the iOS app, and a missing native
/// function throws EntryPointNotFoundException when called.
/// </summary>
public class IOSInterface : AbstractClass
{
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _splashStop(string wenwen);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _addToCart(string wenwen);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _getGoodsId(string wenwen);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _getMarketing(string wenwen);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void _goGoodsDetail(string wenwen);

    public override void splashStop(string wenwen)
    {
        _splashStop(wenwen);
    }

    public override void addToCart(string wenwen)
    {
        _addToCart(wenwen);
    }

    public override void getGoodsId(string wenwen)
    {
        _getGoodsId(wenwen);
    }


    public override void getMarketing(string wenwen)
    {
        _getMarketing(wenwen);
    }

    public override void goGoodsDetail(string wenwen)
    {
        _goGoodsDetail(wenwen);
    }


    
}
