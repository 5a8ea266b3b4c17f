/*
 * Sends game requests to a server as POST bodies and hands the decoded replies to caller
 * callbacks. A public Send, SendAsyn or SendCompress call starts a coroutine on GameMgr.global.
 * The coroutine builds an HttpReq, packs the function name and JsonData parameters with
 * MessagePack, and starts an asynchronous HttpWebRequest whose thread-pool callbacks fill a shared
 * RequestState. It then polls req.Finish once per fixed update until a callback increments the
 * finish counter. HandleHttpPost then runs the request's post handler, which decodes the bytes
 * (MessagePack, or gzip then JSON on the compressed path) and routes the error code through
 * HandleRecv; failed requests that asked for reconnect go to TalsaRiaTimeOutScript, and a WWW path
 * and a socket path reuse the same HttpReq.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using LitJson;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;
using MsgPack;
using MsgPack.Serialization;
using System.Threading;

/// <summary>
/// All members are static; coroutines are started on GameMgr.global rather than on an instance of
/// this class.
/// </summary>
public class Message : MonoBehaviour
{	
	//http短连接
	private const int BUFFER_SIZE = 1024;
	private static bool sending = false;
	public static bool isSending {
		get { return sending; }
	}
	/// <summary>
	/// PackSendParam writes this into each packed request under the "version" key.
	/// </summary>
	public static string ver = "1.0.1"; // 与服务器交互版本号
	/// <summary>
	/// Milliseconds; used as the RequestState timeout by most send paths, while _SendCompress
	/// passes 100000 instead.
	/// </summary>
	public static int DefaultTimeout = 6000;
	
	
	public static string areaName;
	/// <summary>
	/// Target of every WebRequest.Create and WWW call, so it must be set through Url before any
	/// send.
	/// </summary>
	private static string url;
	private static string user;
	private static string passwd;
	
	public static string Url {
		get{
			return Message.url;
		}
		set {
			Message.url = value;
		}
	}
	public static string User {
		get{
			return Message.user;
		}
		set {
			Message.user = value;
		}
	}
	public static string Passwd {
		get{
			return Message.passwd;
		}
		set {
			Message.passwd = value;
		}
	}
	
	/// <summary>
	/// PackSendParam adds this to each packed request under the "token" key.
	/// </summary>
	public static string Token { get; set; }
	public static int accountUID { get; set; }
	public static string platformAccountUID { get; set; }
	
	
	/// <summary>
	/// Receives the decoded reply; HandleRecv calls it when error is 0, or for any error outside
	/// its up-front set when no failure callback was given.
	/// </summary>
	public delegate void CallbackNew(JsonData json);
	/// <summary>
	/// Receives the nonzero server error code from HandleRecv.
	/// </summary>
	public delegate void CallbackFail(int error);
	
	/// <summary>
	/// Post handler run once a request finishes; HandlePostData and HandlePostCompressData return
	/// true when they decoded the reply.
	/// </summary>
	public delegate bool OnHandleHttpPost(HttpReq req);
	public delegate void OnLuaRecv(byte[] buf);
	
	/// <summary>
	/// Per-request transfer state shared between the caller's coroutine and the thread-pool
	/// callbacks; the callbacks append response bytes to buffer and signal completion by
	/// incrementing _finish, which the coroutine polls.
	/// </summary>
	public class RequestState 
	{
		/// <summary>
		/// Request body written to the request stream; ContentLength is set from its length.
		/// </summary>
		public byte[] bufferReq;
		/// <summary>
		/// Scratch chunk for asynchronous reads; only the bytes actually read are copied into
		/// buffer after each read.
		/// </summary>
		public byte[] bufferRead;
		/// <summary>
		/// Accumulated response body; an empty buffer after finishing is what IsOK reports as
		/// failure.
		/// </summary>
		public List<byte> buffer = new List<byte>();
		public HttpWebRequest request;
		public HttpWebResponse response;
		public Stream responseStream;
		public JsonData jsd;
		private bool _failed;
		public bool reconnect;
		/// <summary>
		/// A counter rather than a flag so Interlocked.Increment can set it from any thread; any
		/// value above zero means finished.
		/// </summary>
		public int _finish; // ready
		/// <summary>
		/// Milliseconds; the constructor always replaces this default.
		/// </summary>
		public int timeout = 20000;
		public RequestState(byte[] req, bool _reconnect, int _timeout)
		{
			// Reset allocates bufferRead; on a fresh object its close steps do nothing because the
			// handles are still null.
			this.Reset();
			bufferReq = req;
			reconnect = _reconnect;
			timeout = _timeout;
		}
		public bool Failed
		{
			get
			{
				return _failed;
			}
			
			// Setting true clears buffer, so IsOK turns false even if part of the body was read
			// before the error.
			set
			{
				this._failed = value;
				if(value)
					buffer.Clear();
			}
		}
		// 是否接收完成,网络错误也可能完成
		public bool IsFinish
		{
			get
			{
				return _finish > 0;
			}
		}
		/// <summary>
		/// Success is judged only by received bytes: a finished request with an empty body counts
		/// as failed.
		/// </summary>
		public bool IsOK
		{
			get
			{
				return buffer.Count > 0;
			}
		}
		
		/// <summary>
		/// Closes the stream and the response before aborting the request, then clears the received
		/// data and the finish and failure marks; TimeoutCallback uses this to drop a stalled
		/// transfer.
		/// </summary>
		public void Reset()
		{
			if (responseStream != null)
			{
				responseStream.Close();
				responseStream = null;
			}
			
			if (response != null)
			{
				response.Close();
				response = null;
			}
			
			if(request != null)
			{
				request.Abort();
				request = null;
			}
			
			bufferRead = new byte[BUFFER_SIZE];
			buffer.Clear();
			_finish = 0;
			_failed = false;
		}
		
		/// <summary>
		/// Releases the handles in the same order as Reset but keeps buffer and the flags, so
		/// Result stays readable after HttpReq.Close.
		/// </summary>
		public void Close()
		{
			if (responseStream != null)
			{
				responseStream.Close();
				responseStream = null;
			}
			
			if (response != null)
			{
				response.Close();
				response = null;
			}
			
			if(request != null)
			{
				request.Abort();
				request = null;
			}
		}
	}
	
	/// <summary>
	/// One logical call, carrying either func and param for PackSendParam or a prebuilt luaBuff,
	/// plus the callbacks, the post handler and the wait UI object that is destroyed when the call
	/// ends.
	/// </summary>
	public class HttpReq
	{
		public byte[] luaBuff;
		public string func;
		public JsonData param;
		public CallbackNew callback;
		public CallbackFail callbackFail;
		public Http.OnRecv luaCallback;
		public OnHandleHttpPost postHandler;
		public bool reconnect = false;
		public GameObject uw = null; // wait ui
		public int ok;
		public RequestState myRequestState;
		/// <summary>
		/// Set by _SendTimeout so that _SendUnity skips a WWW that has already been disposed.
		/// </summary>
		public bool isAbort = false;
		private bool isOk = false;
		public HttpReq()
		{
			ok = 0;
		}
		
		/// <summary>
		/// Clears the shared current-request slot under locker, whether or not it held this
		/// request, then releases the connection; Result stays usable because RequestState.Close
		/// keeps buffer.
		/// </summary>
		public void Close()
		{
			lock(locker)
			{
				s_currHttpReq = null;
			}
			myRequestState.Close();
		}
		
		public bool IsOK
		{
			get
			{
				return isOk;
			}
		}
		
		/// <summary>
		/// Reading this has a side effect: once finished, it latches isOk from the byte count, so
		/// IsOK is meaningful only after Finish has returned true.
		/// </summary>
		public bool Finish
		{
			get
			{
				bool isFinish = myRequestState.IsFinish;
				if(isFinish)
				{
					isOk = myRequestState.IsOK;
				}
				return isFinish;
			}
		}
		
		public byte[] Result
		{
			get
			{
				// Copies the accumulated bytes, so each read allocates a new array.
				return myRequestState.buffer.ToArray();
			}
		}
	}
	
	/// <summary>
	/// On a parse failure it logs and returns an object whose error field is -1001, so HandleRecv
	/// treats the reply as a nonzero error instead of throwing.
	/// </summary>
	private static JsonData ToJsonData(string data)
	{
		try {
			return JsonMapper.ToObject(data);
		} catch(Exception e) {
			Debug.LogException(e);
		}
		return JsonMapper.ToObject("{\"error\":-1001}");
	}
	
	/// <summary>
	/// Runs on a thread-pool thread when the response wait registered in ReadRequestCallback ends;
	/// when timedOut is false the response came first and nothing is done.
	/// </summary>
	private static void TimeoutCallback(object state, bool timedOut)
	{
	    if (timedOut)
		{
		  RequestState state2 = ((RequestState)state);
	      Debug.LogError("Http Timeout");
		  // Failed must be set after Reset, because Reset clears the failure flag.
		  state2.Reset();
		  state2.Failed = true;
		  // Marks the request finished so the polling coroutine stops waiting.
		  Interlocked.Increment(ref state2._finish);
		}
	}
	
	/// <summary>
	/// Second step of the chain started by HttpRequest: writes the body, starts the response
	/// request and registers a one-shot timeout wait; on success it returns early and leaves the
	/// finish mark to the later callbacks.
	/// </summary>
	private static void ReadRequestCallback(IAsyncResult asynchronousResult) 
	{
		  RequestState myRequestState = (RequestState)asynchronousResult.AsyncState;
		  try 
		  {
			HttpWebRequest myHttpWebRequest1 = (HttpWebRequest)myRequestState.request;
			Stream newStream = myHttpWebRequest1.EndGetRequestStream(asynchronousResult);
			
			// Send the data.
			newStream.Write(myRequestState.bufferReq, 0, myRequestState.bufferReq.Length);
			newStream.Close();			
			
			IAsyncResult async = myHttpWebRequest1.BeginGetResponse(new AsyncCallback(RespCallback), myRequestState);
			// The wait is on the BeginGetResponse handle, so only the wait for the response is
			// timed and reading the body afterwards is not; the last argument makes the callback
			// fire at most once.
			ThreadPool.RegisterWaitForSingleObject (async.AsyncWaitHandle, TimeoutCallback, myRequestState, myRequestState.timeout, true);
			return;
		  } 
		  catch( WebException e ) 
		  {
			myRequestState.Failed = true;
			Debug.LogError("ReadRequestCallback StatusCode:" + e.Status);
			Debug.LogError("This program is expected to throw WebException on successful run.\n\nException Message :" + e.Message);
			if(e.Status == WebExceptionStatus.ProtocolError ) 
			{
				Debug.LogError("Status Code : " + ((HttpWebResponse)e.Response).StatusCode);
				Debug.LogError("Status Description : " + ((HttpWebResponse)e.Response).StatusDescription);
			}
		  }
		  catch (Exception e) 
		  {
				myRequestState.Failed = true;
				Debug.LogError("Exception raised!");
				Debug.LogError("Source : " + e.Source );
				Debug.LogError("Message : " + e.Message );
			}
			// Reached only after an exception, so the coroutine sees a finished request with
			// Failed set and an empty buffer.
			Interlocked.Increment(ref myRequestState._finish);
	}
	
	/// <summary>
	/// Starts the chain HttpRequest, ReadRequestCallback, RespCallback, ReadCallBack and returns at
	/// once; the caller observes completion only through req.Finish.
	/// </summary>
	public static void HttpRequest(HttpReq req, int timeout, byte[] buf)
	{
		req.myRequestState = new RequestState(buf, req.reconnect, timeout);
		
		HttpWebRequest myHttpWebRequest1 = (HttpWebRequest)WebRequest.Create(Url);

		// Set Method to POST
		myHttpWebRequest1.Method="POST";
		myHttpWebRequest1.ContentType = "application/x-www-form-urlencoded";
		
		// Set content length based on send data byte length.
		myHttpWebRequest1.ContentLength = req.myRequestState.bufferReq.Length;

		// Stored before BeginGetRequestStream because the callback finds the request only through
		// the state object when it calls EndGetRequestStream.
		req.myRequestState.request = myHttpWebRequest1;
		
		// Get Stream object 
		myHttpWebRequest1.BeginGetRequestStream(
						new AsyncCallback(ReadRequestCallback), 
						req.myRequestState);
	}
	
	/// <summary>
	/// Blocking form of the same POST: it needs req.myRequestState to exist already, reads the
	/// whole body in 512-byte chunks and increments _finish once at the end, whether the transfer
	/// succeeded or not.
	/// </summary>
	private static void ThreadHttpRequest(object param)
	{
		HttpReq req = (HttpReq)param;
		
		HttpWebRequest myHttpWebRequest1 = null;
        Stream newStream = null;
        Stream resStream = null;
		HttpWebResponse myHttpWebResponse = null;
		
		try
		{
		myHttpWebRequest1 = (HttpWebRequest)WebRequest.Create(Url);

		// Set Method to POST
        myHttpWebRequest1.Method=  "POST";
        myHttpWebRequest1.ContentType = "application/x-www-form-urlencoded";
		
        // Set content length based on send data byte length.
        myHttpWebRequest1.ContentLength = req.myRequestState.bufferReq.Length;
		myHttpWebRequest1.Timeout = req.myRequestState.timeout;
        	myHttpWebRequest1.ReadWriteTimeout = req.myRequestState.timeout;
		myHttpWebRequest1.KeepAlive = false; // iphone关闭快
		
		// Get Send Data Stream 
        newStream = myHttpWebRequest1.GetRequestStream();

		// Send the data.
        newStream.Write(req.myRequestState.bufferReq, 0, req.myRequestState.bufferReq.Length);
		newStream.Close();
		// Nulled after closing so the finally block does not close it a second time.
		newStream = null;

		// Get response
        myHttpWebResponse = (HttpWebResponse)myHttpWebRequest1.GetResponse();

		// Get response stream
        resStream = myHttpWebResponse.GetResponseStream();

		byte[] tempBytes = new byte[512];
		int n = resStream.Read(tempBytes, 0, 512);
		while(n > 0) {
			byte[] tmp = new byte[n];
			Array.Copy(tempBytes, tmp, n);
			req.myRequestState.buffer.AddRange(tmp);
			n = resStream.Read(tempBytes, 0, 512);
		}
		
		resStream.Close();
		resStream = null;
		myHttpWebResponse.Close();
		myHttpWebResponse = null;
		}
		catch( WebException e ) 
		{
			req.myRequestState.Failed = true;
			Debug.LogError("Source : " + e.Source );
			Debug.LogError("Message : " + e.Message );
		}
		catch (Exception e) 
		{
			req.myRequestState.Failed = true;
			Debug.LogError("Source : " + e.Source );
			Debug.LogError("Message : " + e.Message );
		}
		finally
		{
            if (newStream != null)
            {
                newStream.Close();
                newStream = null;
            }
            if (resStream != null)
            {
                resStream.Close();
                resStream = null;
            }
            if (myHttpWebResponse != null)
            {
                myHttpWebResponse.Close();
                myHttpWebResponse = null;
            }
            // The request is aborted on every outcome, success included, because by then the body
            // has already been copied into buffer.
            if (myHttpWebRequest1 != null)
            {
                myHttpWebRequest1.Abort();
                myHttpWebRequest1 = null;
            }
		}
		
		// Outside finally, but every path reaches it because both catch blocks swallow the
		// exception.
		Interlocked.Increment(ref req.myRequestState._finish);
	}
	
	/// <summary>
	/// Third step: takes the response, keeps it and its stream in the state so Reset and Close can
	/// release them, and starts the first read; the finish mark is left to ReadCallBack unless this
	/// step throws.
	/// </summary>
	private static void RespCallback(IAsyncResult asynchronousResult)
	{
		  RequestState myRequestState = (RequestState)asynchronousResult.AsyncState;
		  try 
		  {
			WebRequest myHttpWebRequest1 = (WebRequest)myRequestState.request;
			myRequestState.response = (HttpWebResponse)myHttpWebRequest1.EndGetResponse(asynchronousResult);
			Stream myResponseStream = myRequestState.response.GetResponseStream();
			myRequestState.responseStream = myResponseStream;
			myResponseStream.BeginRead(myRequestState.bufferRead, 0, BUFFER_SIZE, ReadCallBack, myRequestState);
			return;
		  } 
		  catch( WebException e ) 
		  {
			myRequestState.Failed = true;
			Debug.LogError("RespCallback StatusCode:" + e.Status);
			Debug.LogError("This program is expected to throw WebException on successful run.\n\nException Message :" + e.Message);
			if(e.Status == WebExceptionStatus.ProtocolError ) 
			{
				Debug.LogError("Status Code : " + ((HttpWebResponse)e.Response).StatusCode);
				Debug.LogError("Status Description : " + ((HttpWebResponse)e.Response).StatusDescription);
			}
		  }
		  catch (Exception e) 
		  {
				myRequestState.Failed = true;
				Debug.LogError("Exception raised!");
				Debug.LogError("Source : " + e.Source );
				Debug.LogError("Message : " + e.Message );
			}
			Interlocked.Increment(ref myRequestState._finish);
	}
	
	/// <summary>
	/// Reads the body one BUFFER_SIZE chunk at a time by calling BeginRead again from inside its
	/// own callback; a 0-byte read ends the body, after which the stream and response are closed
	/// and the request is marked finished.
	/// </summary>
	private static void ReadCallBack(IAsyncResult asyncResult)
	{
		  RequestState myRequestState = (RequestState)asyncResult.AsyncState;
		  try 
		  {
			Stream responseStream = myRequestState.responseStream;
			int read = responseStream.EndRead( asyncResult );
			if (read > 0)
			{
				// Copy only the bytes read, because bufferRead is reused by the next BeginRead; a
				// 1500-byte body could arrive, for example, as reads of 1024, 476 and 0 bytes.
				byte[] tmp = new byte[read];
				Array.Copy(myRequestState.bufferRead, tmp, read);
				myRequestState.buffer.AddRange(tmp);
				responseStream.BeginRead( myRequestState.bufferRead, 0, BUFFER_SIZE, ReadCallBack, myRequestState);
				return;
			}
			else
			{
				responseStream.Close();
				myRequestState.responseStream = null; 
				if(myRequestState.response != null)
				{
					myRequestState.response.Close();
					myRequestState.response = null;
				}
			}
		  }
		  catch( WebException e ) 
		  {
			myRequestState.Failed = true;
			Debug.LogError("ReadCallBack StatusCode:" + e.Status);
			Debug.LogError("This program is expected to throw WebException on successful run.\n\nException Message :" + e.Message);
			if(e.Status == WebExceptionStatus.ProtocolError ) 
			{
				Debug.LogError("Status Code : " + ((HttpWebResponse)e.Response).StatusCode);
				Debug.LogError("Status Description : " + ((HttpWebResponse)e.Response).StatusDescription);
			}
		  }
		  catch (Exception e) 
		  {
				myRequestState.Failed = true;
				Debug.LogError("Exception raised!");
				Debug.LogError("Source : " + e.Source );
				Debug.LogError("Message : " + e.Message );
			}
			Interlocked.Increment(ref myRequestState._finish);
	}
	
	/// <summary>
	/// Slot for the current request, guarded by locker; HttpReq.Close and CloseCurrHttpReq set it
	/// back to null.
	/// </summary>
	private static HttpReq s_currHttpReq = null;
	private static object locker = new object();
	/// <summary>
	/// The send coroutines poll this every fixed update and post only once the slot is empty.
	/// </summary>
	public static bool CanHttpReq
	{
		get
		{
			lock(locker)
			{
				return s_currHttpReq == null;
			}
		}
	}
	
	public static void Init()
	{
		Close();
	}
	
	/// <summary>
	/// Stops every coroutine on GameMgr.global, which also abandons any send coroutine still
	/// polling, so those requests never reach their post handler; it then releases the current
	/// request and the socket.
	/// </summary>
	public static void Close()
	{
		if(GameMgr.global != null && GameMgr.globalObj != null)
		{
			GameMgr.global.StopAllCoroutines();
		}
		CloseCurrHttpReq();
		ClientSocket.Close();
	}
	
	private static void CloseCurrHttpReq()
	{
		lock(locker)
		{
			if(s_currHttpReq != null)
			{
				s_currHttpReq.Close();
				s_currHttpReq = null;
				System.GC.Collect();
			}
		}
	}
	
	/// <summary>
	/// Only builds the request object; nothing is sent until it is given to HttpPost, SendUnity or
	/// SendSocket.
	/// </summary>
	public static HttpReq SendHttp(string func, JsonData param, CallbackNew callback, bool reconnect, CallbackFail callbackFail, GameObject uw, OnHandleHttpPost postHandler)
	{
		HttpReq req = new HttpReq(){
			func = func,
			param = param,
			callback = callback,
			callbackFail = callbackFail,
			reconnect = reconnect,
			uw = uw,
			postHandler = postHandler
			};
		
		return req;
	}
	
	/// <summary>
	/// Variant for a prepacked buffer with a Lua callback; reconnect is always on, so a failed post
	/// is handed to TalsaRiaTimeOutScript with the same buffer.
	/// </summary>
	public static HttpReq SendHttp(byte[] buf, Http.OnRecv callback, GameObject uw, OnHandleHttpPost postHandler)
	{
		HttpReq req = new HttpReq();
		req.luaBuff = buf;
		req.param = null;
		req.luaCallback = callback;
		req.callbackFail = null;
		req.reconnect = true;
		req.uw = uw;
		req.postHandler = postHandler;
		return req;
	}
	
	/// <summary>
	/// Uses luaBuff as it is when present and otherwise packs func and param; exceptions from
	/// packing or from starting the request are logged, not rethrown.
	/// </summary>
	public static void HttpPost(HttpReq req, int timeout)
	{
		try
		{
			byte[] buf = null;
			if(req.luaBuff == null)
			{
				buf = PackSendParam(req.func, req.param);
			}
			else
			{
				buf = req.luaBuff;
			}
			
			HttpRequest(req, timeout, buf);
		}
		catch(Exception e)
		{
			Debug.LogException(e);
		}
	}
	
	/// <summary>
	/// The post handler runs first, then the connection is released and the wait UI destroyed; the
	/// retry depends on IsOK, latched by the Finish poll, and not on the handler's return value, so
	/// a reply that arrived but failed to decode is not retried.
	/// </summary>
	public static void HandleHttpPost(HttpReq req)
	{
		req.postHandler(req);
		
		req.Close();
		if(req.uw != null)
			UnityEngine.Object.DestroyImmediate(req.uw);
			
		if(!req.IsOK && req.reconnect)
		{
			if(req.luaCallback == null)
			{
				TalsaRiaTimeOutScript.Create(req.func, req.param, req.callback, req.callbackFail);
			}
			else
			{
				TalsaRiaTimeOutScript.Create(req.luaBuff, req.luaCallback);
			}
		}
	}
	
	/// <summary>
	/// Decodes the body as MessagePack into JsonData and passes it to HandleRecv; it returns true
	/// even when decoding yields null, and false when no bytes arrived or when decoding or a
	/// callback threw.
	/// </summary>
	private static bool HandlePostData(HttpReq req)
	{		
		if(req.IsOK)
		{
			try
			{
				byte[] buffer = req.Result;
				
				JsonData json = new MyMsgPacker(buffer).Get<JsonData>();
				if(json != null)
				{
					HandleRecv(req.callback, req.callbackFail, json);
				}
				return true;
			}
			catch(Exception e)
			{
				Debug.LogException(e);
			}
		}
		
		// Reads func back from param, where PackSendParam wrote it.
		Debug.LogError("send fail:" + (string)req.param["func"]);
		return false;
	}
	
	/// <summary>
	/// Watchdog paired with _SendUnity: after a fixed 7 seconds, if the WWW is not done, it marks
	/// the request aborted, disposes the WWW and, when reconnect is set, hands the call to
	/// TalsaRiaTimeOutScript.
	/// </summary>
	private static IEnumerator _SendTimeout(WWW w, HttpReq req)
    {
		yield return new WaitForSeconds(7);
		
		if(req.uw != null)
			UnityEngine.Object.DestroyImmediate(req.uw);
		
		if(!w.isDone)
		{
			if(!string.IsNullOrEmpty(w.error))
			{
				Debug.LogError(w.error);
			}

			try
			{
				req.isAbort = true;
				w.Dispose();
				
				if(req.reconnect)
				{
					if(req.luaCallback == null)
					{
						TalsaRiaTimeOutScript.Create(req.func, req.param, req.callback, req.callbackFail);
					}
					else
					{
						TalsaRiaTimeOutScript.Create(req.luaBuff, req.luaCallback);
					}
				}
			}
			catch(Exception e)
			{				
				Debug.LogException(e);
			}
		}
    }
	
	/// <summary>
	/// Waits for the WWW, then puts its bytes into the same RequestState fields the HttpWebRequest
	/// path uses, so the shared post handlers can read them.
	/// </summary>
	private static IEnumerator _SendUnity(WWW www, HttpReq req)
	{
		yield return www;
		
		if(req.uw != null)
			UnityEngine.Object.DestroyImmediate(req.uw);

		if(!req.isAbort && www.isDone)
		{
			// Setting _finish directly makes the following Finish read return true and latch IsOK
			// from the byte count.
			req.myRequestState._finish = 1;
			req.myRequestState.buffer.AddRange(www.bytes);
			
			if(req.Finish)
			{
				req.postHandler(req);
			}
		}
	}
	
	/// <summary>
	/// In this WWW path the RequestState timeout is not applied; the 7-second _SendTimeout
	/// coroutine serves as the timeout instead.
	/// </summary>
	public static void SendUnity(HttpReq req)
	{
		byte[] buffer = null;
		if(req.luaBuff == null)
		{
			Log.d("HttpPost:" + req.func);
			buffer = PackSendParam(req.func, req.param);
		}
		else
		{
			buffer = req.luaBuff;
		}
		
		req.myRequestState = new RequestState(buffer, req.reconnect, Message.DefaultTimeout);
		
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers.Add("Content-Type", "application/x-www-form-urlencoded;");
		WWW www = new WWW(Url, buffer, headers);
		GameMgr.global.StartCoroutine(_SendUnity(www, req));
		GameMgr.global.StartCoroutine(_SendTimeout(www, req));
	}
	
	/// <summary>
	/// Polls until the request is marked finished, then only destroys the wait UI; this coroutine
	/// does not call the post handler.
	/// </summary>
	private static IEnumerator _SendSocket(HttpReq req)
    {
		while(!req.Finish)
		{
			yield return new WaitForFixedUpdate();
		}
		
		if(req.uw != null)
			UnityEngine.Object.DestroyImmediate(req.uw);
		
    }
	
	public static void SendSocket(HttpReq req)
	{
		ClientSocket.main.Send(req);
	}
	
	
	/// <summary>
	/// Socket send with a wait UI and HandlePostData as the post handler; reconnect is false.
	/// </summary>
	public static void SendSocket(string func, JsonData param, CallbackNew callback, Message.CallbackFail callbackFail)
	{
		UiWaiting waiting = UiWaiting.Create(DataMgr.GetString(17));
		HttpReq req = SendHttp(func, param, callback, false, callbackFail, waiting.gameObject, HandlePostData);
		ClientSocket.main.Send(req);
	}

	/// <summary>
	/// Builds the request, waits for the current-request slot, starts the POST, polls Finish every
	/// fixed update and then calls HandleHttpPost, so the callbacks and UI work run on the main
	/// thread rather than the thread pool.
	/// </summary>
	private static IEnumerator _Send(string func, JsonData param, CallbackNew callback, bool reconnect, CallbackFail callbackFail, GameObject uw)
    {
		HttpReq req = SendHttp(func, param, callback, reconnect, callbackFail, uw, HandlePostData);
		while(!CanHttpReq)
		{
			yield return new WaitForFixedUpdate();
		}
		HttpPost(req, DefaultTimeout);
		while(!req.Finish)
		{
			yield return new WaitForFixedUpdate();
		}
		
		HandleHttpPost(req);
    }
	
	/// <summary>
	/// Same decode as HandlePostData, but without catching exceptions or checking for an empty
	/// reply.
	/// </summary>
	private static void HandleData(CallbackNew callback, CallbackFail callbackFail, HttpReq myRequestState)
	{
		byte[] buffer = myRequestState.Result;
		
		JsonData json = new MyMsgPacker(buffer).Get<JsonData>();
		if(json != null)
		{
			HandleRecv(callback, callbackFail, json);
		}
	}
	
	// 将参数打包成通讯包体
	public static byte[] PackSendParam(string func, JsonData param)
	{
		// These writes change the caller's param object, so a reused param carries func, version
		// and token into later calls; HandlePostData later reads func back from it.
		param["func"] = func;
		param["version"] = ver;
		param["token"] = Token;
		
		// A fresh serialization context per call, with JsonDataSerializer registered so the
		// JsonData tree can be packed, using SerializationMethod.Map.
		SerializationContext context = new SerializationContext();
		context.Serializers.RegisterOverride( new JsonDataSerializer( context ) );
		context.SerializationMethod = SerializationMethod.Map;
		MessagePackSerializer<JsonData> serializer = MessagePackSerializer.Get<JsonData>( context );
		byte[] buffer = serializer.PackSingleObject(param);
		return buffer;
	}
	
	/// <summary>
	/// Routes a decoded reply by its error field: a fixed set of codes is handled first and never
	/// reaches the success callback, then a notice, if present, goes to the player, and then the
	/// callbacks are chosen.
	/// </summary>
	private static void HandleRecv(CallbackNew callback, CallbackFail callbackFail, JsonData json)
	{
		// json must contain an integer error field.
		int err = (int)json["error"];
		// 如果是token问题
		if((err >= 20020 && err <= 20023) || err == 20029 || err == 68 || err == 20030)
		{
			// 如果是新版本
			if(err == 20029)
			{
				Global.CheckUpdate();
				return ;
			}
			// Shows a dialog with text looked up by the code itself, then goes on to the logout
			// and failure-callback steps below.
			if( err == 20030 ) {
				string buf = DataMgr.GetString(err);
				Dialog.ShowInfo(buf);
			}
				
			// 如果正在战斗中
			if(GameMgr.isInGame && !Loading.isLoading)
			{
				Global.Logout(err);
			}
			// 通知
			if(callbackFail != null)
			{
				// Called with the code, unlike 20029, which returns before any callback.
				callbackFail(err);
			}				
			return;
		}
		
		if(json.ContainsKey("notice"))
		{
			GameMgr.GamePlayer.HandleNotice((int)json["notice"]);
		}

		// With a failure callback, success needs error 0; without one, callback receives the reply
		// whatever its error, so error 5 with callbackFail null still calls callback(json).
		if(callbackFail != null)
		{
			if(err == 0)
			{
				if(callback != null)
					callback(json);
			}
			else
			{
				callbackFail(err);
			}
		}
		else
		{					
			callback(json);
		}
	}
	
	public static void SendAsyn(string func, JsonData param, CallbackNew callback)
	{
		SendAsyn(func, param, callback, null);
	}
	
	/// <summary>
	/// Does nothing when GameMgr.global or its GameObject is missing, so neither callback is ever
	/// called in that case.
	/// </summary>
	public static void SendAsyn(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail)
	{
		if(GameMgr.global != null && GameMgr.global.gameObject != null)
		{
			GameMgr.global.StartCoroutine(_SendAsyn(func, param, callback, callbackFail));
		}
	}
	
	public static void Send(string func, JsonData param, CallbackNew callback)
	{
		Send(func, param, callback, null, true);
	}
	
	public static void Send(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail)
	{
		Send(func, param, callback, callbackFail, true);
	}
	
	/// <summary>
	/// Creates the wait UI before the coroutine starts; HandleHttpPost in _Send destroys it.
	/// </summary>
	public static void Send(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail, bool reconnect)
	{
		if(GameMgr.global != null && GameMgr.global.gameObject != null)
		{
			UiWaiting waiting = UiWaiting.Create(DataMgr.GetString(17));
			GameMgr.global.StartCoroutine(_Send(func, param, callback, reconnect, callbackFail, waiting.gameObject));
		}
	}
	
	/// <summary>
	/// Background flow with no wait UI and reconnect off, otherwise the same as _Send.
	/// </summary>
	private static IEnumerator _SendAsyn(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail)
    {
		HttpReq req = SendHttp(func, param, callback, false, callbackFail, null, HandlePostData);
		while(!CanHttpReq)
		{
			yield return new WaitForFixedUpdate();
		}
		HttpPost(req, DefaultTimeout);
		while(!req.Finish)
		{
			yield return new WaitForFixedUpdate();
		}
		
		HandleHttpPost(req);
    }

	/// <summary>
	/// Same contract as HandlePostData for gzip-compressed JSON replies; errors in decompression or
	/// in the callbacks are caught and logged, and the method returns false.
	/// </summary>
	private static bool HandlePostCompressData(HttpReq req)
	{		
		if(req.IsOK)
		{
			try
			{
				HandleCompressData(req.callback, req.callbackFail, req.Result);
				return true;
			}
			catch(Exception e)
			{
				Debug.LogException(e);
			}
		}
		
		Debug.LogError("send fail:" + (string)req.param["func"]);
		return false;
	}
	
	/// <summary>
	/// Differs from _Send only in the compressed post handler and a fixed timeout of 100000 ms
	/// instead of DefaultTimeout.
	/// </summary>
	private static IEnumerator _SendCompress(string func, JsonData param, CallbackNew callback, bool reconnect, CallbackFail callbackFail, GameObject uw)
    {
		Log.d("send Compress func:" + func);
		HttpReq req = SendHttp(func, param, callback, reconnect, callbackFail, uw, HandlePostCompressData);
		while(!CanHttpReq)
		{
			yield return new WaitForFixedUpdate();
		}
		HttpPost(req, 100000);
		while(!req.Finish)
		{
			yield return new WaitForFixedUpdate();
		}
		
		HandleHttpPost(req);
    }
	
	/// <summary>
	/// Inflates the whole gzip body in memory, decodes it as UTF-8 and parses it as JSON;
	/// unparsable text becomes the -1001 error object from ToJsonData rather than an exception.
	/// </summary>
	private static void HandleCompressData(CallbackNew callback, CallbackFail callbackFail, byte[] buffer)
	{
		GZipInputStream gziStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(new MemoryStream(buffer)); //创建解压缩的基础流
		
		MemoryStream ms = new MemoryStream();//创建解压缩的目的流
		int size = 0;
		byte[] wdata = new byte[20480]; // 20k
		while((size = gziStream.Read(wdata, 0, wdata.Length)) !=0)//循环从基础流中读取到目的流中，bytlet：表示实际读取的字节数
		{
			ms.Write(wdata, 0, size);//将目的流数据写入终点流中
		}
		
		byte[] msByte = ms.ToArray();
		string text = System.Text.Encoding.UTF8.GetString(msByte, 0, msByte.Length);
		JsonData json = ToJsonData(text);
		HandleRecv(callback, callbackFail, json);
	}
	
	/// <summary>
	/// Compressed send with no wait UI, DefaultTimeout and reconnect as given.
	/// </summary>
	private static IEnumerator _SendAyncCompress(string func, JsonData param, CallbackNew callback, bool reconnect, CallbackFail callbackFail)
    {
		HttpReq req = SendHttp(func, param, callback, reconnect, callbackFail, null, HandlePostCompressData);
		while(!CanHttpReq)
		{
			yield return new WaitForFixedUpdate();
		}
		HttpPost(req, DefaultTimeout);
		while(!req.Finish)
		{
			yield return new WaitForFixedUpdate();
		}
		
		HandleHttpPost(req);
    }
	
	public static void SendCompress(string func, JsonData param, CallbackNew callback)
	{
		SendCompress(func, param, callback, null, true);
	}
	
	public static void SendCompress(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail)
	{
		SendCompress(func, param, callback, callbackFail, true);
	}
	
	public static void SendCompress(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail, bool reconnect)
	{
		if(GameMgr.global != null && GameMgr.global.gameObject != null)
		{
			UiWaiting waiting = UiWaiting.Create(DataMgr.GetString(17));
			GameMgr.global.StartCoroutine(_SendCompress(func, param, callback, reconnect, callbackFail, waiting.gameObject));
		}
	}
	
	/// <summary>
	/// Defaults reconnect to false, unlike SendCompress, which defaults it to true.
	/// </summary>
	public static void SendAsynCompress(string func, JsonData param, CallbackNew callback)
	{
		SendAsynCompress(func, param, callback, null, false);
	}
	
	public static void SendAsynCompress(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail)
	{
		SendAsynCompress(func, param, callback, callbackFail, false);
	}
	
	public static void SendAsynCompress(string func, JsonData param, CallbackNew callback, CallbackFail callbackFail, bool reconnect)
	{
		if(GameMgr.global != null && GameMgr.global.gameObject != null)
		{
			GameMgr.global.StartCoroutine(_SendAyncCompress(func, param, callback, reconnect, callbackFail));
		}
	}
}
