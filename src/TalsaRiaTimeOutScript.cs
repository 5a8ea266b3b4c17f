/*
 * Shows a timeout window that retries a request when its button is clicked. Each Create overload
 * stores one kind of request: a named message with success and failure callbacks, a raw HTTP
 * buffer with its receiver, or a plain action. OnConnect resends whichever one is set and then
 * destroys the window.
 */
using UnityEngine;
using LitJson;

public class TalsaRiaTimeOutScript : MonoBehaviour {
	public UIButton btn;
	[HideInInspector]
	public string func;
	[HideInInspector]
	public JsonData param;
	[HideInInspector]
	public byte[] buf;
	[HideInInspector]
	public Message.CallbackNew call;
	[HideInInspector]
	public Message.CallbackFail callbackFail;
	[HideInInspector]
	public Http.OnRecv call2;
	public System.Action callt;
	
	public static void Create(string func, JsonData param, Message.CallbackNew callback, Message.CallbackFail callbackFail)
	{	
		var obj = TalsaRiaMgr.CreateWindow<TalsaRiaTimeOutScript>("UIs/Dialog/TimeOut");
		obj.func = func;
		obj.param = param;
		obj.call = callback;
		obj.callbackFail = callbackFail;
	}
	
	public static void Create(byte[] param, Http.OnRecv callback)
	{
		var obj = TalsaRiaMgr.CreateWindow<TalsaRiaTimeOutScript>("UIs/Dialog/TimeOut");
		obj.buf = param;
		obj.call2 = callback;
	}
	
	public static void Create(System.Action callback)
	{
		var obj = TalsaRiaMgr.CreateWindow<TalsaRiaTimeOutScript>("UIs/Dialog/TimeOut");
		obj.callt= callback;
	}
	
	void Start () {
		EventDelegate.Add (btn.onClick, OnConnect);
		if (func == "getnotice") {
			Log.i(Message.Url);
		}
	}
	
	void OnConnect()
	{
		// The checks run in the order call, call2, callt, so only the first non-null one is
		// retried; if none is set, the click just destroys the window.
		if (call != null) {
			Message.Send(func, param, call, callbackFail, true);	
		}
		else if (call2 != null) {
			Http.Send(buf, call2);	
		}
		else if(callt != null) {
			callt.Invoke();
		}
		Destroy(gameObject);	
	}
}
