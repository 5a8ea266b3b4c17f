/*
 * Acts as the scene-wide hub that pumps the client socket, regenerates the player's power over
 * time, and forwards login, logout, update and payment calls to a native Android class by static
 * method name. Native code calls back into this object through its U3D_ and On methods. Purchases
 * end in a server round trip whose reply drives the reward dialog, player stats and analytics.
 * Global.inst is set in Start and must exist before any static helper that touches it. The power
 * timer and scene hooks do nothing until Init has been called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using LitJson;
using CodeStage.AntiCheat.Detectors;
using Facebook.Unity;

public class Global : MonoBehaviour
{
	/// <summary>
	/// Declared here but not used by any code in this class.
	/// </summary>
	public delegate void FrameUpdateCallback();

	private int mcurrentseconds;

	/// <summary>
	/// Singleton handle assigned in Start; StopAnimation and the static PayPPAssist read it, and
	/// only PayPPAssist checks it for null.
	/// </summary>
	public static Global inst;

	/// <summary>
	/// Sized from RTCount, which as a static field is already 9 when this instance initializer
	/// runs.
	/// </summary>
	private RenderTexture[] renderTex = new RenderTexture[RTCount];

	private bool init;

	public static int RTCount = 9;

	public bool updatePower = true;

	/// <summary>
	/// Bill number, title, price and item id of the purchase in progress; the parameterless
	/// PayPPAssist and HandlePayResult fall back on them when a callback or server reply carries no
	/// such data.
	/// </summary>
	public static string globalBillno;

	public static string globalBillnoTitle;

	public static float globalBillnoPrice;

	public static int globalBillnoItemId;

	/// <summary>
	/// Static so the guard in InitSDK holds across scenes and instances.
	/// </summary>
	private static bool isInitSdk = false;

	/// <summary>
	/// Handle of the one pending idle-restore coroutine, kept so StopAnimation can cancel it.
	/// </summary>
	private IEnumerator IEnumeratorFunc;

	private static readonly string className = "com.belrovex.game.MainActivity";

	//游戏内是否被关闭
	public static bool isAppQuit = true;

	/// <summary>
	/// Opens the gate that UpdatePower, OnLevelWasLoaded, OnApplicationFocus and OnApplicationPause
	/// check, so it must run after Start has set inst.
	/// </summary>
	public static void Init()
	{
		inst.init = true;
	}

	public RenderTexture GetRenderTex(int index)
	{
		return this.renderTex[index];
	}

	private void OnObscuredTypeCheatingDetected()
	{
		Debug.LogWarning("Obscured type cheating detected!");
		// Sets a flag for the fight code to read; detection keeps running afterwards.
		Fight.cheating = true;
	}

	private void Start()
	{
		Global.inst = this;
		
		// Stopping first means a second Start does not register the callback twice.
		ObscuredCheatingDetector.StopDetection();
		ObscuredCheatingDetector.StartDetection(new Action(OnObscuredTypeCheatingDetected));
		for (int i = 0; i < Global.RTCount; i++)
		{
			// Nine 256x256 targets with a 24-bit depth buffer, handed out by index through
			// GetRenderTex.
			this.renderTex[i] = new RenderTexture(256, 256, 24);
			this.renderTex[i].Create();
		}
		// Fires once a second from the first frame, but UpdatePower returns early until Init has
		// run and a game is active.
		InvokeRepeating("UpdatePower", 0f, 1f);
	}

	private void Update()
	{
		// Called every frame so network traffic is processed on the main thread.
		ClientSocket.Update();
		
		// Escape is the Android back key; the platform setting decides whether the native side
		// shows its own exit flow or the game shows ExitGame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            if (DataMgr.platform.needExitUI)
            {
                GetUnityPlayer().CallStatic("DoQuitSdk");
            }
            else
            {
                ExitGame.Create();
            }
		}
	}

	/// <summary>
	/// Turns wall-clock time since lastDate into whole power points. For example, with p_taptime
	/// 300 and 730 seconds elapsed, addCount is 2 and nexttimes is 300 - 130 = 170 seconds until
	/// the next point. CalcLastTime runs only when a point is added, so partial time keeps counting
	/// from the same lastDate between ticks.
	/// </summary>
	private void UpdatePower()
	{
		if (!init) return;

		if (!GameMgr.isInGame) return;

		if (updatePower)
		{
			// Regeneration stops once POWER reaches MAXPOWER.
			if (GameMgr.GamePlayer != null && GameMgr.GamePlayer.POWER < GameMgr.GamePlayer.MAXPOWER)
			{
				DateTime now = DateTime.Now;
				TimeSpan subTime = now - GameMgr.m_powerinfor.lastDate;
				int rate = Convert.ToInt32(subTime.TotalSeconds);
				int addCount = rate / GameMgr.m_powerinfor.p_taptime;
				GameMgr.m_powerinfor.nexttimes = GameMgr.m_powerinfor.p_taptime - rate % GameMgr.m_powerinfor.p_taptime;
				if (addCount > 0)
				{
					GameMgr.GamePlayer.POWER += addCount;
					GameMgr.m_powerinfor.CalcLastTime();
				}
			}
		}
	}

	private void OnApplicationQuit()
	{
		// A logout event is recorded only for a player who actually logged in, meaning a nonzero
		// UID.
		if (GameMgr.GamePlayer != null && GameMgr.GamePlayer.UID != 0)
		{
			//statistics
			StatisticsScript.LogOut();
		}
		// Tears down the UI first, then the game and data managers.
		Main.DestroyUIRoot();
		GameMgr.Destroy();
		DataMgr.Destroy();
	}

	private void OnLevelWasLoaded(int level)
	{
		if (!init) return;
		// Restarts or pauses the scene's music object to match the player's music setting after
		// each level load.
		GameObject music = GameObject.Find("music");
		if (music != null)
		{
			if (AudioMgr.Inst.EnableMusic)
			{
				music.GetComponent<AudioSource>().Play();
			}
			else
			{
				music.GetComponent<AudioSource>().Pause();
			}
		}
		
		Helper.AdjustScreenResolution();
		LuaMgr.CallFunc("OnLevelWasLoaded", level);
		// Runs after the Lua handler so assets released by the new scene can be unloaded and
		// collected.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		
		if (GameMgr.isInGame)
		{
			// In game, the top message moves to the global root on the loading scene and is
			// reparented later on other scenes; outside a game it is destroyed.
			if (Application.loadedLevelName == "loading") TopMessageScript.Change2Global();
			else TopMessageScript.DelayChangeParent();
		}
		else
		{
			TopMessageScript.DestroyInst();
		}
	}

	private void OnApplicationFocus(bool focus)
	{
		if (!init) return;
		if (!GameMgr.isInGame) return;
		
		// Any pending power-full notification is cleared on every focus change, then rescheduled
		// on losing focus.
		LocalNotify.CleanNotification(LocalNotify.NotifyType.TiliFull);
		if (!focus)
		{
			if (GameMgr.GamePlayer.POWER < GameMgr.GamePlayer.MAXPOWER)
			{
				int temp_1 = 0;
				int temp_2;
				if (GameMgr.m_powerinfor.nexttimes != 0)
				{
					// Seconds until power is full. For example, MAXPOWER 120, POWER 100, p_taptime
					// 300 and nexttimes 170 give 19 full intervals plus the partial one, which is
					// 300 * 19 + 170 = 5870.
					temp_1 = GameMgr.GamePlayer.MAXPOWER - GameMgr.GamePlayer.POWER - 1;
					temp_2 = GameMgr.m_powerinfor.p_taptime * temp_1 + GameMgr.m_powerinfor.nexttimes;
				}
				else
				{
					// With nexttimes at zero, no partial interval is pending, so every missing
					// point takes a full p_taptime.
					temp_1 = GameMgr.GamePlayer.MAXPOWER - GameMgr.GamePlayer.POWER;
					temp_2 = GameMgr.m_powerinfor.p_taptime * temp_1;
				}
				LocalNotify.NotificationMessage(LocalNotify.NotifyType.TiliFull,
					                        DataMgr.GetString(-2088),
					                        temp_2);
			}
		}
		else
		{
			// On regaining focus, power is synchronised through the common interface instead.
			NfCommonInterface.PowerInterface();
		}
	}

	private void OnApplicationPause(bool paused)
	{
		if (!init) return;
	}

	/// <summary>
	/// Returns to the update scene and resets the fight type, the bag tutorial flag, the UI root
	/// and the message connection.
	/// </summary>
	public static void Relogin()
	{
		GameMgr.LoadLevel("update", false);
		GameMgr.s_fightType = FightType.NULL;
		GameMgr.TeachOpenMainBagUi = false;
		Main.DestroyUIRoot();
		Message.Close();
	}

	public static void InitUpdate()
	{
		// Hands the update URL to the native update manager; IsNeedUpdate queries the same class.
		AndroidJavaClass jc = new AndroidJavaClass("com.belrovex.update.UpdateManager");
		jc.CallStatic("Init", Helper.GetAppUpdateURL());
	}

	public static bool IsNeedUpdate()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.belrovex.update.UpdateManager");
		return jc.CallStatic<bool>("IsNeedUpdate");
	}

	public static void CheckUpdate()
	{
		GetUnityPlayer().CallStatic("CheckUpdate");
	}

	/// <summary>
	/// Every native call builds a fresh handle to the main activity class and calls a static method
	/// on it by name.
	/// </summary>
	public static AndroidJavaClass GetUnityPlayer()
	{
		AndroidJavaClass jc = new AndroidJavaClass(className);
		return jc;
	}

	private static void Android_InitSDK()
	{
		GetUnityPlayer().CallStatic("InitSDK");
	}

	private static void Android_Login()
	{
		GetUnityPlayer().CallStatic ("Login");
	}

	private static void Android_Logout()
	{
		GetUnityPlayer().CallStatic("Logout");
	}

	private static void Android_Pay(JsonData payParam)
	{
		GetUnityPlayer().CallStatic("Pay",payParam.ToJson());
	}

	private static void Android_SetPlayer(JsonData jsd)
	{
		GetUnityPlayer().CallStatic("SetPlayer",jsd.ToJson());
	}

	private static void Android_FinishPay(string billno, string itemName)
	{
		GetUnityPlayer().CallStatic("FinishPay", billno, itemName);
	}

	/// <summary>
	/// The static flag makes repeated calls send InitSDK only once per process; sendObjName is not
	/// passed on.
	/// </summary>
	public static void InitSDK(string sendObjName)
	{
	    if(isInitSdk) return;
		Android_InitSDK();        
	    isInitSdk = true;
	}

	public static void Login()
	{
		Android_Login();
	}

	public static void Logout(int err)
	{
		Android_Logout();
		// A nonzero code shows the relogin dialog with that code, while zero reloads straight
		// away.
		if (err != 0) TalsaRiaReloginScript.Create(err);
		else Relogin();
	}

	public static void ShowCenter()
	{
	}

	public static void Pay(JsonData payParam)
	{
        Android_Pay(payParam);
	}

	private void ReShowLogin()
	{
		// Destroys each named login panel if it exists, so that the public info panel can be shown
		// again.
		Action<string> ac = delegate (string name)
		{
			GameObject go = GameObject.Find(name);
			if (go != null)
				GameObject.Destroy(go);
		};
		ac("PublicInfoPanel(Clone)");
		ac("LoginUserPanel(Clone)");
		ac("LoginTitle(Clone)");
		ac("LoginAreaSelectPanel(Clone)");
		ac("SelectAreaPanel(Clone)");
		
		if (GameObject.Find("PublicInfoPanel(Clone)") == null)
		{
			TalsaRiaLoginPublicInfoScript.Create();
		}
	}

	public static void doSdkPlayerLogin()
	{
		// Asks the native side for products before reporting the role.
		doProductsRequest();
        // Role details in the shape SetPlayer expects; doSdkPlayerLvUp sends the same fields with
        // the new level.
        JsonData jsd = new JsonData();
        jsd["roleId"] = GameMgr.GamePlayer.UID.ToString();
        jsd["roleName"] = GameMgr.GamePlayer.NAME;
        jsd["zone"] = GameMgr.GamePlayer.ZoneId;
        jsd["zoneName"] = GameMgr.GamePlayer.zoneName;
        jsd["roleLv"] = GameMgr.GamePlayer.LV;
        jsd["createRoleTime"] = GameMgr.GamePlayer.createTime;
        Android_SetPlayer(jsd);
	}

	public static void doSdkPlayerLvUp(int lv)
	{
        JsonData jsd = new JsonData();
        jsd["roleId"] = GameMgr.GamePlayer.UID.ToString();
        jsd["roleName"] = GameMgr.GamePlayer.NAME;
        jsd["zone"] = GameMgr.GamePlayer.ZoneId;
        jsd["zoneName"] = GameMgr.GamePlayer.zoneName;
        jsd["roleLv"] = lv;
        jsd["createRoleTime"] = GameMgr.GamePlayer.createTime;
        Android_SetPlayer(jsd);
	}

	public static void doProductsRequest()
	{
        GetUnityPlayer().CallStatic("ProductsRequest");
	}

	//**************** Unity 回调函数 ***************

	private void U3D_InitVersionCallBack(string ver)
	{
    }

    private void U3D_LoginSuccessCallBack(string param)
    {
        Debug.Log("U3D_LoginSuccessCallBack:" + param);
        // Ignored when already logged in, so a repeated native callback does not open a second
        // area selection.
        if (GameMgr.isLogin) return;
        
        UiWaiting ui = UiWaiting.Create(DataMgr.GetString(17));
        ui.ShowUI();
        // The native side sends two space-separated values, and both are passed to the area
        // selection panel.
        string[] timeUsername = param.Split(' ');
        TalsaRiaLoginAreaSelectPanelScript.Create(timeUsername[0], timeUsername[1], null);
    }

    private void U3D_LogoutCallBack(string status)
    {
        Debug.Log("U3D_LogoutCallBack");
        GameMgr.isLogin = false;
        // Status "1", or being on the login scene, reloads at once; otherwise the relogin dialog
        // opens with code 20021.
        if (Application.loadedLevelName == "LoginScene" || status == "1") Relogin();
        else TalsaRiaReloginScript.Create(20021);
    }

    private void U3D_CenterShowCallBack()
    {
        Debug.Log("U3D_CenterShowCallBack");
    }

    private void U3D_CenterCloseCallBack()
    {
        Debug.Log("U3D_CenterCloseCallBack");
    }

    /// <summary>
    /// A non-empty param holds a token and a guid separated by a space; a relogin follows in every
    /// case.
    /// </summary>
    private void U3D_ChangeSubCallBack(string param)
    {
        Debug.Log("U3D_ChangeSubCallBack");
        if (!string.IsNullOrEmpty(param))
        {
            string[] result = param.Split(' ');
            LoginGlobalParam.subToken = result[0];
            LoginGlobalParam.subGuid = result[1];
        }
        Relogin();
    }

    //for ggoogle
    private void PayGooglePay(string param) {
        Debug.Log("PayGooglePay");
        // Wraps the raw purchase data with the player id and sends it for server verification with
        // a fresh retry counter.
        JsonData jSONParam = Helper.GetNewJsonWithPlayerId();
        jSONParam["inapp_purchase_data"] = param;
        PayPPAssist(jSONParam, new PayResultSync());
    }

    private void PayPPAssistAppstore(string billno, string receiptdata)
    {
        JsonData jSONParam = Helper.GetNewJsonWithPlayerId();
        jSONParam["billno"] = billno;
        jSONParam["receiptdata"] = receiptdata;
        PayPPAssist(jSONParam, new PayResultSync());
    }

    /// <summary>
    /// Retry counter shared by one verification request and all of its resends; 100 means finished,
    /// and pending delays then do nothing.
    /// </summary>
    private class PayResultSync
    {
        public int count;
    }

    /// <summary>
    /// Entry point for other classes; it returns without sending when no instance has started.
    /// </summary>
    public static void PayPPAssist(string billno, string itemId)
    {
        if (inst == null)
        {
            return;
        }
       
        JsonData jSONParam = Helper.GetNewJsonWithPlayerId();
        jSONParam["billno"] = billno;
        jSONParam["itemid"] = itemId;
        inst.PayPPAssist(jSONParam, new PayResultSync());
    }
    /// <summary>
    /// Verifies the purchase described by the static bill fields.
    /// </summary>
    private void PayPPAssist()
    {
        JsonData jSONParam = Helper.GetNewJsonWithPlayerId();
        jSONParam["billno"] = Global.globalBillno;
        jSONParam["itemid"] = Global.globalBillnoItemId;
        PayPPAssist(jSONParam, new PayResultSync());
    }

    private IEnumerator DelayPayPPAssist(JsonData jsonParam, float delay, PayResultSync payResultSync)
    {
        yield return new WaitForSeconds(delay);
        // Rechecking here lets a result that arrives in the meantime cancel this resend by setting
        // count to 100.
        if (payResultSync.count < 100)
        {
            PayPPAssist(jsonParam, payResultSync);
        }
    }

    private void App_AppsFlyerFunc(JsonData info)
    {
        // Reports only items present in payInfoDict, sending payRmb as revenue in USD under the
        // purchase event.
        int itemId = (int) info["itemid"];
        if (!DataMgr.payInfoDict.ContainsKey(itemId))
            return;
        string goodId = "com.raltavex.storm.mwbp.";
        string goodSId = string.Empty;
        switch (itemId)
        {
            case 801:
                goodSId = goodId + "m150";
                break;
            case 802:
                goodSId = goodId + "m300";
                break;
            case 803:
                goodSId = goodId + "50";
                break;
            case 804:
                goodSId = goodId + "150";
                break;
            case 805:
                goodSId = goodId + "500";
                break;
            case 806:
                goodSId = goodId + "1000";
                break;
            case 807:
                goodSId = goodId + "2000";
                break;
            case 808:
                goodSId = goodId + "5000";
                break;
        }
        PayData data = DataMgr.payInfoDict[itemId];
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("af_revenue", data.payRmb + string.Empty);
        parameters.Add("af_content_type", "gem");
        parameters.Add("af_content_id", "1001");
        parameters.Add("af_currency", "USD");
        AppsFlyer.trackRichEvent("af_purchase", parameters);
    }

    private void BeldaLioStatisticsFunc(JsonData info)
    {
        Log.d("Call BeldaLioStatisticsFunc");
        // For an item in payInfoDict, logs a recharge of payRmb * 10 together with the player's
        // coins, crystals, level and zone; for example, a payRmb of 4.99 logs 49.9.
        int itemId = (int)info["itemid"];
        if (!DataMgr.payInfoDict.ContainsKey(itemId))
            return;

        string goodId = "com.raltavex.storm.mwbp.";
        string goodSId = string.Empty;
        switch (itemId)
        {
            case 801:
                goodSId = goodId + "m150";
                break;
            case 802:
                goodSId = goodId + "m300";
                break;
            case 803:
                goodSId = goodId + "50";
                break;
            case 804:
                goodSId = goodId + "150";
                break;
            case 805:
                goodSId = goodId + "500";
                break;
            case 806:
                goodSId = goodId + "1000";
                break;
            case 807:
                goodSId = goodId + "2000";
                break;
            case 808:
                goodSId = goodId + "5000";
                break;
        }
        if (DataMgr.payInfoDict.ContainsKey(itemId))
        {
            PayData data = DataMgr.payInfoDict[itemId];
            double rmb=data.payRmb*10;
            Log.d("Call BeldaLioStatisticsFunc use rmb = "+rmb+" data.payRmb = "+data.payRmb+ " ForamtString = "+ data.payRmb.ToString("f2"));
            RaltaVex.RaltaVexSDKCSLog.getInstance().logRecharge((string)info["billno"], goodSId, rmb, GameMgr.GamePlayer.COIN, GameMgr.GamePlayer.CRYSTAL, GameMgr.GamePlayer.LV, GameMgr.GamePlayer.ZoneId);
        }
    }

    /// <summary>
    /// Sends the reply to the server and branches on its error code; the reply's handlers run
    /// within this object.
    /// </summary>
    private void PayPPAssist(JsonData jsonParam, PayResultSync payResultSync)
    {
        Message.SendAsyn("google_payresult", jsonParam, json =>
        {
            try
            {
                // Code 0 means the purchase succeeded: grant the reward, finish the purchase
                // natively and report it to Facebook and AppsFlyer.
                int errorCode = (int)json["error"];
                if (errorCode == 0)
                {
                    HandlePayResult(json);
                    payResultSync.count = 100;
                    
                    Android_FinishPay((string)json["billno"], ((int)json["itemid"]).ToString());
                    int itemId = (int)json["itemid"];
                    if (DataMgr.payInfoDict.ContainsKey(itemId))
                    {
                        PayData data = DataMgr.payInfoDict[itemId];
                        FB.LogPurchase(data.payRmb, "USD");
                    }
                    App_AppsFlyerFunc(json);
                }
                else if (errorCode == 190)
                {
                    // Code 190 means the server is not ready yet, so the request is resent. Waits
                    // are 5 seconds for counts 1 to 19, 10 for 20 to 39 and 30 after that. At
                    // count 100 the delayed resend is dropped, giving at most 99 resends.
                    if (payResultSync.count < 100)
                    {
                        payResultSync.count++;
                        float wait = 30.0f;
                        if (payResultSync.count < 20) wait = 5.0f;
                        else if (payResultSync.count < 40) wait = 10.0f;
                        StartCoroutine(DelayPayPPAssist(jsonParam, wait, payResultSync));
                    }
                }
                else if (errorCode == 191)
                {
                    // Code 191 refreshes the main icons and finishes and reports the purchase like
                    // code 0, but shows no reward dialog and records no crystal statistics.
                    TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
                    payResultSync.count = 100;
                    Android_FinishPay((string)json["billno"], ((int)json["itemid"]).ToString());
                    int itemId = (int)json["itemid"];
                    if (DataMgr.payInfoDict.ContainsKey(itemId))
                    {
                        PayData data = DataMgr.payInfoDict[itemId];
                        FB.LogPurchase(data.payRmb, "USD");
                    }
                    App_AppsFlyerFunc(json);
                }
                else if (errorCode == 192)
                {
                    // Code 192 and any other code end retries without finishing the purchase
                    // natively.
                    payResultSync.count = 100;
                }
                else
                {
                    payResultSync.count = 100;
                }
            }
            catch (KeyNotFoundException ex_1)
            {
                // A missing reply field ends up here; the whole reply is logged, and the counter
                // is left as it was.
                Debug.LogException(ex_1);
                Debug.Log(json.ToJson());
            }
        });
    }

    /// <summary>
    /// Applies a successful purchase reply. getcrystal, totalcrystal and vip must be present; rmb,
    /// billno, month card days, totalprice and payitem are optional. An rmb or billno from the
    /// reply replaces the stored static bill value.
    /// </summary>
    public void HandlePayResult(JsonData json)
    {
        string billno = Global.globalBillno;
        float rmb = Global.globalBillnoPrice;
        if (json.ContainsKey("rmb")) rmb = (int)json["rmb"];
        if (json.ContainsKey("billno")) billno = (string)json["billno"];
        int CRYSTAL = (int)json["getcrystal"];
        Dialog.ShowBox(5282, CRYSTAL);
        TalsaRiaMainIconscripts.UpdateMainIconsDatas(json);
        // statistics
        StatisticsScript.GetCrystal(CRYSTAL, StatisticsScript.GetCrystalType.Purshase);
        StatisticsScript.ReqUseRmbBuyCrystal(billno, Global.globalBillnoTitle, rmb, CRYSTAL);
        StatisticsScript.UseRmbBuyCrystalSucceed(billno);

        // month card sync
        if (json.ContainsKey("monthday"))
        {
            int monthday = (int)json["monthday"];
            // The card is refreshed only for a positive day count, so a zero in the reply leaves
            // the card state alone.
            if (monthday > 0 && GameMgr.GamePlayer != null)
                GameMgr.GamePlayer.RefreshMonthCard(monthday > 0, monthday);
        }
        if (json.ContainsKey("supermonthday"))
        {
            int monthday = (int)json["supermonthday"];
            if (monthday > 0 && GameMgr.GamePlayer != null)
            {
                GameMgr.GamePlayer.RefreshSuperMonthCard(monthday > 0, monthday);
            }
        }

        if (json.ContainsKey("totalprice") && GameMgr.GamePlayer != null)
            GameMgr.GamePlayer.totalprice = (int)json["totalprice"];
        if (GameMgr.GamePlayer != null)
            GameMgr.GamePlayer.UseTotalCrystal = (int)json["totalcrystal"];
        if (GameMgr.GamePlayer != null)
            GameMgr.GamePlayer.VIP = (int)json["vip"];
        // The skill point cap depends on VIP level, so it is recalculated after VIP is updated.
        SkillPointPool.GetInstance().RefreshMaxCount(GameMgr.GamePlayer.VIP);
        if ((VipInfoWin.inst != null) && json.ContainsKey("payitem"))
        {
            VipInfoWin.inst.RefreshSingleInfo((JsonData)json["payitem"]);
            VipInfoWin.inst.RefreshVipInfo();
        }

        TalsaRiaPlayInfoScript ui = TalsaRiaPlayInfoScript.inst;
        if (ui != null) ui.InitPlayerInfo();
    }

    private void U3D_PayResultCallBack(string param)
    {
        Debug.Log("U3D_PayResultCallBack");
        // "1" means the native payment succeeded and verification starts from the stored bill; any
        // other number shows the failure message.
        if (int.Parse(param) == 1)
        {
            PayPPAssist();
        }
        else
        {
            // payment failed
            Dialog.ShowBox(DataMgr.GetString(-11));
        }
    }

    private void U3D_AppstorePayResultCallBack(string param)
    {
        Debug.Log("U3D_AppstorePayResultCallBack");
        // The native side sends the receipt first and the bill number second, separated by a
        // space.
        string[] data = param.Split(' ');
        PayPPAssistAppstore(data[1], data[0]);
    }

    public void OnPaySuccess(string msg)
    {
        PayPPAssist();
    }

    public void OnLogout(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            U3D_LogoutCallBack("1");
        }
    }

    private void U3D_PayCloseCallBack()
    {
        Debug.Log("U3D_PayCloseCallBack");
    }

    /// <summary>
    /// A null object or a negative time cancels any pending idle restore. Otherwise the object
    /// plays idle after time seconds, and only the newest coroutine handle is kept.
    /// </summary>
    public static void StopAnimation(GameObject obj, float time)
    {
        if (obj == null || time <= -0.0001f)
        {
            if (inst.IEnumeratorFunc != null)
            {
                inst.StopCoroutine(inst.IEnumeratorFunc);
                inst.IEnumeratorFunc = null;
            }
            return;
        }

        inst.IEnumeratorFunc = inst.stopSpecialidle(obj, time);
        inst.StartCoroutine(inst.IEnumeratorFunc);
    }

    IEnumerator stopSpecialidle(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        obj.animation.Play("idle");
        IEnumeratorFunc = null;
    }

    private void OnDestroy()
    {
        // Closes the message connection when this object is destroyed, as Relogin also does.
        Message.Close();
    }
}
