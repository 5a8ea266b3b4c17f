/*
 * Startup component for the first scene. Awake initialises the Facebook SDK, or only activates the
 * app if it is already initialised, and then sets up the RaltaVexSDKCS singleton. Start raises the
 * HTTP connection limit, keeps the global object across scene loads and initialises AppsFlyer. It
 * also locks the screen to landscape auto-rotation, disables sleep, and loads settings, Lua and
 * data. Last, it either shows the install window or loads the base file and the update scene.
 */
using System;
using System.Net;
using UnityEngine;

public class logo : MonoBehaviour
{
	public UpdateResource updateRes;
	public GameObject globalObj;
	private void Awake()
	{
		if (!Facebook.Unity.FB.IsInitialized)
		{
			Log.i("start init fb sdk.");
			// ActivateApp then runs in OnInitCompleteHandler once initialisation has succeeded.
			Facebook.Unity.FB.Init(OnInitCompleteHandler, onHideUnity);
		}
		else
		{
			Facebook.Unity.FB.ActivateApp();
		}
		string s_cpkey = "YOUR_CP_KEY";
		string s_gameid = "YOUR_GAME_ID";
		string s_cpid = "YOUR_CP_ID";
		s_gameid = "YOUR_GAME_ID";
		// The callback is registered before init so the outcome of this init call gets logged.
		RaltaVex.RaltaVexSDKCS.getInstance().registerInitCallback(delegate(bool suc, int errorCode)
		{
			if (suc)
			{
				Log.d("init RaltaVexSDKCS  Succ: gameid = " + s_gameid + " cpid = " + s_cpid);
			}
			else
			{
				Log.d("init RaltaVexSDKCS  faile error code = " + errorCode + " gameid = " + s_gameid + " cpid = " + s_cpid);
			}
		});
		RaltaVex.RaltaVexSDKCS.getInstance().init(s_cpid, s_cpkey, s_gameid, false);
	}
	private void OnInitCompleteHandler()
	{
		if (Facebook.Unity.FB.IsInitialized)
		{
			Facebook.Unity.FB.ActivateApp();
			Log.i("init fb sdk success!");
		}
		else
		{
			Log.i("Failed to initialize the fb sdk.");
		}
	}
	private void onHideUnity(bool isGameShown)
	{
		Log.i("game is be hidden.");
	}
	/// <summary>
	/// Public entry for a Facebook login asking for profile, email and friends read permissions;
	/// AuthCallback only logs the outcome.
	/// </summary>
	public static void OnInitedSDKHandler()
	{
		Log.i("LogInWithReadPermissions.");
		System.Collections.Generic.List<string> permissions = new System.Collections.Generic.List<string>();
		permissions.Add("public_profile");
		permissions.Add("email");
		permissions.Add("user_friends");
		Facebook.Unity.FB.LogInWithReadPermissions(permissions, AuthCallback);
	}
	private static void AuthCallback(Facebook.Unity.ILoginResult result)
	{
		// Success is read from FB.IsLoggedIn, not from the result object.
		if (Facebook.Unity.FB.IsLoggedIn)
		{
			Facebook.Unity.AccessToken currentAccessToken = Facebook.Unity.AccessToken.CurrentAccessToken;
			Log.i("Login in fb success!");
			Log.i("UserId=" + currentAccessToken.UserId);
			foreach (string permission in currentAccessToken.Permissions)
			{
				Log.i("\tPermissions=" + permission);
			}
		}
		else
		{
			Log.i("User cancelled login");
		}
	}
	private void Start()
	{
		// Lifts the default cap on concurrent .NET HTTP connections per host for this process.
		ServicePointManager.DefaultConnectionLimit = 512;
		GameMgr.globalObj = globalObj;
		GameMgr.global = globalObj.GetComponent<Global>();
		// Keeps the global object alive through the later scene loads.
		UnityEngine.Object.DontDestroyOnLoad(globalObj);
		bool isDebug = false;
		isDebug = true;
		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
		AppsFlyer.setIsDebug(isDebug);
		AppsFlyer.setAppID(Helper.GetPackageName());
		AppsFlyer.loadConversionData("StartUp", "didReceiveConversionData", "didReceiveConversionDataWithError");
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
		// -1 is SleepTimeout.NeverSleep, so the screen stays on.
		Screen.sleepTimeout = -1;
		SystemSetting.Load();
		LuaMgr.Init();
		DataMgr.Init();
		DataMgr.LoadPlatform();
		// When CheckUpdate is set, the install window is added under "UI Root" and this scene
		// stays; otherwise the base file is loaded and the update scene starts.
		if (InstallRes.CheckUpdate)
		{
			GameObject original = TalsaRiaMgr.LoadRes("UIs/Login/InstallWin");
            GameObject parent = GameObject.Find("UI Root");

            NGUITools.AddChild(parent, original);
		}
		else
		{
			DataMgr.LoadBaseFile();
			Application.LoadLevel("update");
		}
	}
}
